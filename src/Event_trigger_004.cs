/*
 * Takes the same SideEventStatus slot one step further: a player entering while character 2 is "D"
 * sets it to "-", saves, and plays dapurRapih unless audioSource is already busy.
 */
using UnityEngine;

public class Event_trigger_004 : MonoBehaviour {
	public Level_Status Level;
	public GameObject levelStatus;
	public AudioSource audioSource;
	public AudioClip dapurRapih;
	// Use this for initialization
	void Awake () {
		levelStatus = GameObject.Find("@Level_Status");
		Level = (Level_Status)levelStatus.GetComponent(typeof(Level_Status));
	}
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player" && Level.SideEventStatus.Substring(2, 1) == "D") {
			//SaveGame parameterIndex==2
			//UpdateParameter 0==-1 , 1==D , 2==-
			Level.SideEventStatus = Level.SideEventStatus.Remove(2,1);
			// Remove plus Insert swaps one character in place and keeps the length, so "00D0"
			// becomes "00-0".
			Level.SideEventStatus = Level.SideEventStatus.Insert(2,"-");
			DreadOutMenu.SaveGame(Level);
			print ("saved");
			if (audioSource.isPlaying == false) {
				audioSource.clip=dapurRapih;
				audioSource.Play ();
			}
		}
	}
}
