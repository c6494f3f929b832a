/*
 * Runs the sub-level 8 conversation and IRA's exit. Pressing E inside the trigger freezes the
 * player, shows forceView and opens dialog 1. Each callback stores the next convState and sets
 * state to 1; Update turns that into state 2 and one Action call, so the dialog advances one step
 * per frame. The last callbacks close the dialog and set IRAstate to 1, which frees the player
 * after 1.5 seconds and walks IRA through WP5, WP6 and WP7 before sub-level 9.
 */
using UnityEngine;
using System.Collections;

public class Event_trigger_006 : MonoBehaviour {
	public Transform WP5;
	public Transform WP6;
	public Transform WP7;
	public Transform teleport3;
	public Transform WP_target;
	public MoveToTarget MoveToTarget;
	public GameObject IRA;
	public int convState = 0;
	public int state = 0;
	public bool actionButton;
	public bool lindaEnter;
	private bool startDialog;
	/// <summary>
	/// IRA's own MoveToTarget, fetched in InitDialog and used for head look and Talking; the public
	/// MoveToTarget field is not assigned in this class and only has running set.
	/// </summary>
	private MoveToTarget IRA_script;
	public ExecutionOrderController IRA_headLook;
	public Level_Status Level;
	public GameObject levelStatus;

	public GameObject linda;
	public GameObject TPV_camera;
	public Vad_CharacterController controller;
	public Camera3rdPersonScript TPV_script;
	public GameObject forceView;
	
	public bool convEnd;
	public int IRAstate = 0;
	// Use this for initialization
	
	private void InitDialog()
	{
		if (!IRA_script) IRA_script = (MoveToTarget)IRA.GetComponent(typeof(MoveToTarget));
	}
	void Start () {
		levelStatus = GameObject.Find ("@Level_Status");
		linda = GameObject.Find ("LINDA_Player");
		TPV_camera = GameObject.Find ("_Camera_3rd_person");
		controller = (Vad_CharacterController)linda.GetComponent (typeof(Vad_CharacterController));
		TPV_script = (Camera3rdPersonScript)TPV_camera.GetComponent (typeof(Camera3rdPersonScript));
		Level = (Level_Status)levelStatus.GetComponent(typeof(Level_Status));
		InitDialog();
		
		forceView.SetActive(false);
		IRAstate=0;
	}
	// state 100 = finish talking
	// Update is called once per frame
	void Update () {
		if (Level.subLevel == 8) {
			float distanceToTarget = Vector3.Distance(WP_target.position,IRA.transform.position);
			// With IRAstate 2, WP_target is WP5, so this fires once IRA is within 1.5 units of it;
			// the coroutine retargets WP6, then WP7 a second later.
			if(distanceToTarget<=1.5&&IRAstate==2) StartCoroutine (Ira_dissapear2 ());
			// IRAstate stays 1 until a coroutine sets 2 after 1.5 seconds, so Ira_play_run is
			// started on each frame in between.
			if(IRAstate==1) {
				StartCoroutine(Ira_play_run ());
				IRA_script.headlook=false;
			}
						
			if (state == 1) {
				state = 2;
				Action (convState);
			}

			if (state>=100) convEnd = true;
		}
	}

	IEnumerator Ira_play_run(){
		StartCoroutine(lindaMove ());
		convEnd = true;
		// While "conv_02" is playing this coroutine ends at once and Update starts it again next
		// frame.
		if (!IRA.animation.IsPlaying("conv_02")) {
			WP_target.position = WP5.position;
			yield return new WaitForSeconds(1.5f);
			this.MoveToTarget.running = true;
			IRAstate=2;
		}
	}
	IEnumerator lindaMove() {
		yield return new WaitForSeconds(1.5f);
		controller.canMove = true;
		TPV_script.conversation = false;
		forceView.transform.position = new Vector3 (0, 0, 0);
	}

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player" && Level.subLevel == 8 && !convEnd) {
			Level.TurnOnIndicator();
			lindaEnter = true;
		}
	}
	void OnTriggerStay(Collider other) {
		if (other.gameObject.tag == "Player") {
			lindaEnter = true;
			// startDialog is never cleared here, so E opens the dialog only once per object
			// lifetime.
			if (Level.subLevel == 8 && Input.GetKeyDown("e") && !startDialog) {
				startDialog = true;
				Level.TurnOffIndicator();
				Level_Status.GameStatus = Level_Status.STATUS_CONVERSATION;
				controller.canMove = false;
				TPV_script.conversation=true;
				forceView.SetActive(true);
				convState = 1;
				IRA_script.headlook=true;
				IRAstate=0;
				Action(1);
			}
		}
	}
	
	void OnTriggerExit(Collider other) {
		if (other.gameObject.tag == "Player") {
			lindaEnter = false;
			Level_Status.GameStatus = Level_Status.STATUS_INGAME;
			Level.TurnOffIndicator();
		}
	}

	IEnumerator Ira_dissapear2() {
			WP_target.position = WP6.position;
			yield return new WaitForSeconds(1);
			Ira_dissapear3();
	}	

	public void Ira_dissapear3() {
		Level.subLevel = 9;
		WP_target.position = WP7.position;
		IRA.transform.position=teleport3.position;
		IRA_headLook = (ExecutionOrderController)IRA.GetComponent(typeof(ExecutionOrderController));
		IRA_headLook.enabled = false;
		state=0;
	}
	/// <summary>
	/// Maps convState to a dialog call. Reply "1" to dialog 1 runs 6, 2 and 3 in turn, while reply
	/// "2" runs 4, which continues with dialog 5; other types do nothing.
	/// </summary>
	public void Action(int type)
	{
		Debug.Log("Action " + type);
		if (type == 1)		
		{
			Level_Status.GameStatus = Level_Status.STATUS_CONVERSATION;
			DreadOutMenu.StartConvo(1, callback1, "");
			IRA_script.StartCoroutine(IRA_script.Talking(1));
		} 
		if (type == 2)		
		{
			Level_Status.GameStatus = Level_Status.STATUS_CONVERSATION;
			DreadOutMenu.ContinueConvo(2, callback2, "");
		} 
		if (type == 3)		
		{
			IRA_script.StartCoroutine(IRA_script.Talking(2));
			DreadOutMenu.ContinueConvo(3, callback3 ,"");
		}
		if (type == 4)
		{
			IRA_script.StartCoroutine(IRA_script.Talking(2));
			DreadOutMenu.ContinueConvo(5, callback4, "");
		}		
		if (type == 6)
		{
			Level_Status.GameStatus = Level_Status.STATUS_CONVERSATION;
			IRA_script.StartCoroutine(IRA_script.Talking(5));
			DreadOutMenu.ContinueConvo(6, callback5, "");
		}
	}
	
	public void callback1(string param)
	{
		// Any other reply leaves state untouched, so the chain stops here.
		if (param == "1") { convState = 6; state = 1;} //ya 
		if (param == "2") { convState = 4; state = 1;} //nak, Linda ikut...
	}
	public void callback2(string param)
	{
		convState = 3; state = 1;
	}
	
	/// <summary>
	/// Both replies end the talk and release IRA; only state tells them apart, as 101 or 102.
	/// </summary>
	public void callback3(string param)
	{
		DreadOutMenu.CloseConvo();
		if (param == "1") 
		{ state = 101; IRAstate=1;
		} else { state = 102; IRAstate=1;
		}
	}
	
	public void callback4(string param)
	{
		DreadOutMenu.CloseConvo();
		state = 100;
		IRAstate = 1;
	}

	public void callback5(string param)
	{
		convState = 2; state = 1;
	}
	public void dummycallback()
	{
	}
}
