/*
 * Lets the Kunti_AI on Kunti start moving when the player enters this trigger during sub-level 6;
 * nothing here turns CanMove back off.
 */
using UnityEngine;

public class Event_trigger_007 : MonoBehaviour {
	public GameObject Kunti;
	public Kunti_AI KunKun;
	public Level_Status Level;
	public GameObject levelStatus;
	// Use this for initialization
	void Awake () {
		KunKun = (Kunti_AI)this.Kunti.GetComponent(typeof(Kunti_AI));
		levelStatus = GameObject.Find("@Level_Status");
		Level = (Level_Status)levelStatus.GetComponent(typeof(Level_Status));
	}
	
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Player" && Level.subLevel == 6) {
			KunKun.CanMove = true;
		}
	}
}
