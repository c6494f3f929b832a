/*
 * Stages IRA's moves through WP_Target and teleports. Entering the trigger at sub-level 4 sets it
 * to 5 and aims WP_Target at WP1; 3 seconds later IRA is teleported to teleport1 and WP_Target
 * aimed at WP2. Each frame Update casts a ray from Ray_Source to IRA and reads the mesh renderer's
 * visibility. At sub-level 6 or 7, with IRA on screen, nothing on mask in between and the player
 * within 10.5 units, Ira_play2 aims at WP3 and 3 seconds later teleports IRA to teleport_X.
 */
using UnityEngine;
using System.Collections;

public class Event_trigger_002 : MonoBehaviour {
	public Transform WP_Target;
	public Transform WP1;
	public Transform WP2;
	public Transform WP3;
	public Transform teleport_X;
	public Transform teleport1;
	public GameObject IRA;
	public Transform player;
	//Visible calculation parameter
	public GameObject IRA_mesh;
	public Transform Ray_Source;
	public LayerMask mask;
	public bool IRA_visible;
	public bool IRA_terhalang = true;
	public bool IRAisMoving;
	public int eventStatus=1;
	public float distanceToPlayer;
	public bool IraIsPlaying=false;
	public Level_Status Level;
	public GameObject levelStatus;

	// Update is called once per frame
	void Update () {
		levelStatus = GameObject.Find("@Level_Status");
		Level = (Level_Status)levelStatus.GetComponent(typeof(Level_Status));
		//IRA visible
		distanceToPlayer = Vector3.Distance (this.IRA.transform.position, this.player.position);
		Vector3 direction = IRA.transform.position - Ray_Source.position;
		float distance = Vector3.Distance(this.IRA.transform.position, this.Ray_Source.position);
		RaycastHit hit;
		// The ray is only as long as the distance to IRA, so a mask hit means something lies
		// between, which blocks the second move.
		if (Physics.Raycast (Ray_Source.position, direction, out hit, distance, mask))
						IRA_terhalang = true;
		else IRA_terhalang=false;
		if (IRA_mesh.renderer.isVisible)
						IRA_visible = true;
		else
						IRA_visible = false;
		
		if (eventStatus == 2 && Level.subLevel <= 7 && IRA_visible && IRA_terhalang==false && distanceToPlayer<=10.5) {
			StartCoroutine(Ira_play2());
		}
		if (Level.subLevel >= 6)
			eventStatus=2;
									
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Player") {
			StartCoroutine(Ira_play());
		}
	}

	IEnumerator Ira_play(){
		if (Level.subLevel == 4) {
			Level.subLevel=5;
			WP_Target.position=WP1.position;
			yield return new WaitForSeconds(3);
			IRA.transform.position=teleport1.position;
			WP_Target.position=WP2.position;
			eventStatus=2;	
		}
	}

	IEnumerator Ira_play2(){
		if (Level.subLevel >= 6 && IraIsPlaying==false) {
			WP_Target.position=WP3.position;
			yield return new WaitForSeconds(3);
			IRA.transform.position=teleport_X.position;
			IraIsPlaying=true;
		}
	}
}
