/*
 * Fires a one-time scare when the player stands in this trigger while the linked visual trigger
 * reports an aim target in its own collider; Update checks both flags together. It sets
 * Kunti_AI.ghostStatus to 5 and writes 'W' at index 3 of SideEventStatus.
 */
using UnityEngine;

public class Event_triggerWCjilat : MonoBehaviour {
	
	public Kunti_AI KuntiAI;
	public GameObject kunti;
	public bool LindaEnter;
	public Level_Status Level;
	public GameObject levelStatus;
	
	public GameObject VisualTrigger;
	public Event_triggerWCJilatVisual Visual;
	
	public bool played;

	// Use this for initialization
	void Start () 
	{
		KuntiAI = kunti.GetComponent(typeof(Kunti_AI)) as Kunti_AI;
		Visual = VisualTrigger.GetComponent(typeof(Event_triggerWCJilatVisual)) as Event_triggerWCJilatVisual;
		
		levelStatus = GameObject.Find ("@Level_Status");
		Level = levelStatus.GetComponent(typeof(Level_Status)) as Level_Status;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(played == false && LindaEnter == true && Visual.VisualTrigger == true)
		{
			KuntiAI.ghostStatus = 5;
			Level.SideEventStatus = Level.SideEventStatus.Remove(3, 1);
			Level.SideEventStatus = Level.SideEventStatus.Insert(3, "W");
			
			// Latching played stops later frames from rewriting the status.
			played = true;
		}
	}
	
	    void OnTriggerStay(Collider other) 
	{
		if (other.gameObject.tag == "Player")
		{
			LindaEnter = true;
		}
    }
	
	void OnTriggerExit(Collider other) 
	{
		if (other.gameObject.tag == "Player")
		{
			LindaEnter = false;
		}
	}
}
