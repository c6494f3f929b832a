/*
 * Runs a one-time wall event keyed on character 1 of the shared SideEventStatus string. A '0'
 * there lets the player's first entry mark it 'T', save once and play a sound, while '-' marks the
 * event as spent. While the player is inside and has not yet passed, running is blocked; leaving
 * sets subLevel to at least 7.
 */
using UnityEngine;

public class Event_triggerTembok : MonoBehaviour {
	
	public bool sudahLewat;
	public Level_Status Level;
	
	public GameObject levelStatus;
	public Linda_Script Linda;
	public GameObject LindaGameObject;
	
	public bool sudahHilang;
	
	public AudioSource SFXsource;
	
	private bool saved;
	
	// Update is called once per frame
	void Update () 
	{
		if(Level.SideEventStatus.Substring(1,1) == "-")
		{
			sudahLewat = true;
			sudahHilang = true;
			gameObject.tag = "Untagged";
		}
	}
	
	void Start () 
	{
		LindaGameObject = GameObject.FindWithTag("Player");//find target gameobject
		Linda = LindaGameObject.GetComponent(typeof(Linda_Script)) as Linda_Script;
		
		levelStatus = GameObject.Find ("@Level_Status");
		Level = levelStatus.GetComponent(typeof(Level_Status)) as Level_Status;
	}
	
    void OnTriggerEnter(Collider other) 
	{
		if (other.gameObject.tag == "Player" && Level.SideEventStatus.Substring(1,1) == "0")
		{
			
			if(!sudahLewat)
			{
				// Remove then Insert replaces only the character at index 1, so "x0yz" becomes
				// "xTyz".
				Level.SideEventStatus = Level.SideEventStatus.Remove(1, 1);
				Level.SideEventStatus = Level.SideEventStatus.Insert(1, "T");
				
				if(saved == false)
				{
					DreadOutMenu.SaveGame(Level);
					print ("saved");
					saved = true;
				}
				
				SFXsource.audio.Play();
				
				gameObject.tag = "Untagged";
			}
		}
    }
	
	void OnTriggerStay(Collider other) 
	{
		if (other.gameObject.tag == "Player")
		{
			if(!sudahLewat) Linda.canRun = false;
		}
    }
	
	void OnTriggerExit(Collider other) 
	{
		if (other.gameObject.tag == "Player")
		{
			sudahLewat = true;
			Linda.canRun = true;
			if(Level.subLevel < 7)Level.subLevel = 7;
		}
	}

}
