/*
 * Moves Level.subLevel from 11 to 12 when the player enters this trigger at 11; at any other
 * sub-level entering does nothing.
 */
using UnityEngine;

public class Event_trigger_011 : MonoBehaviour {
	public Level_Status Level;
	public GameObject levelStatus;
	// Use this for initialization
	void Start () {
		levelStatus = GameObject.Find("@Level_Status");
		Level = (Level_Status)levelStatus.GetComponent(typeof(Level_Status));
	}
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player" && Level.subLevel == 11) {
			Level.subLevel = 12;
		}
	}
}
