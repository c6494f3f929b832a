/*
 * Same presence pattern one step on: while the player stays inside this trigger, Update moves
 * Level.subLevel from 13 to 14.
 */
using UnityEngine;

public class Event_trigger_014 : MonoBehaviour {
	public bool LindaEnter;
	public Level_Status Level;
	public GameObject levelStatus;
	
	// Use this for initialization
	void Start () {
		levelStatus = GameObject.Find("@Level_Status");
		Level = (Level_Status)levelStatus.GetComponent(typeof(Level_Status));
	}
	
	// Update is called once per frame
	void Update () {
		// Exit clears LindaEnter, so a player who left before sub-level 13 must come back in.
		if (Level.subLevel == 13 && LindaEnter) {
			Level.subLevel = 14;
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
