/*
 * Stages the sub-level 9 room scene. At load and while at 9 the door plays "buka". Entering the
 * trigger plays "tutup" with the door audio, and 3 seconds later enables Trigger09 and sets
 * doorEvent. When Trigger09 then reports an AimTarget, IRA_action runs once: IRA and Kunti are
 * teleported, IRA stops running, and Kunti is shown but held still with EventState 1. An AimTarget
 * in Trigger09_2 then runs Kunti_action, which turns off LampuKamar and lets Kunti move. From
 * sub-level 10 the door and lamp are hidden and Door3 is shown.
 */
using UnityEngine;
using System.Collections;

public class Event_trigger_008 : MonoBehaviour {
	
	public GameObject Door;
	public GameObject Door3;
	public GameObject DoorMesh;
	public bool doorEvent;
	public bool doorEvent2;
	public GameObject IRA;
	public Transform WPtarget;
	public Transform Wp8;
	public Transform Teleport6;
	public Transform Teleport5;
	public bool LindaEnter;
	public bool doorVisible=false;
	public GameObject Kunti;
	public Kunti_AI KuntiScript;
	public GameObject Trigger09;
	public GameObject Trigger09_2;
	public Event_trigger_009 Trig9Script;
	public Event_trigger_009 Trig9Script_2;
	public MoveToTarget IRA_script;
	public bool IraAction = false;
	public int EventState = 0;
	public Level_Status Level;
	public GameObject levelStatus;
	public GameObject LampuKamar;
	
	// Use this for initialization
	void Start () {
		// Speed 5 plays both clips five times faster than authored.
		Door.animation["buka"].speed = 5;
		Door.animation["tutup"].speed = 5;
		Trigger09.SetActive (false);
		KuntiScript = (Kunti_AI)this.Kunti.GetComponent (typeof(Kunti_AI));
		Trig9Script = (Event_trigger_009)Trigger09.GetComponent (typeof(Event_trigger_009));
		Trig9Script_2 = (Event_trigger_009)Trigger09_2.GetComponent (typeof(Event_trigger_009));
		IRA_script = (MoveToTarget)IRA.GetComponent (typeof(MoveToTarget));
		levelStatus = GameObject.Find("@Level_Status");
		Level = (Level_Status)levelStatus.GetComponent(typeof(Level_Status));
		if (Level.subLevel == 9)
				Door.animation.Play ("buka");
		else Door.animation.Play("tutup");
	}
	
	// Update is called once per frame
	void Update () {
		// doorEvent2 limits this to one "buka" per object lifetime.
		if (Level.subLevel == 9) buka ();
		if(Level.subLevel>=10)
				{
				Door.SetActive(false);
				LampuKamar.SetActive(false);			
				}
		if (Level.subLevel < 10) Door3.SetActive (false);
		else Door3.SetActive (true);
		
		if (Trig9Script.visualTrigger) doorVisible = true;
		else doorVisible = false;
		
		if (doorEvent && doorVisible) {
			IRA_action ();
		}
		if (EventState == 1 && Trig9Script_2.visualTrigger) {
			Kunti_action ();
		}
	}

	public void buka() {
		if (doorEvent2 == false) {
			Door.animation.Play ("buka");
			doorEvent2 = true;
		}
	}
	
	void OnTriggerEnter(Collider other) {
		// doorEvent is set only at the end of DoorClose, so re-entering within those 3 seconds
		// starts another one.
		if (other.gameObject.tag == "Player" && Level.subLevel==9 && doorEvent==false) {
			StartCoroutine (DoorClose ());
		}
	}
	
	IEnumerator DoorClose(){
		Door.animation.Play ("tutup");
		Door.audio.Play ();
		LindaEnter = true;
		yield return new WaitForSeconds (3);
		Trigger09.SetActive (true);
		doorEvent = true;
	}
	
	public void IRA_action(){
		if (IraAction == false) {
			KuntiScript.ghostStatus=1;
			IraAction = true;
			EventState=1;		
			IRA.transform.position = Teleport6.position;
			IRA_script.running=false;
			this.Kunti.transform.position = Teleport5.position;
			this.Kunti.transform.rotation = Teleport5.rotation;
			WPtarget.position = Wp8.position;
			this.Kunti.SetActive (true);
			KuntiScript.CanMove=false;
			KuntiScript.Visible();
		}
	}
	public void Kunti_action() {
		// Because of the subLevel check, leaving 9 before Trigger09_2 fires leaves EventState at
		// 1.
		if (EventState == 1 && Level.subLevel == 9) {
			LampuKamar.SetActive(false);
			KuntiScript.CanMove = true;
			EventState=2;
		}
	}
}
