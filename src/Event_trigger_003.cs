/*
 * Handles a one-time side event keyed on character 2 of Level.SideEventStatus: when the player
 * enters while it is "0", it becomes "D", the game is saved through DreadOutMenu.SaveGame and
 * audioSource plays if idle.
 */
using UnityEngine;

public class Event_trigger_003 : MonoBehaviour {
	public bool sudahKaget = false;
	public Level_Status Level;
	public GameObject levelStatus;
	public AudioSource audioSource;
	// Use this for initialization
	void Awake () {
		levelStatus = GameObject.Find("@Level_Status");
		Level = (Level_Status)levelStatus.GetComponent(typeof(Level_Status));
	}

	//Deti muncul dari luar jendela kamar ndut
	//SaveGame parameterIndex==2
	//UpdateParameter 0==-1 , 1==D , 2==-
	void OnTriggerEnter(Collider other) {
		// Substring(2, 1) throws if SideEventStatus has fewer than three characters.
		if (other.gameObject.tag == "Player" && Level.SideEventStatus.Substring(2, 1) == "0" && sudahKaget==false) {
			sudahKaget=true;
			Level.SideEventStatus = Level.SideEventStatus.Remove(2,1);
			Level.SideEventStatus = Level.SideEventStatus.Insert(2,"D");
			DreadOutMenu.SaveGame(Level);
			print ("saved");
			if (audioSource.audio.isPlaying == false) {
				this.audioSource.audio.Play ();
			}
		}
	}
}
