/*
 * Drives the player character each frame. Update either strips gadgets in limbo or applies gadget
 * and camera switching, then updates health effects, animation choice, costume visibility,
 * head-look limits and tutorial prompts. The methods share Pose, crouch/crouching, Cam1stPerson,
 * the three equip flags and controller.canMove: coroutines for crouching, doors, raising and
 * lowering gadgets, hits and death change them across frames, and the per-frame methods read them
 * to pick clips. Scene objects are found by name in Awake and Start, which must finish before
 * Update uses them. Health regenerates while not attacked and sets grayscale, sound volume and
 * audio filters; death ends in GameOver loading the LIMBO scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Linda_Script : MonoBehaviour
{
	/// <summary>
	/// Cached in Start; its canMove gates input, walking and gadget toggles in LindaAnimation, and
	/// hit, door and crouch coroutines clear it while their clips play.
	/// </summary>
	private Vad_CharacterController controller;
	private Camera3rdPersonScript TPScam;
	private Character_Motor motor;
	
	public SoundManager soundManager;
	public GameObject soundManagerObject;

	public bool crouch, damaged, FPSshooting;
	/// <summary>
	/// Pose codes as set here: 0 standing, 1 mid crouch transition, 2 crouched, 3 door clip, 4
	/// standing with gadget raised, 5 lowering a gadget, 6 crouched with gadget raised, 7 stopped
	/// by a hit or death. 8 is read by idleAnimation and HeadLookManager but not assigned in this
	/// class.
	/// </summary>
	public int Pose;
	/// <summary>
	/// HealthEffect clamps this at 100 and adds 1 per second while attacked is false; HealthDamage
	/// subtracts from it.
	/// </summary>
	public float Health = 100;
	public bool canRun = true;
	GameObject CamTarget, CamFocus, AimTarget;
	GameObject point_stand, point_crouch;
	/// <summary>
	/// DoorStatus 0 selects opening clips and 1 closing; DoorSide 1 and 2 select the outside and
	/// inside clip sets. Other values make DoorStatusChanger play nothing.
	/// </summary>
	public int DoorStatus, DoorSide = 1;
	/// <summary>
	/// Set by the hit, death and Kecoa coroutines; while true they do nothing, health does not
	/// regenerate and the phone cannot be raised. turnAttackOff clears it 0.5 s after recovery.
	/// </summary>
	public bool attacked;
	
	public float FPS_speed = 3;
	public bool death;
	
	HeadLookController LINDA_headLook, Clavicle_headLook, Hand_headLook;
	
	Level_Status Level;
	GameObject levelStatus;
	
	public bool HpEquip;
	public bool SLRequip;
	public bool handycamEquip;
	/// <summary>
	/// 0 none, 1 phone, 2 SLR, 3 handycam, 4 cinematic; applied by GadgetSwitch only in third
	/// person, and read by HeadLookManager.
	/// </summary>
	public int gadgetEquipState;
	public bool attackRec;
	
	public GameObject HPObject, SLRobject, handycamObject;
	public GameObject HP_1stP_Object, handycam_1stP_Object, hand_1stP_Object;
	GameObject Clavicle, Hand;
	
	GameObject Player, Player_FPS;
	GameObject Camera3rdPerson, Camera1stPerson;
	/// <summary>
	/// crouching is true only while startCrouch or endCrouch runs; crouch is true while crouched.
	/// Cam1stPerson is the view flag that cameraSwitcher applies each frame.
	/// </summary>
	public bool crouching, Cam1stPerson;
	public float sensitivityX = 15F;
	public float sensitivityY = 15F;
	Quaternion originalRotation;
	public LayerMask mask;
	
	/// <summary>
	/// Rebuilt from input in FPSwalker every frame it runs, so gravity below does not accumulate
	/// across frames.
	/// </summary>
	Vector3 moveDirection = Vector3.zero;
	bool grounded = false;
	
	//Costume Level 5F
	GameObject Costume_SMU, Costume_SMU_rok, Costume_sepatu, Costume_Kebaya, Costume_Kebaya_rok, Costume_Kaos, Costume_HotPants, Costume_Jeans, Costume_Sendal, Costume_Tas;
	
	//HUD
	public HUD HUDscript;
	/// <summary>
	/// While true, HP_Off does nothing, so the phone view cannot be lowered.
	/// </summary>
	public bool isCapturing;
	
	//Sound
	public Transform currentEnemy;
	/// <summary>
	/// Selects the Kecoa clip and sound: 1 or 2. Kecoa_Recover adds 1 and Update wraps 3 back to 1,
	/// so the two alternate; at its default of 0 neither clip plays.
	/// </summary>
	public float hitAnimationSeed;
	/// <summary>
	/// Sounds[0] carries HealthSound and Sounds[1] the other clips, so the array needs at least two
	/// entries before Start.
	/// </summary>
	public AudioSource[] Sounds;
	public AudioClip HealthSound, OtherSound, kecoa1, kecoa2;
	
	//Linda Morph
	public GameObject Linda_Morph;
	public Linda_morph LindaMorph;
	
	//Tut
	private bool skipTutorial;
	/// <summary>
	/// Index of the next tutorial prompt; UpdateTutorial opens it when the sub-level matches and
	/// FirstTutorialCallBack advances it.
	/// </summary>
	private int tutorial = 0;
	
	public virtual void LateUpdate()
	{
		// FocusTarget runs only once Start has found AimTarget; if the scene has no object of that
		// name, the first-person camera rotation is never copied.
		if(AimTarget != null)	FocusTarget();
	}
	
	public virtual void Awake()
	{
		// GameObject.Find returns null when no active object has the name, and the GetComponent
		// call on the next line then throws, so these objects must exist when Awake runs.
		Camera3rdPerson = GameObject.Find("_Camera_3rd_person");
		Camera3rdPerson.GetComponent<AudioListener>().enabled = true;
		
		soundManagerObject = GameObject.Find("@SoundManager");
		soundManager = (SoundManager) soundManagerObject.GetComponent(typeof(SoundManager));
		
		//Costume
		Costume_SMU = GameObject.Find("Seragam_lin");
		Costume_SMU_rok = GameObject.Find("Rok_lin");
		Costume_sepatu = GameObject.Find("Linda_Sepatu");
		Costume_Kebaya = GameObject.Find("Kebaya_Torso");
		Costume_Kebaya_rok = GameObject.Find("Kebaya_Leg");
		Costume_HotPants = GameObject.Find("HotPants");
		Costume_Jeans = GameObject.Find("Linda_jeans");
		Costume_Sendal = GameObject.Find("sendal");
		Costume_Tas = GameObject.Find("Tas");
		Costume_Kaos = GameObject.Find("Kaos");
	}
	
	// Use this for initialization
	public virtual void Start () 
	{
		// Sounds[0] keeps HealthSound for HealthEffect; Sounds[1]'s clip is replaced by Kecoa
		// before each play.
		Sounds[0].audio.clip = HealthSound;
		Sounds[1].audio.clip = OtherSound;
		
		Linda_Morph = GameObject.Find("Linda_body");
		LindaMorph = (Linda_morph) Linda_Morph.GetComponent(typeof(Linda_morph));
		
		CamFocus = GameObject.Find ("Cam_focus");
		HUDscript = (HUD) this.gameObject.GetComponent(typeof(HUD));
		
		Camera1stPerson = GameObject.Find("_Camera_1st_person");
		
		point_stand = GameObject.Find("@point_stand");
		point_crouch = GameObject.Find("@point_crouch");
		
		CamTarget = GameObject.Find("@Linda CamTarget");
		AimTarget = GameObject.Find("AimTarget");
		
		//Level Status
		levelStatus = GameObject.Find("@Level_Status");
		Level = (Level_Status) levelStatus.GetComponent(typeof(Level_Status));
		
		//Attach
		HPObject = GameObject.Find("SmartPhone");
		SLRobject = GameObject.Find("SLR");
		handycamObject = GameObject.Find("HandyCam");
		
		HP_1stP_Object = GameObject.Find("SmartPhone-FPS");
		handycam_1stP_Object = GameObject.Find("HandyCam-FPS");
		hand_1stP_Object = GameObject.Find("LINDA_HAND");
		
		//find components	
		Player = GameObject.Find("LINDA");
		Player_FPS = GameObject.Find("LINDA-FPS");
		//animation speed
		Player.animation["walk_cautious"].speed = 1.3f;
		Player.animation["walk_cautious_tas"].speed = 1.3f;
		Player.animation["walk_HP"].speed = 1.3f;
		Player.animation["walk_SLR"].speed = 1.3f;
		Player.animation["walk_handycam"].speed = 1.3f;
		
		//other components
		motor = (Character_Motor) this.GetComponent(typeof(Character_Motor));
		controller = (Vad_CharacterController) this.GetComponent(typeof(Vad_CharacterController));
		TPScam = (Camera3rdPersonScript) Camera3rdPerson.GetComponent(typeof(Camera3rdPersonScript));
		
		LINDA_headLook = (HeadLookController) Player.GetComponent(typeof(HeadLookController));
		// Bones are found by full hierarchy path under LINDA, so renaming any bone on the path
		// leaves Clavicle or Hand null and the GetComponent calls below throw.
		Clavicle = GameObject.Find("LINDA/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 R Clavicle");
		Hand = GameObject.Find("LINDA/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 R Clavicle/Bip01 R UpperArm/Bip01 R Forearm/Bip01 R Hand");
		Clavicle_headLook = (HeadLookController) Clavicle.GetComponent(typeof(HeadLookController));
		Hand_headLook = (HeadLookController) Hand.GetComponent(typeof(HeadLookController));
		
		// Gadgets start hidden with all equip flags false; on the first third-person Update,
		// GadgetSwitch shows the one chosen by gadgetEquipState.
		HPObject.SetActive(false);
		SLRobject.SetActive(false);
		handycamObject.SetActive(false);
		
		HpEquip = false;
		SLRequip = false;
		handycamEquip = false;
		
		originalRotation = CamFocus.transform.transform.localRotation;
	}
	
	/// <summary>
	/// Passed to StartTutorial as the prompt's answer handler. Example: tutorial 1 answered "yes"
	/// moves the index to 2 and sets the game back in play; "no" at 1 keeps the index and stops all
	/// further prompts.
	/// </summary>
	public virtual void FirstTutorialCallBack(string param)
	{
		// Answering "no" to prompt 1 (start the tutorial?) skips all later prompts. Any other answer
		// advances the index and resumes play.
		switch(tutorial)
		{
		case 1:
			if(param == "no")
			{
				Level_Status.GameStatus = Level_Status.STATUS_INGAME;
				skipTutorial = true;
				return;
			}
			break;
		}
		tutorial++;

		Level_Status.GameStatus = Level_Status.STATUS_INGAME;
	}
	
	/// <summary>
	/// Maps sub-levels to prompt indices; a prompt opens only when the index fits the current
	/// sub-level, and each answer moves it on. Sub-level 2 bumps 0 to 1 with no prompt, then shows
	/// 1 to 4 in turn. Prompt 5 belongs to sub-level 4 and 6 to sub-levels 5 and 6. Example:
	/// reaching sub-level 6 with index 6 shows prompts 6, 7 and 8 one after another. Sub-level 3
	/// and indexes that do not match open nothing.
	/// </summary>
	void UpdateTutorial()
	{
		if(skipTutorial)	return;
		if(Level.subLevel <= 1)	return;
		
		if(Level.subLevel == 2)
		{
			switch(tutorial)
			{
			case 0:
				tutorial++;
				break;
			case 1:
			case 2:
			case 3:
			case 4:
				// Status is set to menu before the prompt opens; FirstTutorialCallBack sets it
				// back to in-game when the prompt is answered.
				Level_Status.GameStatus = Level_Status.STATUS_MENU;
				DreadOutMenu.StartTutorial(tutorial, FirstTutorialCallBack, string.Empty);
				break;
			}
		}
		else if(Level.subLevel == 4)
		{
			switch(tutorial)
			{
			case 5:
				Level_Status.GameStatus = Level_Status.STATUS_MENU;
				DreadOutMenu.StartTutorial(tutorial, FirstTutorialCallBack, string.Empty);
				break;
			}
		}
		else if(Level.subLevel == 5)
		{
			switch(tutorial)
			{
			case 6:
				Level_Status.GameStatus = Level_Status.STATUS_MENU;
				DreadOutMenu.StartTutorial(tutorial, FirstTutorialCallBack, string.Empty);
				break;
			}
		}
		else if(Level.subLevel == 6)
		{
			switch(tutorial)
			{
			case 6:
			case 7:
			case 8:
				Level_Status.GameStatus = Level_Status.STATUS_MENU;
				DreadOutMenu.StartTutorial(tutorial, FirstTutorialCallBack, string.Empty);
				break;
			}
		}
		else if(Level.subLevel == 7)
		{
			switch(tutorial)
			{
			case 9:
				Level_Status.GameStatus = Level_Status.STATUS_MENU;
				DreadOutMenu.StartTutorial(tutorial, FirstTutorialCallBack, string.Empty);
				break;
			}
		}
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{

		
		// In limbo gadgets are stripped every frame and the view forced to third person;
		// GadgetSwitch and cameraSwitcher are not run.
		if( Level.LIMBO )
			LimboEquip();
		else if( !Level.LIMBO )
		{
			GadgetSwitch();
			cameraSwitcher();
		}
		HealthEffect();
		LindaAnimation ();
		CostumeSwitch();
		HeadLookManager();
		// Asked for only once the last prompt is gone: asked for while it fades out, the switcher
		// keeps that overlay and the next prompt never opens.
		if (FindObjectOfType(typeof(TutorialController)) == null) UpdateTutorial();
		
		// Keeps hitAnimationSeed in 1..2 after Kecoa_Recover adds 1: 2 becomes 3 and is reset here
		// to 1.
		if( hitAnimationSeed > 2 )
			hitAnimationSeed = 1;
	}
	
	/// <summary>
	/// Sets maxBendingAngleX on the three HeadLookControllers (whole body, right clavicle, right
	/// hand) each frame. The gadget state picks the base values, the crouch block then overrides
	/// them, and while movement is locked all three are zeroed except in Pose 3 or 8, where the
	/// last values stay.
	/// </summary>
	public virtual void HeadLookManager()
	{
		
		if(controller.canMove)
		{
			
			if( gadgetEquipState == 0 )
			{ //Unequip
				Clavicle_headLook.maxBendingAngleX = 0;
				Hand_headLook.maxBendingAngleX = 0;
				LINDA_headLook.maxBendingAngleX = 1;
			}
			else if( gadgetEquipState == 1 )
			{ //HP
				Clavicle_headLook.maxBendingAngleX = 1;
				Hand_headLook.maxBendingAngleX = 1;
				LINDA_headLook.maxBendingAngleX = 1;
			}
			else if( gadgetEquipState == 2 )
			{ //SLR
				Clavicle_headLook.maxBendingAngleX = 0;
				Hand_headLook.maxBendingAngleX = 0;
				LINDA_headLook.maxBendingAngleX = 1;
			}
			else if( gadgetEquipState == 3 )
			{ //Handycam
				Clavicle_headLook.maxBendingAngleX = 0;
				Hand_headLook.maxBendingAngleX = 0;
				LINDA_headLook.maxBendingAngleX = 1;
			}
			
			// Runs after the gadget branches, so crouching wins over the gadget choice: only the
			// hand may bend.
			if( crouch || crouching )
			{
				Clavicle_headLook.maxBendingAngleX = 0;
				Hand_headLook.maxBendingAngleX = 1;
				LINDA_headLook.maxBendingAngleX = 0;
			}
			
		}
		else if(controller.canMove == false)
		{
			if( Pose != 3 && Pose != 8 )
			{
				Clavicle_headLook.maxBendingAngleX = 0;
				Hand_headLook.maxBendingAngleX = 0;
				LINDA_headLook.maxBendingAngleX = 0;
			}

		}
	}
	
	/// <summary>
	/// Picks clips from controller.horizontalSpeed: above 0.01 and below 1.8 walks, above 1.8 runs,
	/// 0.01 or less idles. Right mouse toggles the equipped gadget's first-person view. Shift sets
	/// run speed and left ctrl starts a crouch move. While movement is locked only idleAnimation
	/// runs.
	/// </summary>
	public virtual void LindaAnimation()
	{
		//method execute when controller.canCanMove = false second 1
		if( controller.canMove ) //skrip aj tak jalan, "if" pertama diatur untuk ac motor
		{
			//FPS Camera Walker
			if(Cam1stPerson)
			{
				FPSwalker();
				fpCam();
			}
			
			
			//Gadget Stretch
			if(!crouching)
			{
				// With the phone equipped, a right click while attacked returns from the whole
				// method, so that frame also skips walk, run, speed and crouch handling.
				if( HpEquip && Input.GetMouseButtonDown(1) )
				{
					if(attacked == false)
					{
						if(Cam1stPerson == false)
						{
							// The phone is not raised again while the HP_off clip (or its
							// crouched form) is still lowering it.
							if(!Player.animation.IsPlaying("HP_off") && !Player.animation.IsPlaying("crouch_HP_off"))
							StartCoroutine(HP_On());
						}
						else if(Cam1stPerson)
							StartCoroutine(HP_Off());
						
					}
					else
						return;
						
						
				}
				
				// Unlike the phone branch, the handycam and SLR toggles do not check attacked.
				if( handycamEquip && Input.GetMouseButtonDown(1) )
				{
					if(Cam1stPerson == false)
						StartCoroutine(handycam_On());
					else if(Cam1stPerson)
						StartCoroutine(handycam_Off());
				}
				
				if( SLRequip && Input.GetMouseButtonDown(1) )
				{
					if(Cam1stPerson == false)
						StartCoroutine(SLR_On());
					else if(Cam1stPerson)
						StartCoroutine(SLR_Off());
				}
				
			}
			
			
			
			
			//Walk Animation
			if(controller.horizontalSpeed > 0.01F && controller.horizontalSpeed < 1.8F)
			{
				// Only Pose 0 gets a standing walk clip; with a gadget raised (4 or 6)
				// cameraSwitcher sets the aim clips.
				if(Pose == 0)
				{
					if( HpEquip )
					{
						if(Level.PakeTas)
							Player.animation.CrossFade("walk_HP");
						else if(Level.PakeTas == false)
							Player.animation.CrossFade("walk_HP_noTas");
					}
					else if( SLRequip )
						Player.animation.CrossFade("walk_SLR");
					
					else if( handycamEquip )
					{
						if(Level.PakeTas)
							Player.animation.CrossFade("walk_handycam");
						else if(Level.PakeTas == false)
							Player.animation.CrossFade("walk_handycam_noTas");
					}
					
					else if(Level.PakeTas)
						Player.animation.CrossFade("walk_cautious_tas");
					
					else
						if(Level.PakeTas == false)
							Player.animation.CrossFade("walk_cautious");
				}
					
				
				// Crouched walking has a clip only in third person; in first person the aim clip
				// set by cameraSwitcher stays.
				if(Pose == 2)
				{
					if(Cam1stPerson == false)
					{
						if(HpEquip)
							Player.animation.CrossFade ("crouch_forward_HP");
						else if( SLRequip)
							Player.animation.CrossFade ("crouch_forward_SLR");
						else if( handycamEquip)
							Player.animation.CrossFade ("crouch_forward_handycam");
						else
							Player.animation.CrossFade ("crouch_forward");
					}
				}
			}
			
			//Run Animation
			if( controller.horizontalSpeed > 1.8F)
			{
					// Only standing (Pose 0) has run clips; crouched or aiming above 1.8 picks no
					// new clip.
					if(Pose == 0)
					{
						if( HpEquip )
						{
							if(Level.PakeTas)
								Player.animation.CrossFade("run_HP");
							else if(Level.PakeTas == false)
								Player.animation.CrossFade("run_HP_noTas");
						}
						else if( SLRequip )
							Player.animation.CrossFade("run_SLR");
						
						else if( handycamEquip )
						{
							if(Level.PakeTas)
								Player.animation.CrossFade("run_handycam");
							else if(Level.PakeTas == false)
								Player.animation.CrossFade("run_handycam_noTas");
						}
						
						else if(Level.PakeTas)
							Player.animation.CrossFade("run_tas");
						
						else
							if(Level.PakeTas == false)
								Player.animation.CrossFade("run_normal");
					}
			}
			
			//Diam
			else if(controller.horizontalSpeed <= 0.01F)
			{
				idleAnimation();
			}
			
			//Walk-Run
			if(Pose == 0)
				if(Input.GetKey("left shift"))
      	{
        	// Nested ifs: the else below belongs to the shift check. Only Pose 0 sets speed here;
        	// other poses keep the speed the crouch or recovery coroutines set.
        	if( canRun )
        		motor.movementSpeed = motor.runSpeed;
					else
						motor.movementSpeed = motor.walkSpeed;
				}
				else
					motor.movementSpeed = motor.walkSpeed;
			
			
			//Crouch
			if(Level.BisaJongkok)
				if(Input.GetKeyDown("left ctrl"))
				{
					// Each press starts one move; a press mid-way does nothing, because Pose is 1
					// during the transition and only 0, 4, 2 and 6 start one.
					if(Pose == 0 || Pose == 4)
						StartCoroutine(startCrouch());
					else if(Pose == 2 || Pose == 6)
						StartCoroutine(endCrouch());
				}
			
		}
		else if(controller.canMove == false)
		{
			// idleAnimation handles only Poses 0, 8 and 2, so during doors (3), transitions (1) or
			// hits (7) it starts no clip and their clips keep playing.
			idleAnimation();
		}
	}
	
	//idle animation
	public virtual void idleAnimation()
	{
		
		// The checks run in order phone, SLR, handycam, then Level.PakeTas, so a set phone flag
		// wins if more than one equip flag is set.
		if(Pose == 0 || Pose == 8)
		{
			if( HpEquip )
			{
				if(Level.PakeTas)
					Player.animation.CrossFade("idle_HP");
				else if(Level.PakeTas == false)
					Player.animation.CrossFade("idle_HP_noTas");
			}
			else if( SLRequip )
				Player.animation.CrossFade("idle_SLR");
			
			else if( handycamEquip )
			{
				if(Level.PakeTas)
					Player.animation.CrossFade("idle_handycam");
				else if(Level.PakeTas == false)
					Player.animation.CrossFade("idle_handycam_noTas");
			}
			
			else if(Level.PakeTas)
				Player.animation.CrossFade("idle_tas");
						
			else
				if(Level.PakeTas == false)
					Player.animation.CrossFade("idle_normal");
		}
		if(Pose == 2)
		{
			if( HpEquip )
				Player.animation.CrossFade("crouch_idle_HP");
			else if( SLRequip )
				Player.animation.CrossFade("crouch_idle_SLR");
			else if( handycamEquip )
				Player.animation.CrossFade("crouch_idle_handycam");
			
			else
				Player.animation.CrossFade("crouch_idle");
		}
	}
	
	//Crouch
	public virtual IEnumerator startCrouch()
	{
		
		// Movement is locked for 0.8 s while the camera target and first-person camera glide from
		// the stand point to the crouch point over 0.7 s, so the glide ends before control
		// returns.
		Pose = 1;
		crouching = true;
		controller.canMove = false;
		Player.animation.CrossFade("stand_crouch");
		StartCoroutine(CamTarget_move(this.transform.transform, point_stand.transform.position, point_crouch.transform.position, 0.7F));
		StartCoroutine(Camera1stPerson_move(this.transform.transform, point_stand.transform.position, point_crouch.transform.position, 0.7F));
		yield return new WaitForSeconds(0.8f);
		
		// The crouched pose is 6 when a gadget view is up and 2 otherwise; speeds then switch to
		// the motor's and controller's crouch values.
		if(Cam1stPerson == false)
			Pose = 2;
		else if(Cam1stPerson)
			Pose = 6;
		controller.canMove = true;
		controller.rotationSpeed = controller.crouchRotationSpeed;
		motor.movementSpeed = motor.crouchSpeed;
		motor.BackwardsMain = motor.BackwardsSpeed_crouch;
		
		crouch = true;
		
		HeadLookStop();
		crouching = false;
	}
	
	/// <summary>
	/// The 0.5 s wait is shorter than the 0.7 s glide, so control and standing speeds return about
	/// 0.2 s before the camera reaches the stand point.
	/// </summary>
	public virtual IEnumerator endCrouch()
	{
		
		crouching = true;
		Pose = 1;
		controller.canMove = false;
		Player.animation.CrossFade("crouch_stand");
		StartCoroutine(CamTarget_move(this.transform.transform, point_crouch.transform.position, point_stand.transform.position, 0.7F));
		StartCoroutine(Camera1stPerson_move(this.transform.transform, point_crouch.transform.position, point_stand.transform.position, 0.7F));
		yield return new WaitForSeconds(0.5f);
		
		if(Cam1stPerson == false)
		    Pose = 0;
		else if(Cam1stPerson)
		    Pose = 4;
		controller.canMove = true;
		motor.movementSpeed = motor.walkSpeed;
		controller.rotationSpeed = controller.standRotationSpeed;
		motor.BackwardsMain = motor.BackwardsSpeed_stand;
		
		crouch = false;
		HeadLookStart();
		crouching = false;
	}
	
	public virtual void HeadLookStop()
	{
	}
	
	public virtual void HeadLookStart()
	{
	}
	
	//CamTarget Movement
	public virtual IEnumerator CamTarget_move(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
    {
    	// i climbs by deltaTime/time each frame. Example: time 0.7 at 60 fps adds about 0.024 a
    	// frame and passes 1 after 42 frames; Vector3.Lerp clamps t to 0..1, so the last frame
    	// sets CamTarget exactly on endPos.
    	float i = 0;
    	float rate = 1 / time;
    	
    	while (i < 1)
    	{
	    	i += Time.deltaTime * rate;
        thisTransform = CamTarget.transform;
        thisTransform.position = Vector3.Lerp(startPos, endPos, i);
        yield return null;
      }
  	}
  	
  	
  	//Cam1stPerson Movement
  	public virtual IEnumerator Camera1stPerson_move(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
    {
    	// Same timing as CamTarget_move but it sets Camera1stPerson's world position, leaving its
    	// rotation to fpCam.
    	float i = 0;
    	float rate = 1 / time;
    	
    	while (i < 1)
    	{
	    	i += Time.deltaTime * rate;
        thisTransform = Camera1stPerson.transform;
        thisTransform.position = Vector3.Lerp(startPos, endPos, i);
        yield return null;
      }
  	}

//Door
	public virtual IEnumerator DoorAction()
	{
		
		// Skipped while stopped by a hit or death. Pose 3 for 1.5 s with movement locked keeps
		// idleAnimation and HeadLookManager from overriding the door clip; afterwards Pose returns
		// to 2 or 0 from crouch.
		if(Pose != 7)
		{
		controller.canMove = false;
		Pose = 3;
		DoorStatusChanger();
		yield return new WaitForSeconds(1.5f);
		
		if(crouch == false)
		    Pose = 0;
		else if(crouch)
		    Pose = 2;
		controller.canMove = true;
		}
	}
	
	//Open-Close Door Animation
	public virtual void DoorStatusChanger()
	{
		
		// Selects one of twelve clips by side, status, crouch and HpEquip. Standing clips fade
		// over 0.5 s except inside-open with the phone; that clip and the crouched ones use
		// CrossFade's default 0.3 s.
		if( DoorSide == 1 )//outside door
		{
			if( DoorStatus == 0 )
			{
				if( crouch == false )
				{
					if( HpEquip == false )
						Player.animation.CrossFade("door2_out_open", 0.5f);
					if( HpEquip )
						Player.animation.CrossFade("door2_out_open-HP", 0.5f);
				}
				else if( crouch )
					Player.animation.CrossFade("door2_out_open_crouch");
			}
			else if( DoorStatus == 1 )
			{
				if( crouch == false )
				{
					if( HpEquip == false )
						Player.animation.CrossFade("door2_out_close", 0.5f );
					if( HpEquip )
						Player.animation.CrossFade("door2_out_close-HP", 0.5f );
				}
				else if( crouch )
					Player.animation.CrossFade("door2_out_close_crouch");
			}
		}	
		else if( DoorSide == 2 ) //inside door
			if( DoorStatus == 0 )
			{
				if( crouch == false )
				{
					if( HpEquip == false )
						Player.animation.CrossFade("door1_in_open", 0.5f);
					if( HpEquip )
						Player.animation.CrossFade("door1_in_open-HP");
				}
				else if( crouch )
					Player.animation.CrossFade("door1_in_open_crouch");
			}
			else if( DoorStatus == 1 )
			{
				if( crouch == false )
				{
					if( HpEquip == false )
						Player.animation.CrossFade("door1_in_close", 0.5f);
					if( HpEquip )
						Player.animation.CrossFade("door1_in_close-HP", 0.5f);
				}
				else if( crouch )
					Player.animation.CrossFade("door1_in_close_crouch");
			}
	}
	
	//Gadgets
	#region [ gadget functions ]
	public virtual void GadgetSwitch()
	{
		// Runs only in third person, so the shown gadget cannot change while a gadget view is up;
		// it re-applies SetActive every frame from gadgetEquipState.
		if(Cam1stPerson == false)
		{
			if( gadgetEquipState == 1 )
				HP_equip();
		 	
			else if( gadgetEquipState == 2 )
				SLR_equip();
		 	
		 	else if( gadgetEquipState == 3 )
		 		handycam_equip();
		 	
		 	else if( gadgetEquipState == 0 )
		 		no_equip();
		 	
		 	else if( gadgetEquipState == 4 )
		 		cinematic_equip();
		}
	}
	
	/// <summary>
	/// Each equip method sets one flag and shows one model, clearing the others, so at most one
	/// gadget is active afterwards.
	/// </summary>
	public virtual void HP_equip()
	{
		HpEquip = true;
		SLRequip = false;
		handycamEquip = false;
		
		HPObject.SetActive(true);
		SLRobject.SetActive(false);
		handycamObject.SetActive(false);
	}
	
	public virtual void handycam_equip()
	{
		HpEquip = false;
		SLRequip = false;
		handycamEquip = true;
		
		HPObject.SetActive(false);
		SLRobject.SetActive(false);
		handycamObject.SetActive(true);
	}
	
	public virtual void SLR_equip()
	{
		HpEquip = false;
		SLRequip = true;
		handycamEquip = false;
		
		HPObject.SetActive(false);
		SLRobject.SetActive(true);
		handycamObject.SetActive(false);
	}
	
	public virtual void no_equip()
	{
		HpEquip = false;
		SLRequip = false;
		handycamEquip = false;
		
		HPObject.SetActive(false);
		SLRobject.SetActive(false);
		handycamObject.SetActive(false);
	}
	
	/// <summary>
	/// State 4 calls this, which changes nothing, so the previous gadget and its flags remain.
	/// </summary>
	public virtual void cinematic_equip()
	{
		
	}
	#endregion
	
	
	//Costume Switcher (kostumSwitcher)
	public virtual void CostumeSwitch()
	{
		
		//Tas
		if(Level.PakeTas)
			Costume_Tas.SetActive(true);
			
		else if(Level.PakeTas == false)
			Costume_Tas.SetActive(false);
		
		//Satu Kostum
		if( Level.KostumSMA )
		{
			// The costume checks run in order SMA, Kebaya, HotPants, Jeans and the first true flag
			// wins. The SMA branch leaves the Tas as set from Level.PakeTas; the other three hide
			// it whatever Level.PakeTas says. With no costume flag set only the Tas is updated.
			Costume_SMU.SetActive(true);
			Costume_SMU_rok.SetActive(true);
			Costume_sepatu.SetActive(true);
			
			Costume_Kebaya.SetActive(false);
			Costume_Kebaya_rok.SetActive(false);
			Costume_HotPants.SetActive(false);
			Costume_Jeans.SetActive(false);
			Costume_Sendal.SetActive(false);
			Costume_Kaos.SetActive(false);
		}
		else if( Level.KostumKebaya )
		{
			Costume_SMU.SetActive(false);
			Costume_SMU_rok.SetActive(false);
			Costume_sepatu.SetActive(false);
			
			Costume_Kebaya.SetActive(true);
			Costume_Kebaya_rok.SetActive(true);
			Costume_HotPants.SetActive(false);
			Costume_Jeans.SetActive(false);
			Costume_Sendal.SetActive(false);
			Costume_Tas.SetActive(false);
			Costume_Kaos.SetActive(false);
		}
		else if( Level.KostumHotPants )
		{
			Costume_SMU.SetActive(false);
			Costume_SMU_rok.SetActive(false);
			Costume_sepatu.SetActive(false);
			Costume_Kebaya.SetActive(false);
			Costume_Kebaya_rok.SetActive(false);
			
			Costume_HotPants.SetActive(true);
			Costume_Jeans.SetActive(false);
			Costume_Sendal.SetActive(true);
			Costume_Tas.SetActive(false);
			Costume_Kaos.SetActive(true);
		}
		else if( Level.KostumJeans )
		{
			Costume_SMU.SetActive(false);
			Costume_SMU_rok.SetActive(false);
			Costume_sepatu.SetActive(false);
			Costume_Kebaya.SetActive(false);
			Costume_Kebaya_rok.SetActive(false);
			Costume_HotPants.SetActive(false);
			Costume_Jeans.SetActive(true);
			Costume_Sendal.SetActive(false);
			Costume_Tas.SetActive(false);
			Costume_Kaos.SetActive(true);
		}
	}
	
	//Camera Switcher
	public virtual void cameraSwitcher()
	{
		
		//1st person to 3rd person
		if(Cam1stPerson == false)
		{
			// Applied every frame from Cam1stPerson: in third person the third-person camera's
			// listener, camera and light are on, the first-person camera is inactive and the body
			// is shown.
			TPScam.fps = false;
			controller.Cam1stPerson = false;
			
			Camera3rdPerson.GetComponent<AudioListener>().enabled = true;
			Camera3rdPerson.GetComponent<Camera>().enabled = true;
			Camera3rdPerson.GetComponent<Light>().enabled = true;
			
			Camera1stPerson.SetActive(false);
			Camera1stPerson.GetComponent<AudioListener>().enabled = false;
			
			Player.SetActive(true);
		}
		
		//3rd person to 1st person
		else if(Cam1stPerson && FPSshooting==false)
		{
			// While FPSshooting is set, neither branch runs, so the view stays as the last frame
			// left it.
			TPScam.fps = true;
			controller.Cam1stPerson = true;
			
			Camera3rdPerson.GetComponent<AudioListener>().enabled = false;
			Camera3rdPerson.GetComponent<Camera>().enabled = false;
			Camera3rdPerson.GetComponent<Light>().enabled = false;
			
			Camera1stPerson.SetActive(true);
			Camera1stPerson.GetComponent<AudioListener>().enabled = true;
			
			Player.SetActive(false);
			
			// With a gadget raised, the first-person arm clip and the body's aim clip follow the
			// gadget and crouch; the SLR has no first-person arm clip here.
			if(Pose == 4 || Pose == 6)
			{
				if(HpEquip)
				{
					if(crouch==false)
					{
						Player_FPS.animation.CrossFade("FPS_HP_idle", 0.5f);
						Player.animation.CrossFade("HP_aim");
					}
					
					else if(crouch)
					{
						Player_FPS.animation.CrossFade("FPS_HP_crouch", 0.5f);
						Player.animation.CrossFade("crouch_HP_aim");
					}
				}
				
				if(handycamEquip)
				{	
					Player_FPS.animation.CrossFade("FPS_handycam_idle");
		    
					
					if(crouch==false)
						Player.animation.CrossFade("handycam_aim");
						
					else if(crouch)
						Player.animation.CrossFade("crouch_handycam_aim");
				}
				
				if(SLRequip)
				{
					if(crouch==false)
						Player.animation.CrossFade("SLR_aim");
						
					else if(crouch)
						Player.animation.CrossFade("crouch_SLR_aim");
				}
			}
			else if( Pose == 1 && crouching && HpEquip)
				Player_FPS.animation.CrossFade("FPS_HP_crouch", 0.5f);
				
				
		}
		
	}
	
	
	#region [ gadget animation ]
	//HP
	public virtual IEnumerator HP_On()
	{
		
		//cameraSwitcher
		controller.camReady = true;
		// Pose changes at once to 4 or 6 so LindaAnimation stops choosing walk clips during the
		// 0.3 s aim clip; only then does the view switch to first person with the phone and hand
		// models shown. camReady stays true for those 0.3 s.
		if(crouch == false)
			Pose = 4;
		if(crouch)
			Pose = 6;
		
		if(crouch == false)
			Player.animation.CrossFade("HP_aim");
		else if(crouch)
			Player.animation.CrossFade("crouch_HP_aim");
		
		
				
		yield return new WaitForSeconds(0.3f);
		
		
		Cam1stPerson = true;
		HP_1stP_Object.SetActive(true);
		handycam_1stP_Object.SetActive(false);
		hand_1stP_Object.SetActive(true);
		
		controller.camReady = false;
	}
	
	public virtual IEnumerator HP_Off()
	{
		
		// Does nothing while capturing or while the first-person shoot clip plays. Otherwise Pose
		// 5 holds for 0.25 s while the lowering clip plays.
		if( !isCapturing && !Player_FPS.animation.IsPlaying("FPS_HP_shoot") )
		{
			Pose = 5;
				if(crouch == false)
					Player.animation.CrossFade("HP_off");
				else if(crouch)
					Player.animation.CrossFade("crouch_HP_off");
					

			// cam_off sets camReady true at once and this coroutine sets it back false after 0.25
			// s; clearing Cam1stPerson here lets the next Update's cameraSwitcher restore the
			// third-person camera.
			StartCoroutine(cam_off());
			Cam1stPerson = false;
			
			yield return new WaitForSeconds(0.25f);
			if(crouch == false)
				Pose = 0;
			if(crouch)
				Pose = 2;
			controller.camReady = false;
			controller.canMove = true;
		}
	}
	
	//handycam
	public virtual IEnumerator handycam_On()
	{
		
		//cameraSwitcher
		controller.camReady = true;
		// Same steps as HP_On; standing without the Tas it uses the noTas aim clip, and it shows
		// the handycam model instead of the phone.
		if(crouch == false)
			Pose = 4;
		if(crouch)
			Pose = 6;
		
		if(crouch == false)
		{
			if(Level.PakeTas)
				Player.animation.CrossFade("handycam_aim");
			
			else if(Level.PakeTas == false)
				Player.animation.CrossFade("handycam_aim_noTas");
		}
		
		if(crouch)
			Player.animation.CrossFade("crouch_handycam_aim");
						
		yield return new WaitForSeconds(0.3f);
		
		Cam1stPerson = true;
		HP_1stP_Object.SetActive(false);
		handycam_1stP_Object.SetActive(true);
		hand_1stP_Object.SetActive(true);
		
		controller.camReady = false;
	}
	
	public virtual IEnumerator handycam_Off()
	{
		
		// Same timing as HP_Off but with no capture or shooting check.
		Pose = 5;
		
			if(crouch == false)
				Player.animation.CrossFade("handycam_off");
			if(crouch)
				Player.animation.CrossFade("crouch_handycam_off");
		
		StartCoroutine(cam_off());
		Cam1stPerson = false;
		
		yield return new WaitForSeconds(0.25f);
		if(crouch == false)
			Pose = 0;
		if(crouch)
			Pose = 2;
		controller.camReady = false;
		controller.canMove = true;
	}
	
	//SLR
	public virtual IEnumerator SLR_On()
	{
		
		//cameraSwitcher
		controller.camReady = true;
		
		// Same steps as HP_On, but after 0.3 s all first-person models, including the hand, are
		// hidden.
		if(crouch == false)
			Pose = 4;
		if(crouch)
			Pose = 6;
		
		if(crouch == false)
			Player.animation.CrossFade("SLR_aim");
		if(crouch)
			Player.animation.CrossFade("crouch_SLR_aim");
		
		
		
		yield return new WaitForSeconds(0.3f);
		
		Cam1stPerson = true;
		HP_1stP_Object.SetActive(false);
		handycam_1stP_Object.SetActive(false);
		hand_1stP_Object.SetActive(false);
		
		controller.camReady = false;
	}
	
	public virtual IEnumerator SLR_Off()
	{
		
		Pose = 5;
		if(crouch == false)
			Player.animation.CrossFade("SLR_off");
		if(crouch)
			Player.animation.CrossFade("crouch_SLR_off", 0.5f);
		
		StartCoroutine(cam_off());
		Cam1stPerson = false;
		
		yield return new WaitForSeconds(0.25f);
		if(crouch == false)
			Pose = 0;
		if(crouch)
			Pose = 2;
		controller.camReady = false;
		controller.canMove = true;
	}
	
	public virtual IEnumerator cam_off()
	{
		// Sets camReady and waits 0.3 s; it does not clear camReady itself, the Off coroutines do
		// that after 0.25 s.
		controller.camReady = true;
		yield return new WaitForSeconds(0.3f);
		
	}
	#endregion
	
	//Cam 1st person
	public virtual void fpCam()
	{
    //camera x
    float camRotation = -Input.GetAxis("Mouse Y") * Time.deltaTime * 50 * sensitivityY;
    // Pitch is limited using localEulerAngles.x in 0..360: rotation is applied only below 50
    // (looking down) or above 285 (looking up), and a value that lands in 50..285 is snapped back
    // in the same frame. Example: x 48 plus a 5 degree step gives 53, which is under 180 and so is
    // set to 49.9; x 290 minus 10 gives 280, which is at least 180 and so is set to 285.1.
    if ( Camera1stPerson.transform.localEulerAngles.x < 50 )
      Camera1stPerson.transform.Rotate( camRotation, 0, 0 );
    else if ( Camera1stPerson.transform.localEulerAngles.x > 285 )
      Camera1stPerson.transform.Rotate( camRotation, 0, 0 );
    if ( Camera1stPerson.transform.localEulerAngles.x >= 50 && Camera1stPerson.transform.localEulerAngles.x < 285 )
    {
    	if( Camera1stPerson.transform.localEulerAngles.x >= 180 )
      {
        float xxx = 285.1f;
        Vector3 ee = Camera1stPerson.transform.localEulerAngles;
        ee.x = xxx;
        Camera1stPerson.transform.localEulerAngles = ee;
      }
      else
      {
        float xx = 49.9f;
        Vector3 e = Camera1stPerson.transform.localEulerAngles;
        e.x = xx;
        Camera1stPerson.transform.localEulerAngles = e;
      }
    }
    // Roll from the rotations above is reset to 0 each frame.
    if ( Camera1stPerson.transform.localEulerAngles.z != 0 )
    {
      int x = 0;
      Vector3 y = Camera1stPerson.transform.localEulerAngles;
      y.z = x;
      Camera1stPerson.transform.localEulerAngles = y;
    }
	
		//mouse x
		float rotAngle = sensitivityX * Input.GetAxis( "Mouse X" );
		// Mouse X turns this object around world up, scaled by 50 and deltaTime like the pitch
		// above.
		transform.Rotate( Vector3.up * Time.deltaTime * rotAngle * 50, Space.World );
	}
	
	public virtual void FocusTarget()
	{
		// In third person the first-person camera copies the third-person camera's rotation, so
		// entering first person starts from the current view direction.
		if(controller.Cam1stPerson == false )
			Camera1stPerson.transform.rotation = Camera3rdPerson.transform.rotation;
	}
	
	/// <summary>
	/// Wraps once by 360 before clamping. Example: -370 with limits -60..60 becomes -10; -800
	/// becomes -440 and clamps to -60.
	/// </summary>
	public static float ClampAngle(float angle, float min, float max) 
	{
		if (angle < -360F)
			angle += 360F;
		if (angle > 360F)
			angle -= 360F;
		return Mathf.Clamp(angle, min, max);
	}
	
	//controller for 1st PersonPov
	public virtual void FPSwalker()
	{
		
		
    // Input is taken in the first-person camera's frame, so its pitch tilts the move too; gravity
    // then subtracts 20 × deltaTime from y. FPS_speed is set after it is used, so a crouch change
    // takes effect next frame. Example: standing full forward with a level camera moves 0.6 units
    // per second.
    if(Cam1stPerson)
    	moveDirection = new Vector3 (Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
		
		moveDirection = Camera1stPerson.transform.TransformDirection (moveDirection); 
		moveDirection *= FPS_speed; 
		
    if(crouch == false)
    	FPS_speed = 0.6f;
    else if(crouch)
    	FPS_speed = 0.2f;
		
		//gravity        
		moveDirection.y -= 20 * Time.deltaTime;        
		
		// This local CharacterController hides the controller field; grounded records whether the
		// move touched something below.
		CharacterController controller = (CharacterController) this.GetComponent(typeof(CharacterController));
		CollisionFlags flags = controller.Move (moveDirection * Time.deltaTime);
		grounded = (flags & CollisionFlags.Below) != 0;
	}
	
	//Attacked-Dead
	public virtual void Attacked()
	{
		// Chooses a hit by health: above 50 the light hit, 50 down to just above 0 the heavy hit,
		// 0 or less death. Example: Health 40 plays Attacked_1; Health 20 also shows the enemy in
		// first person first because it is under 30.
		if(Health > 50 )
			StartCoroutine(Attacked_2());
		else if(Health <= 50 && Health > 0)
			StartCoroutine(Attacked_1());
		else if(Health <= 0)
			StartCoroutine(DIE());
	}
	
	public virtual void NormalAttacked()
	{
		// Never uses the heavy hit; at 0 or less it calls normalDIE, which has no first-person
		// delay.
		if(Health > 0 )
			StartCoroutine(Attacked_2());
		else if(Health <= 0)
			normalDIE();
	}
	
	public virtual IEnumerator Attacked_1()
	{
		
		// A hit that arrives while attacked is set does nothing. Crouch is dropped and movement
		// locked until Attack_Recover.
		if(attacked == false)
		{		
			Pose = 7; //Stop
			crouch = false;
			attacked = true;
			
			controller.canMove = false;
			
			// Below 30 health the view goes first person, faces currentEnemy, and holds for 0.7 s
			// before the hit clip.
			if( Health < 30 )
				Cam1stPerson = true;
			
			HP_1stP_Object.SetActive(false);
			handycam_1stP_Object.SetActive(false);
			hand_1stP_Object.SetActive(false);
			
			controller.camReady = false;
			
			if( currentEnemy != null )
				Camera1stPerson.transform.LookAt(currentEnemy);
			
			if( Health < 30 )
				yield return new WaitForSeconds(0.7f);
			
			Cam1stPerson = false;
			
		
			Player.animation.CrossFade("hit_1");
			LindaMorph.StartCoroutine(LindaMorph.hitMorph());
			print("AWWW");
			
			damaged = true;
			
			StartCoroutine(Attack_Recover());
		}
		
		else
			yield break;
	}
	
	/// <summary>
	/// Light hit: 0.1 s in first person, then hit_1 without the body morph, and damaged is left as
	/// it was.
	/// </summary>
	public virtual IEnumerator Attacked_2()
	{
		if(attacked == false)
		{
			Pose = 7; //Stop
			crouch = false;
			attacked = true;
			controller.canMove = false;
		
			HP_1stP_Object.SetActive(false);
			handycam_1stP_Object.SetActive(false);
			hand_1stP_Object.SetActive(false);
			
			controller.camReady = false;
			if( currentEnemy != null )
				Camera1stPerson.transform.LookAt(currentEnemy);
			
			
			yield return new WaitForSeconds(0.1f);
			Cam1stPerson = false;
			
			Player.animation.CrossFade("hit_1");
			print("AWWW222");
			StartCoroutine(Attack_Recover());
		}
		
		else
			yield break;
	}
	
	public virtual IEnumerator Attack_Recover()
	{
		// Waits the hit_1 clip's length, then restores movement standing with walk and stand
		// speeds; attacked and damaged clear 0.5 s later in turnAttackOff.
		yield return new WaitForSeconds(Player.animation["hit_1"].length);
		
		controller.canMove = true;
		
		Pose = 0; //slow
		
		motor.movementSpeed = motor.walkSpeed;
		controller.rotationSpeed = controller.standRotationSpeed;
		motor.BackwardsMain = motor.BackwardsSpeed_stand;
		
		Cam1stPerson = false;
		StartCoroutine(turnAttackOff());
	}
	
	public virtual IEnumerator turnAttackOff()
	{
		yield return new WaitForSeconds(0.5f);
		attacked = false;
		damaged = false;
	}
	
	public virtual void HealthDamage(float hit)
	{
		// Damage applies only while damaged is false and then sets it; damaged is cleared only by
		// turnAttackOff, so later calls are ignored until a hit or Kecoa recovery completes.
		if(damaged==false)
		{print("asuuu");
			Health -= hit;
			damaged = true;
		}
	}
	
	/// <summary>
	/// Lowers the camera target to the crouch point, shows the enemy in first person for 1 s, then
	/// plays defeat and starts GameOver.
	/// </summary>
	public virtual IEnumerator DIE()
	{
		if(attacked == false)
		{
			Pose = 7; //Stop
			StartCoroutine(CamTarget_move(this.transform.transform, point_stand.transform.position, point_crouch.transform.position, 0.7F));
			crouch = false;
			attacked = true;
			controller.canMove = false;
		
			Cam1stPerson = true;
			HP_1stP_Object.SetActive(false);
			handycam_1stP_Object.SetActive(false);
			hand_1stP_Object.SetActive(false);
			
			controller.camReady = false;
		
			if( currentEnemy != null )
				Camera1stPerson.transform.LookAt(currentEnemy);
			
			yield return new WaitForSeconds(1.0f);
			Cam1stPerson = false; //third person
			
			Player.animation.CrossFade("defeat");
			
			death = true;
			damaged = true;
			
			StartCoroutine(GameOver());
		}
		
		else
			yield break;
	}
	
	/// <summary>
	/// Same as DIE without the first-person view or delay, so the defeat clip starts at once.
	/// </summary>
	public virtual void normalDIE()
	{
		if(attacked == false)
		{
			Pose = 7; //Stop
			StartCoroutine(CamTarget_move(this.transform.transform, point_stand.transform.position, point_crouch.transform.position, 0.7F));
			crouch = false;
			attacked = true;
			controller.canMove = false;
		
			
			HP_1stP_Object.SetActive(false);
			handycam_1stP_Object.SetActive(false);
			hand_1stP_Object.SetActive(false);
			
			controller.camReady = false;
			
			Cam1stPerson = false; //third person
			
			Player.animation.CrossFade("defeat");
			
			death = true;
			damaged = true;
			
			StartCoroutine(GameOver());
		}
	}
	
	public virtual IEnumerator GameOver()
	{	
		// Starts the HUD fade to black, waits the defeat clip's length, marks limbo and counts the
		// visit, waits one frame, then loads the LIMBO scene with Application.LoadLevel.
		HUDscript.BlackOn();
		HUDscript.fadeSpeed = 0.15f;
		yield return new WaitForSeconds(Player.animation["defeat"].length);
		Level.LIMBO = true;
		Level.LimboCounter = Level.LimboCounter + 1;
		yield return null;
		Application.LoadLevel("LIMBO");
	}
	
	public virtual void LimboEquip()
	{
		// Run every frame in limbo by Update: clears all equip flags, hides third- and
		// first-person gadget models and keeps the view in third person.
		HpEquip = false;
		SLRequip = false;
		handycamEquip = false;
		
		HPObject.SetActive(false);
		SLRobject.SetActive(false);
		handycamObject.SetActive(false);
		
		HP_1stP_Object.SetActive(false);
		handycam_1stP_Object.SetActive(false);
		hand_1stP_Object.SetActive(false);
		
		crouching = false;
		Cam1stPerson = false;
	}
	
	public virtual IEnumerator LimboWakeUp()
	{
		// Lowers the camera target to the crouch point over 0.7 s, then 10 s later raises it back
		// over 1.7 s.
		StartCoroutine(CamTarget_move(this.transform.transform, point_stand.transform.position, point_crouch.transform.position, 0.7F));
		
		yield return new WaitForSeconds(10f);
		
		StartCoroutine(CamTarget_move(this.transform.transform, point_crouch.transform.position, point_stand.transform.position, 1.7F));
	}
	
	public virtual IEnumerator Kecoa()
	{
		// Same steps as Attacked_2, but the clip and sound come from hitAnimationSeed. Example:
		// seed 2 plays kecoa2 on Sounds[1]; Kecoa_Recover makes it 3 and Update resets it to 1, so
		// the next call plays kecoa.
		if(attacked == false)
		{
			Pose = 7; //Stop
			crouch = false;
			attacked = true;
			controller.canMove = false;
		
			HP_1stP_Object.SetActive(false);
			handycam_1stP_Object.SetActive(false);
			hand_1stP_Object.SetActive(false);
			
			controller.camReady = false;
			yield return new WaitForSeconds(0.1f);
			Cam1stPerson = false;
			
			if( hitAnimationSeed == 1 )
			{
				Player.animation.CrossFade("kecoa");
				
				Sounds[1].audio.clip = kecoa1;
				Sounds[1].audio.Play();
			}
			else if( hitAnimationSeed == 2 )
			{
				Player.animation.CrossFade("kecoa2");
				
				Sounds[1].audio.clip = kecoa2;
				Sounds[1].audio.Play();
			}
			
			StartCoroutine(Kecoa_Recover());
		}
		
		else
			yield break;
	}
	
	public virtual IEnumerator Kecoa_Recover()
	{
		// Waits the kecoa clip's length whichever of the two clips played.
		yield return new WaitForSeconds(Player.animation["kecoa"].length);
		
		controller.canMove = true;
		
		Pose = 0; //slow
		
		motor.movementSpeed = motor.walkSpeed;
		controller.rotationSpeed = controller.standRotationSpeed;
		hitAnimationSeed += 1;
		motor.BackwardsMain = motor.BackwardsSpeed_stand;
		
		Cam1stPerson = false;
		StartCoroutine(turnAttackOff());
	}
	
	public virtual void HealthEffect()
	{
		// The first-person effect copies the third-person value before it is updated, so it trails
		// by one frame. Grayscale is 1 − Health/100: 100 gives 0, 40 gives 0.6, and below 0 it is
		// 1.
		GrayscaleEffect grayEffect = (GrayscaleEffect) Camera3rdPerson.GetComponent( typeof( GrayscaleEffect ) );
		GrayscaleEffect grayEffect_1stP = (GrayscaleEffect) Camera1stPerson.GetComponent( typeof( GrayscaleEffect ) );
		grayEffect_1stP.effectAmount = grayEffect.effectAmount;
		
		if( Health < 0 )
			grayEffect.effectAmount = 1;
		else
			grayEffect.effectAmount = 1 - Health * 0.01f;
		
		// Regeneration is 1 health per second and pauses while attacked.
		if( !attacked ) 
			Health = Health + ( Time.deltaTime * 1 );
		
		// Above 100, health is clamped, the HealthSound volume is zeroed and both filters are
		// turned off. At exactly 100 or exactly 0 none of the three branches runs.
		if( Health > 100 )
		{
			Health = 100;
			Sounds[0].audio.volume = 0;
			
			AudioReverbFilter myReverbFilter = (AudioReverbFilter) Camera3rdPerson.GetComponent( typeof( AudioReverbFilter ) );
			AudioLowPassFilter myLowPass = (AudioLowPassFilter) Camera3rdPerson.GetComponent( typeof( AudioLowPassFilter ) );
			
			myReverbFilter.enabled = false;
			myLowPass.enabled = false;
		}
		else if( Health < 100 && Health > 0 )
		{
			// Volume grows as health drops, scaled by the master volume; Play starts only if the
			// clip is not playing. Example: Health 50 gives reverbLevel 424, room −1500 and cutoff
			// 8000 Hz.
			Sounds[0].audio.volume = (1-(Health/100)) * soundManager.Master_volume;
			if(!Sounds[0].audio.isPlaying) Sounds[0].audio.Play();
			
			//voice effect
			AudioReverbFilter myReverbFilter = (AudioReverbFilter) Camera3rdPerson.GetComponent( typeof( AudioReverbFilter ) );
			AudioLowPassFilter myLowPass = (AudioLowPassFilter) Camera3rdPerson.GetComponent( typeof( AudioLowPassFilter ) );
			
			myReverbFilter.enabled = true;
			myLowPass.enabled = true;
			
			myReverbFilter.reverbLevel = (774 - Health*7);
			myReverbFilter.room = (-1000 - Health*10);
			myLowPass.cutoffFrequency = (2000 + Health*120);
			
		}
		else if( Health < 0 )
		{
			// Below 0 the filters take fixed values at Health 0's end of the formulas; they are
			// not enabled here and stay as the middle branch left them.
			AudioReverbFilter myReverbFilter = (AudioReverbFilter) Camera3rdPerson.GetComponent( typeof( AudioReverbFilter ) );
			AudioLowPassFilter myLowPass = (AudioLowPassFilter) Camera3rdPerson.GetComponent( typeof( AudioLowPassFilter ) );
			
			myReverbFilter.reverbLevel = 774;
			myReverbFilter.room = -1000;
			myLowPass.cutoffFrequency = 2000;
		}
	}
	
	public virtual void Main () {}
	
}
