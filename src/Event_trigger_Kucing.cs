/*
 * Switches the linked Kucing component's IsActive flag through trigger volumes whose role is set
 * by TriggerState. State 1 starts it once, state 2 stops it when an object tagged Kucing arrives,
 * and state 3 restarts it after state 1 has armed it. Whether state 1 has already run is kept as a
 * character in the level's shared SideEventStatus string.
 */
using UnityEngine;

[System.Serializable]
public class Event_trigger_Kucing : MonoBehaviour {
    public GameObject kucingObject;
    public Kucing kucing;
    public GameObject nextTrigger;
    public Event_trigger_Kucing event_trigger_kucing;
    public int TriggerState = 1;
    public bool _1sttrigger = false;

    private Level_Status Level;
    public GameObject LevelObject;
    // Use this for initialization
    public virtual void Start () {
        kucing = (Kucing)kucingObject.GetComponent(typeof(Kucing));
        LevelObject = GameObject.Find("@Level_Status");
        Level = (Level_Status)LevelObject.GetComponent(typeof(Level_Status));
        // Only a trigger with nextTrigger set gets a linked trigger, and a state-1 trigger reads
        // that link when it fires, so state 1 needs nextTrigger assigned.
        if(nextTrigger!=null)
        event_trigger_kucing = (Event_trigger_Kucing)nextTrigger.GetComponent(typeof(Event_trigger_Kucing));
    }

    // Update is called once per frame
    public virtual void Update () {

    }


    public virtual void OnTriggerEnter(Collider other) {
        // Index 4 of SideEventStatus is this event's flag, and '0' means it has not run yet. The
        // string must be at least five characters long for Substring(4,1).
        if (Level.SideEventStatus.Substring(4,1)=="0" && TriggerState == 1 && other.gameObject.tag == "Player"){
            kucing.IsActive = true;
            // Arms the next trigger so that its state-3 check can turn the object back on later.
            event_trigger_kucing._1sttrigger = true;
            // Remove then Insert replaces the single character at index 4, so "00000" becomes
            // "0000C" and this branch cannot fire again.
            Level.SideEventStatus = Level.SideEventStatus.Remove(4,1);
            Level.SideEventStatus = Level.SideEventStatus.Insert(4,"C");
        }
        if (TriggerState == 2 && other.gameObject.tag == "Kucing" && kucing.IsActive) {
            kucing.IsActive = false;
        }
        if (TriggerState == 3 && other.gameObject.tag == "Player" && _1sttrigger) 
        {
            kucing.IsActive = true;
        }
    }
}
