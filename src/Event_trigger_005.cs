/*
 * When an "AimTarget" collider enters at sub-level 7 or below, IRA is teleported to Teleport2,
 * subLevel becomes 8 and WP_target moves to WP4. The next Update sees state 1, enables trigger6
 * and deactivates this object. Until then Update keeps trigger6 off through sub-level 7 and on at
 * 8.
 */
using UnityEngine;

public class Event_trigger_005 : MonoBehaviour {
	public Transform WP4;
	public Transform WP_target;
	public Transform Teleport2;
	public GameObject IRA;
	public GameObject trigger6;
	public int state=0;
	public Level_Status Level;
	public GameObject levelStatus;
	
	
	// Use this for initialization
	void Start () {
		levelStatus = GameObject.Find("@Level_Status");
		Level = (Level_Status)levelStatus.GetComponent(typeof(Level_Status));

	}
	
	// Update is called once per frame
	void Update () {
		if (state == 1) {
			Ira_play();
		}
		if (Level.subLevel <= 7) {
			trigger6.SetActive(false);
		} else if (Level.subLevel == 8) {
			trigger6.SetActive(true);		
		}
	}
	
	void OnTriggerEnter(Collider other) {
		if (Level.subLevel <= 7 && other.gameObject.tag == "AimTarget") {
			state=1;
			IRA.transform.position=Teleport2.position;
			Level.subLevel = 8;
			WP_target.position = WP4.position;
		}
	}

	public void Ira_play() {
				trigger6.SetActive (true);
				this.gameObject.SetActive(false);
	}
}
