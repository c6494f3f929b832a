/*
 * Records that the player has reached this trigger by changing the character at index 3 of the
 * level's SideEventStatus from '0' to 'K'.
 */
using UnityEngine;

[System.Serializable]
public class Event_trigger_kecoa : MonoBehaviour {

    private Level_Status Level;
    public GameObject LevelObject;
    // Use this for initialization
    public virtual void Start () {
        LevelObject = GameObject.Find("@Level_Status");
        Level = (Level_Status)LevelObject.GetComponent(typeof(Level_Status));

    }
    
    // Update is called once per frame
    public virtual void Update () {
	
	}

	public virtual void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "Player" && Level.SideEventStatus.Substring(3,1)=="0") {
            // Replaces one character in place, so "00000" becomes "000K0". The '0' check keeps
            // later entries from rewriting it.
            Level.SideEventStatus = Level.SideEventStatus.Remove(3,1);
            Level.SideEventStatus = Level.SideEventStatus.Insert(3,"K");
        }
	}
}
