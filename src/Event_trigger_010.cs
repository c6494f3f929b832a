/*
 * Hands over the main door key at sub-level 10. E inside the trigger opens dialog 10, has IRA talk
 * and freezes the player. The dialog's callback closes it and arms a 10-second on-screen notice.
 * OnGUI counts that down, then sets sub-level 11, restores control and moves forceView to the
 * origin.
 */
using UnityEngine;

public class Event_trigger_010 : MonoBehaviour {
	public Level_Status Level;
	public GameObject levelStatus;
	public bool actionButton;
	public bool lindaEnter;
	public GameObject IRA;
	private MoveToTarget IRA_script;
	public GameObject forceView;
	public GameObject linda;
	public GameObject TPV_camera;
	public Vad_CharacterController controller;
	public Camera3rdPersonScript TPV_script;
	/// <summary>
	/// Stays -1 until callback1 sets it to 10.
	/// </summary>
	private float timer=-1;
	public int state=0;
	// Use this for initialization
	void Start () {
		state = 0;
		forceView.SetActive (false);
		levelStatus = GameObject.Find("@Level_Status");
		Level = (Level_Status)levelStatus.GetComponent(typeof(Level_Status));
		linda = GameObject.Find ("LINDA_Player");
		TPV_camera = GameObject.Find ("_Camera_3rd_person");
		controller = (Vad_CharacterController)linda.GetComponent (typeof(Vad_CharacterController));
		TPV_script = (Camera3rdPersonScript)TPV_camera.GetComponent (typeof(Camera3rdPersonScript));
		if (!IRA_script)
			IRA_script = (MoveToTarget)IRA.GetComponent (typeof(MoveToTarget));
	}
	
	// Update is called once per frame
	void Update () {
		// Runs when E goes down in the zone, not again while it is held.
		if ((Level.subLevel == 10) && actionButton && lindaEnter) {
			Level_Status.GameStatus = Level_Status.STATUS_CONVERSATION;
			DreadOutMenu.StartConvo(10, callback1, "");
			IRA_script.StartCoroutine(IRA_script.Talking(6));
			
			forceView.SetActive (true);
			controller.canMove = false;
			TPV_script.conversation=true;
		}
	}
	
	public void OnGUI()
	{
		GUISkin guiSkin = DreadOutMenu.GuiSkin();
		if (guiSkin != null) GUI.skin = guiSkin;
		// state 1 shows the notice, 2 applies the hand-over, and -1 means done.
		if (state == 1) {
			// OnGUI may run several times a frame, so the countdown falls on the repaint pass only.
			if (Event.current.type == EventType.Repaint) timer-=Time.deltaTime; 
						// Centres the box: on a 1280×720 screen it sits at x 415, y 310.
						int tx = 450, ty = 100;
						GUI.TextField (new Rect ((Screen.width - tx) / 2, (Screen.height - ty) / 2, tx, ty), Language.Text ("Now you have the key to the main door"), "MyIndicator");
						if (timer <= 0) {
								state = 2;
						}
				}
		// Checked in the same OnGUI call, so state 2 takes effect as soon as the timer runs out,
		// and state -1 keeps both branches quiet afterwards.
		if(state==2)
				{
				Level.subLevel = 11;
				state=-1;
				forceView.transform.position = new Vector3 (0, 0, 0);
				controller.canMove = true;
				TPV_script.conversation = false;
				}
		
	}
	public void callback1(string reply) {
		DreadOutMenu.CloseConvo();
				state = 1;
				timer = 10;
	}
	
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Player" && Level.subLevel == 10) {
			Level.TurnOnIndicator();
		}
	}
	void OnTriggerStay(Collider other) {
		if (other.gameObject.tag == "Player") {
			lindaEnter = true;
		} if (Input.GetKeyDown ("e")) {
			Level.TurnOffIndicator();
			actionButton = true;
		} else
			actionButton = false;
	}
	void OnTriggerExit(Collider other){
		if (other.gameObject.tag == "Player") {
			Level.TurnOffIndicator();
			lindaEnter = false;
		}
	}
}
