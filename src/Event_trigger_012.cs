/*
 * Moves Level.subLevel from 12 to 13 while the player is inside this trigger.
 */
using UnityEngine;

public class Event_trigger_012 : MonoBehaviour {
	public GameObject Trigger13;
	public Event_trigger_013 Trigger13Script;
	public bool LindaEnter;
	public Level_Status Level;
	public GameObject levelStatus;
	
	// Use this for initialization
	void Start () {
		Trigger13Script = (Event_trigger_013)Trigger13.GetComponent (typeof(Event_trigger_013));
		levelStatus = GameObject.Find("@Level_Status");
		Level = (Level_Status)levelStatus.GetComponent(typeof(Level_Status));
	}
	
	// Update is called once per frame
	void Update () {
		// LindaEnter comes from the stay and exit callbacks, so the step needs sub-level 12 and
		// lands on the Update after the player is seen inside.
		if (Level.subLevel == 12 && LindaEnter) {
			Level.subLevel = 13;
		}
	}
	void OnTriggerStay(Collider other){
		if (other.gameObject.tag == "Player") {
			LindaEnter = true;
		}
	}
	void OnTriggerExit(Collider other){
		if (other.gameObject.tag == "Player") {
			LindaEnter=false;
		}
	}
}
