/*
 * Runs the level 0 tutorial as a sequence of numbered stages stored in Level.subLevel. Each frame,
 * Update sends control to one stage method, 0 through 15, which sets the player's abilities, the
 * camera, render settings and where the ghosts and NPCs stand. Most stages guard their setup and
 * save with an lv_N flag so that work happens once, while timed coroutines move subLevel on when
 * cutscene clips end. Alongside the stages, SideEvent reads single characters of
 * Level.SideEventStatus as states for optional events and rewrites a character when its event
 * finishes. Awake must find the scene objects by name before Start reads their components, and
 * Update stays idle until Start sets GameStart half a second later.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class Level_0_Tutorial_Manager : MonoBehaviour
{
	/// <summary>
	/// Skybox used by stages 1 to 11; sky2 replaces it from stage 12 onward.
	/// </summary>
	public Material sky1;
	public Material sky2;
	Level_Status Level;
	GameObject levelStatus;
	Vad_CharacterController controller;
	Linda_Script linda;
	Camera3rdPersonScript TPScam;
 
	GameObject Camera3rdPerson;
	GameObject Camera1stPerson;
	GameObject Player;
	GameObject Player_object;
	
	/// <summary>
	/// Stage 5 branch mark. With its default of 1, only the phone-held branch sub5_1 can start on
	/// the first frames of stage 5; sub5_2 can start only once sub5_1 has set this to 2.
	/// </summary>
	public int asuu = 1;
	
	/// <summary>
	/// Interpolation factor for Lightning's fog and light ramp. Lightning adds to it and Update
	/// clamps it to 1.
	/// </summary>
	public float timer = 0f;
	/// <summary>
	/// Running total added to the wall's _SliceAmount by each Dissolve instance.
	/// </summary>
	public float dissolveAmmount = 0;
	
	/// <summary>
	/// When this reaches 3, Update forces stage 15 after that frame's dispatch. Nothing in this
	/// class changes it.
	/// </summary>
	public int candle;
	
	public GameObject prop_dapur;
	public bool save;
	
	public Transform cut01_LindaPosition;
	public Transform cut01_cameraDummy;
	public Transform cut01_RotationOffset;
	public GameObject cut01_GameObjct;
	public GameObject pintuWC;
	
	public Transform cut02_LindaPosition;
	public Transform cut02_cameraDummy;
	public Transform cut02_RotationOffset;
	public GameObject cut02_GameObjct;
	public GameObject HpDiLantai;
	public GameObject HpDiTangan;
	public GameObject PhoneLight;
	public MovieTexture movTexture;
	/// <summary>
	/// Armed by stages 1 and 4 and cleared by stage 2 and HpJatuh. Stage 1 advances only while it
	/// is true, and the phone drops in stage 5 only while it is true.
	/// </summary>
	public bool levelSwitch = false;
	
	public GameObject Linda_Morph;
	public Linda_morph LindaMorph;
	
	public GameObject LampuHpDiLantai;
	public GameObject Ira_screen_Hand;
	public GameObject IRA;
	public Transform IRAwpTarget;
	public Transform WP4;
	public Transform WP7;
	public GameObject Kunti;
	public Kunti_AI KuntiScript;
	/// <summary>
	/// Tracks whether GadgetEquipper has run. Stage setups call GadgetEquipper only while this is
	/// false, and sub5_1 clears it so HpAmbil equips the phone again.
	/// </summary>
	public bool GadgetEquip = false;
	public Transform teleport1;
	public Transform teleport2;
	public Transform teleport3;
	public Transform teleport4;
	public Transform teleport7;
	public Transform teleport8;
	public Transform teleport9;
	public Transform teleportX;


	
	public GameObject Pintu1;
	public Pintu door1;
	public bool asu = false;
	public MoveToTarget IRA_script; 
	public bool ExitKey = false;
	public GameObject ExitDoor;
	public GameObject Kuburan;
	public GameObject PocongBoss;
	
	public Pintu ExitDoorScript;
	public Color dark;
	public Color white;
	
	public GameObject HP_light;
	public GameObject Pocong_light;
	public GameObject Night_Light;
	
	public GameObject TutorialDemoObject;
	public GameObject Transition;
	public GameObject Transition2;
	
	public GameObject rain;
	public GameObject Pocong1;
	public GameObject Pocong2;
	public GameObject lilin1;
	public GameObject lilin2;
	public GameObject tembok;
	public Event_trigger_013 Trigger13Script;
	public GameObject Trigger13;
	
	public Pocong_Golok_AI PocongScript_1;
	public LilinPuzzle lilinScript_1;
	public Pocong_Golok_AI PocongScript_2;
	public LilinPuzzle lilinScript_2;
	
	/// <summary>
	/// kuburanStart, kuburanEnd, petir, darken and PetirSoundPlay are once-guards for the stage 12
	/// lightning chain. None of them is reset in this class.
	/// </summary>
	bool kuburanStart = false;
	bool kuburanEnd = false;
	
	bool petir = false;
	bool lightning = false;
	bool darken = false;
	
	bool PetirSoundPlay = false;
	
	/// <summary>
	/// Each lv_N records that stage N's one-time setup has run. Nothing in this class clears them,
	/// so revisiting a stage in the same session skips its setup.
	/// </summary>
	public bool lv_1;
	public bool lv_2;
	public bool lv_3;
	public bool lv_4;
	public bool lv_5;
	public bool lv_6;
	public bool lv_7;
	public bool lv_8;
	public bool lv_9;
	public bool lv_10;
	public bool lv_11;
	public bool lv_12;
	public bool lv_13;
	public bool lv_14;
	public bool lv_15;
	
	public GhostDetector ghostVignette;
	public HUD HUDscript;
	
	public GameObject kecoa;
	public FlyingAI kecoaScript;
	
	public GameObject kuburanArea2;
	
	/// <summary>
	/// Keeps stage 3's save and voice line to a single run, even though subLevel_03 runs every
	/// frame.
	/// </summary>
	public bool audioCut2;
	
	public Transform LindaRespawn1;
	public Transform LindaRespawn2;

	public bool kuntiFinal;
	
	public bool IraCallSoundPlay;
	public bool Cut3SoundPlay;
	public GameObject PhoneGetar;
	
	public AudioClip Cut01KursiGoyang;
	public AudioClip Cut01Player;
	public AudioClip Cut02;
	public AudioClip Cut03;
	public AudioClip IraCall;
	public AudioClip IraCall_indo;
	public AudioClip PetirSound;
	public AudioSource LindaVoice;
	public AudioSource IraCallSource;
	public AudioSource ThunderSource;
	public AudioSource pocongBigSoundSource;
	public AudioClip pocongBigSound;
	public bool pocongBigFall = false;
	
	public bool GameStart = false;
	/// <summary>
	/// Set when pocong 1's defeat has been saved, or when slot 5 already reads "P" after a load, so
	/// the save happens once. PocongScript_2Save does the same for slot 6.
	/// </summary>
	public bool PocongScript_Save = false;
	public bool PocongScript_2Save = false;
	
	public Transform PocongBossFace;
	public GameObject lindaFPstepSound;
	
	public AudioClip PetirFinalSound;
	public GameObject FinalView;
	public GameObject LindaFPS;
	
	/// <summary>
	/// Latches once the exit door has been seen open in stage 11, so the key indicator stays off
	/// afterwards.
	/// </summary>
	public bool finalKey = false;

	// get references to entities and objects
	public virtual void Awake() {
		// GameObject.Find matches only active objects by exact name. Start and the stage methods
		// use these fields without null checks, so each named object must exist and be active when
		// the scene loads.
		Linda_Morph = GameObject.Find("Linda_body");    
		
		levelStatus = GameObject.Find("@Level_Status");
		Camera3rdPerson = GameObject.Find("_Camera_3rd_person");
		Camera1stPerson = GameObject.Find("_Camera_1st_person");
        Player = GameObject.Find("LINDA_Player");
		Player_object = GameObject.Find("LINDA");
		HpDiTangan = GameObject.Find("SmartPhone");
		PhoneLight = GameObject.Find("Phone_Light");
		LindaFPS = GameObject.Find("LINDA-FPS");
	}
 
	/// <summary>
	/// Runs as a coroutine. It reads the components, starts the level, places the player for the
	/// saved stage and then waits half a second before Update is allowed to run.
	/// </summary>
	public virtual IEnumerator Start()
	{
		KuntiScript = (Kunti_AI)this.Kunti.GetComponent(typeof(Kunti_AI));
		IRA_script = (MoveToTarget)IRA.GetComponent(typeof(MoveToTarget));
		ExitDoorScript = (Pintu)ExitDoor.GetComponent(typeof(Pintu));
		Trigger13Script = (Event_trigger_013)Trigger13.GetComponent(typeof(Event_trigger_013));
		ghostVignette = (GhostDetector)Player.GetComponent(typeof(GhostDetector));
		HUDscript = (HUD)Player.GetComponent(typeof(HUD));
		LindaMorph = (Linda_morph)Linda_Morph.GetComponent(typeof(Linda_morph));
		
		Level = (Level_Status)levelStatus.GetComponent(typeof(Level_Status));
		controller = (Vad_CharacterController)Player.GetComponent(typeof(Vad_CharacterController));
		TPScam = (Camera3rdPersonScript)Camera3rdPerson.GetComponent(typeof(Camera3rdPersonScript));
		linda = (Linda_Script)Player.GetComponent(typeof(Linda_Script));
		
		door1 = (Pintu)Pintu1.GetComponent(typeof(Pintu));
	 		
		// Check is this a load game or from starting level selection 
		Level.StartGame();
		// Respawn placement goes by saved stage: above 11 uses LindaRespawn1, and 10 or 11 uses
		// LindaRespawn2. For example, a save at stage 12 puts the player at LindaRespawn1. Lower
		// stages keep the scene position.
		if(Level.subLevel > 11) Player.transform.position = LindaRespawn1.position;
		if(Level.subLevel == 10 || Level.subLevel == 11) Player.transform.position = LindaRespawn2.position;
		
		// This runs after the respawn checks, so an explicitly saved position and yaw override
		// both respawn points.
		if(Level.loadLindaPos)
		{
			Player.transform.position = new Vector3(Level.Linda_pos_x,Level.Linda_pos_y,Level.Linda_pos_z);
			// EulerAngles takes radians, as Linda_rot_y is saved.
			Player.transform.rotation = Quaternion.EulerAngles(0,Level.Linda_rot_y,0);
		}
		
		// Sets the HUD overlay alpha to full so the later BlackOff fades in from fully covered.
		HUDscript.alphaAmount =1;
		GameStart = false;
		// GameStart stays false during this wait, so Update runs no stage or side event until the
		// references and the player position are set.
		yield return new WaitForSeconds(0.5f);
		GameStart = true;
		
		// The else belongs to the inner if. Stage 1 holds black for 3 s and then fades slowly at
		// 0.05 through FadeScreen01. Every other stage fades at once at 0.4.
		if(GameStart == true)
		if(Level.subLevel == 1)
		{
			StartCoroutine(FadeScreen01());
		}
		else
		{
			HUDscript.BlackOff();
			HUDscript.fadeSpeed = 0.4f;
		}

	}
	
	/// <summary>
	/// Does nothing while the game is paused (timeScale 0) or before Start finishes. Otherwise each
	/// frame it clamps timer, runs side events, saves on the K key and runs the current stage.
	/// </summary>
	public virtual void Update()
	{	
		if(GameStart == true && Time.timeScale != 0){
			if(timer >= 1) timer = 1;
			
			// Runs before the stage method every frame. It reads SideEventStatus at indexes 0 to
			// 7, so that string must be at least 8 characters long, or Substring throws
			// ArgumentOutOfRangeException.
			SideEvent();

			if(Input.GetKeyDown("k")) DreadOutMenu.SaveGame(Level);
			if (Level.Level == 0){	
				// Stages 1, 12 and 15 are coroutines started again on every frame the stage lasts,
				// so many instances wait at once. Their lv flags keep the one-time work single,
				// but steps outside those guards repeat each frame.
				if (Level.subLevel == 0) subLevel_00();
				else if (Level.subLevel == 1) {StartCoroutine(subLevel_01());
				}
				
				else if (Level.subLevel == 2) subLevel_02();
				else if (Level.subLevel == 3) {subLevel_03();
				// A new subLevel_03to04 is started each frame of stage 3. Each waits the full
				// cutscene02 length, so the first one moves to stage 4 and later ones find the
				// stage already changed.
				StartCoroutine(subLevel_03to04());
				}
				else if (Level.subLevel == 4) subLevel_04();
				else if (Level.subLevel == 5) subLevel_05();
				else if (Level.subLevel == 6) subLevel_06();
				else if (Level.subLevel == 7) subLevel_07();
				else if (Level.subLevel == 8) subLevel_08();
				else if (Level.subLevel == 9) subLevel_09();
				else if (Level.subLevel == 10) subLevel_10();
				else if (Level.subLevel == 11) subLevel_11();
				else if (Level.subLevel == 12) StartCoroutine(subLevel_12());
				else if (Level.subLevel == 13) subLevel_13();
				else if (Level.subLevel == 14) subLevel_14();
				else if (Level.subLevel == 15) StartCoroutine(subLevel_15());
				
				// Checked after the dispatch, so it overrides any stage change made during the
				// same frame.
				if (candle == 3) Level.subLevel = 15;
			}
		}
	}

	/// <summary>
	/// Unlocks every gadget and ability at the normal FOV, and repeats this each frame. Nothing
	/// here advances subLevel.
	/// </summary>
	public virtual void subLevel_00(){
		PocongOff();
		Camera3rdPerson.camera.fieldOfView = Level.mainCameraFOV;
		Level.PunyaHape = true;
		Level.PunyaSLR = true;
		Level.PunyaHandycam = true;
		Level.PakeTas = true;
		Level.BisaJongkok = true;
		TPScam.canView = true;
		RenderSettings.fog = false;
	}
	
	/// <summary>
	/// Cutscene 1. It locks movement and view, puts the player and camera on the cut01 dummies and
	/// narrows the FOV to 30. After cut01_GameObjct's default clip ends, it widens the FOV back
	/// over 2 s and moves to stage 2.
	/// </summary>
	public virtual IEnumerator subLevel_01()
	{
		Level_Status.GameStatus = Level_Status.STATUS_CUTSCENE;
		Player_object.animation.Play("cutscene01");
		LindaMorph.cut1_Morph();
		// Only the voice lines and the save are limited to the first frame. Every other step below
		// repeats each frame while the stage is still 1.
		if(!lv_1){
		if (Player_object.animation.IsPlaying("cutscene01")){
		LindaVoice.PlayOneShot(Cut01KursiGoyang);
		LindaVoice.PlayOneShot(Cut01Player);
		}
		DreadOutMenu.SaveGame(Level);
		lv_1 = true;}
		kuburanArea2.SetActive(false);
		ghostVignette.detectorActive = false;
		PocongOff();
		KuntiScript.ghostStatus = 1;
		Camera3rdPerson.camera.fieldOfView = 30;
		levelSwitch=true;
		Level.PunyaHape = false;
		Level.PunyaSLR = false;
		Level.PunyaHandycam = false;
		Level.PakeTas = true;
		Level.BisaJongkok = false;
		controller.canMove = false;
		TPScam.canView = false;
		linda.Cam1stPerson = false;
		KuntiScript.CanMove = false;
		Player.transform.position = cut01_LindaPosition.position;
		Player.transform.rotation = cut01_LindaPosition.rotation;
		// The chained assignment moves the camera and stores the same pose in TPScam's saved
		// fields in one step.
		TPScam.csSavedPosition = Camera3rdPerson.transform.position = cut01_cameraDummy.position;
		TPScam.csSavedRotation = Camera3rdPerson.transform.rotation = cut01_RotationOffset.rotation;
		TPScam.csCrossFade = true;
		cut01_GameObjct.animation.Play();
		RenderSettings.fog = false;
		RenderSettings.skybox = sky1;
		
		yield return new WaitForSeconds(cut01_GameObjct.animation.clip.length);
		// subLevel_02 clears levelSwitch on its first frame, so instances of this coroutine that
		// finish after that frame leave the stage and FOV alone.
		if(levelSwitch == true)
		{
		StartCoroutine(FOVswitch(Camera3rdPerson.camera, 30, Level.mainCameraFOV, 2 ));
		Level.subLevel = 2;
		}
	}
	
	/// <summary>
	/// Keeps the screen fully covered for 3 s, then starts the HUD's BlackOff routine by name with
	/// a slow fade speed.
	/// </summary>
	public virtual IEnumerator FadeScreen01()
	{
		HUDscript.alphaAmount =1;
		yield return new WaitForSeconds(3);
		HUDscript.StartCoroutine("BlackOff");
		HUDscript.fadeSpeed = 0.05f;
	}
	
	/// <summary>
	/// Sets the fade speed, waits one frame, then starts BlackOff.
	/// </summary>
	public virtual IEnumerator BlackFadeOff()
	{
		HUDscript.fadeSpeed = 0.2f;
		yield return null;
		HUDscript.StartCoroutine("BlackOff");
	}
	
	/// <summary>
	/// First stage of free movement. Gadgets are off, walking and the view are back, and door1 is
	/// locked until stage 4 unlocks it. Nothing here advances subLevel.
	/// </summary>
	public virtual void subLevel_02(){
		if(!lv_2){
		DreadOutMenu.SaveGame(Level);
		Level_Status.GameStatus = Level_Status.STATUS_INGAME;
		DreadOutMenu.SaveGame(Level);
		kuburanArea2.SetActive(false);
		ghostVignette.detectorActive = false;
		PocongOff();
		
		KuntiScript.ghostStatus = 1;

		Level.PunyaHape = false;
		Level.PunyaSLR = false;
		Level.PunyaHandycam = false;
		Level.PakeTas = true;
		Level.BisaJongkok = false;
		controller.canMove = true;
		TPScam.canView = true;
		linda.Cam1stPerson = false;
		door1.locked = true;
		LindaMorph.takutMorph();
		RenderSettings.fog = false;
		RenderSettings.skybox = sky1;
		// Clearing levelSwitch stops any subLevel_01 instances still waiting from advancing the
		// stage again.
		levelSwitch = false;
		
		print ("2222");
		lv_2 = true;}

	}
	
	/// <summary>
	/// Cutscene 2. It runs every frame while the stage is 3: it places the player and camera on the
	/// cut02 dummies and starts sublevel_03b and IRA_play again each frame. Stage 4 is reached
	/// through subLevel_03to04.
	/// </summary>
	public virtual void subLevel_03(){
		Level_Status.GameStatus = Level_Status.STATUS_CUTSCENE;
		if(!audioCut2){
		DreadOutMenu.SaveGame(Level);
		LindaVoice.PlayOneShot(Cut02);
		audioCut2=true;
		}
		
		ghostVignette.detectorActive = false;
		Level.PakeTas = true;
		
		PocongOff();

		Player.transform.position = cut02_LindaPosition.position;
		Player.transform.rotation = cut02_LindaPosition.rotation;
		
		kuburanArea2.SetActive(false);

		TPScam.csSavedPosition = Camera3rdPerson.transform.position = cut02_cameraDummy.position;
		TPScam.csSavedRotation = Camera3rdPerson.transform.rotation = cut02_RotationOffset.rotation;
		TPScam.csCrossFade = true;
		Kunti.animation.CrossFade("attack_2");
		RenderSettings.fog = false;
		RenderSettings.skybox = sky1;
		// Fixed orbit angles for the cutscene camera, set again each frame.
		TPScam.angleH = -25;
		TPScam.angleV = -24;
		
		LampuHpDiLantai.SetActive(false);
		// A new copy of each of these coroutines starts every frame. The lv_3 and IraCallSoundPlay
		// guards limit the phone handover and the call, but every copy still runs its waits.
		StartCoroutine(sublevel_03b());
		LindaMorph.cut2_Morph();
		StartCoroutine(IRA_play());

		controller.canMove = false;
		TPScam.canView = false;
		Player_object.animation.Play("cutscene02");
		cut02_GameObjct.animation.Play();
	}
	
	public virtual void jawabTest(string jawab)
	{
		// Matches only the exact, case-sensitive string "yes"; any other value does nothing.
		if(jawab == "yes") print ("ASEEEEEEK");
	}
	
	/// <summary>
	/// Puts the phone in the player's hand 2.5 s into the cutscene, then plays the call at 11% of
	/// the cutscene02 length. With a 20 s clip the call comes about 4.7 s in.
	/// </summary>
	public virtual IEnumerator sublevel_03b()
	{
		LampuHpDiLantai.SetActive(false);
		yield return new WaitForSeconds(2.5f);
		// lv_3 is set only after the second wait, so every instance that reaches this point before
		// then repeats the handover. These assignments give the same result each time, and
		// IraCallSound has its own guard.
		if(!lv_3){
		linda.gadgetEquipState = 1;
		print ("3333");
		Level.PunyaHape = true;
		HpDiLantai.SetActive(false);
		HpDiTangan.SetActive(true);
		
		yield return new WaitForSeconds(Player_object.animation["cutscene02"].length * 0.11f);
		IraCallSound();
		lv_3 = true;}
	}
	
	/// <summary>
	/// Plays the incoming call once, in English when the language is English and with IraCall_indo
	/// otherwise. It also shows subtitles and hides PhoneGetar.
	/// </summary>
	public virtual void IraCallSound()
	{
		if(!IraCallSoundPlay){
		DreadOutMenu.StartSubtitles(1, null, "---");
		PhoneGetar.SetActive(false);
		if(DreadOut.language == DreadOut.LANG_ENGLISH) IraCallSource.PlayOneShot(IraCall);
		else IraCallSource.PlayOneShot(IraCall_indo);
		IraCallSoundPlay = true;
		}
	}
	
	/// <summary>
	/// Moves to stage 4 only if the stage is still 3 once the cutscene02 clip has run its full
	/// length.
	/// </summary>
	public virtual IEnumerator subLevel_03to04()
	{
		yield return new WaitForSeconds(Player_object.animation["cutscene02"].length);
		if(Level.subLevel == 3) Level.subLevel = 4;
	}
	
	/// <summary>
	/// Shows the movie on the hand-held screen, hides the screen 1 s before the movie ends, then
	/// starts Light_on. For example, an 8 s movie is hidden at 7 s.
	/// </summary>
	public virtual IEnumerator IRA_play()
	{
		Ira_screen_Hand.renderer.material.mainTexture = movTexture;
		// This is checked before Play. On the first call the movie is not yet playing, but the
		// copies started on later frames find it playing and turn the phone light off.
		if(movTexture.isPlaying) PhoneLight.SetActive(false); 
		PhoneGetar.transform.position = HpDiTangan.transform.position;
		movTexture.Play();
		yield return new WaitForSeconds(movTexture.duration-1);
		Ira_screen_Hand.SetActive(false);
		StartCoroutine(Light_on());
	}
	
	/// <summary>
	/// Checks the stage before its 5.6 s wait, so it can still turn the phone light on and move
	/// Kunti to teleport4 after the stage has changed.
	/// </summary>
	public virtual IEnumerator Light_on()
	{
		if(Level.subLevel == 3)
		{	
		yield return new WaitForSeconds(5.6f);
		PhoneLight.SetActive(true);
		this.Kunti.transform.position = teleport4.position;
		this.Kunti.transform.rotation = teleport4.rotation;
		}
	}
	
	/// <summary>
	/// Free play with the phone. Kunti is parked at teleport4 with ghostStatus 0, and door1 is
	/// unlocked. Setting levelSwitch arms the phone drop in stage 5. Nothing here advances
	/// subLevel.
	/// </summary>
	public virtual void subLevel_04(){
		if(!lv_4)
		{	
		DreadOutMenu.SaveGame(Level);
		Level_Status.GameStatus = Level_Status.STATUS_INGAME;
		LindaMorph.takutMorph();
		ghostVignette.detectorActive = false;
		Ira_screen_Hand.SetActive(false);
		PocongOff();
		KuntiScript.ghostStatus = 0;
		KuntiScript.CanMove = false;
		this.Kunti.transform.position = teleport4.position;
		this.Kunti.transform.rotation = teleport4.rotation;
		levelSwitch = true;
		door1.locked = false;
		kuburanArea2.SetActive(false);
		Level.PunyaHape = true;
		Level.PunyaSLR = false;
		Level.PunyaHandycam = false;
		Level.PakeTas = true;
		Level.BisaJongkok = false;
		controller.canMove = true;
		TPScam.canView = true;
		linda.Cam1stPerson = false;
		PhoneGetar.SetActive(false);
		RenderSettings.fog = false;
		linda.HeadLookStart();
		
		RenderSettings.skybox = sky1;
		HpDiLantai.SetActive(false);
		if(!GadgetEquip) GadgetEquipper();
		
		print ("4444");
		lv_4 = true;}
	}
	
	public virtual void subLevel_05(){
		// Runs every frame of stage 5 and turns on the ghost detector.
		ghostVignette.detectorActive = true;
		kuburanArea2.SetActive(false);
		PhoneGetar.SetActive(false);
		// Stage 5 branches on whether the phone is held. asuu records the branch last started (2
		// after sub5_1, 1 after sub5_2), and a branch starts only while asuu is not its own mark,
		// so each is started once per switch. Both wait a clip length, and a switch in between
		// starts the other.
		if(linda.gadgetEquipState == 1)
		{
			if (asuu != 2)
		StartCoroutine(sub5_1());
		}
		
		else if(linda.gadgetEquipState == 0)
		{
			if(asuu != 1) 
		StartCoroutine(sub5_2());
		}
		
		
	}
	
	/// <summary>
	/// Phone-held branch of stage 5. It plays Cut03 once and drops the phone after 0.5 s. The phone
	/// is picked up again at 90% of the dizzy clip, and the branch moves to stage 6 when the clip
	/// ends. With a 4 s clip: drop at 0.5 s, pickup at 3.6 s, stage 6 at 4 s.
	/// </summary>
	public virtual IEnumerator sub5_1()
	{

		PocongOff();
		asuu = 2;
		Level.PakeTas = true;
				
		
		
		if(!Cut3SoundPlay){
		LindaVoice.PlayOneShot(Cut03);
		Cut3SoundPlay = true;
		}
		
		// Cleared here so that HpAmbil's guarded GadgetEquipper call actually equips the phone
		// again.
		GadgetEquip = false;
		
		//Cut 3 mulai pas Hp jatuh
		StartCoroutine(HpJatuh());
		//Cut 3 berakhir HP ke ambil
		StartCoroutine(HpAmbil());
		
		linda.Cam1stPerson = false;
		// Pose 9 is held for the dizzy animation and reset to 0 when it ends.
		linda.Pose = 9;
		controller.canMove = false;
		TPScam.canView = true;
		Player_object.animation.CrossFade("cutscene_dizzy");

		yield return new WaitForSeconds(Player_object.animation["cutscene_dizzy"].length);
		Level.subLevel = 6;
		linda.Pose = 0;
		KuntiScript.ghostStatus = 0;
		RenderSettings.fog = false;
		RenderSettings.skybox = sky1;
		HpDiLantai.SetActive(false);
	}
	
	/// <summary>
	/// No-phone branch of stage 5. It plays the dizzy clip without the phone, blends into idle_tas
	/// over 1 s and moves to stage 6.
	/// </summary>
	public virtual IEnumerator sub5_2()
	{
		PocongOff();
		asuu = 1;
		Level.PakeTas = true;
		
		controller.canMove = false;
		TPScam.canView = true;
		Player_object.animation.CrossFade("cutscene_dizzy_noHP");
		yield return new WaitForSeconds(Player_object.animation["cutscene_dizzy_noHP"].length);
		Player_object.animation.CrossFade("idle_tas",1);
		Level.subLevel = 6;
		KuntiScript.ghostStatus = 0;
		RenderSettings.fog = false;
		RenderSettings.skybox = sky1;
		HpDiLantai.SetActive(false);
	}
	
	/// <summary>
	/// Acts only while levelSwitch is armed, so the phone is dropped at most once. Setting
	/// gadgetEquipState to 0 also lets subLevel_05 start sub5_2 on a later frame, because asuu is
	/// then 2.
	/// </summary>
	public virtual IEnumerator HpJatuh()
	{
		if(levelSwitch == true)
		{
		 yield return new WaitForSeconds(0.5f);
		 linda.gadgetEquipState = 0;
		 levelSwitch = false;
		}
		
	}
		
	
	/// <summary>
	/// Waits 90% of the dizzy clip, then equips the phone unless it is already equipped.
	/// </summary>
	public virtual IEnumerator HpAmbil()
	{
		yield return new WaitForSeconds(Player_object.animation["cutscene_dizzy"].length * 0.9f);
		if(!GadgetEquip) GadgetEquipper();
			
	}
	
	/// <summary>
	/// The first frame sets up stage 6: Kunti is parked at teleport4, IRA is placed at teleport1
	/// with its waypoint target at WP4, and the phone is equipped. On later frames it waits for
	/// Level.LIMBO.
	/// </summary>
	public virtual void subLevel_06(){
		if(!lv_6){
		Level_Status.GameStatus = Level_Status.STATUS_INGAME;
		DreadOutMenu.SaveGame(Level);
		LindaMorph.takutMorph();
		PhoneGetar.SetActive(false);
		Ira_screen_Hand.SetActive(false);
		ghostVignette.detectorActive = true;
		PocongOff();
		RenderSettings.fog = false;
		RenderSettings.skybox = sky1;
		KuntiScript.CanMove = false;
		this.Kunti.transform.position = teleport4.position;
		this.Kunti.transform.rotation = teleport4.rotation;
		IRA.transform.position = teleport1.position;
		IRA.transform.rotation = teleport1.rotation;
		IRAwpTarget.position = WP4.position;
		IRAwpTarget.position = WP4.position;
		KuntiScript.ghostStatus = 0;
		
			Level.PunyaHape = true;
			Level.PunyaSLR = false;
			Level.PunyaHandycam = false;
			Level.PakeTas = true;
			Level.BisaJongkok = false;
			controller.canMove = true;
			if(!GadgetEquip) GadgetEquipper();
			kuburanArea2.SetActive(false);
			TPScam.canView = true;
			HpDiLantai.SetActive(false);
			linda.HeadLookStart();
		
		print (Level.SideEventStatus);
		lv_6 = true;
		}
		else {
		// When LIMBO becomes true this moves to stage 7 and replaces slot 0 of SideEventStatus
		// with "K"; for example "0T-K..." becomes "KT-K...". SideEvent then seats Kunti at
		// teleport7 during stage 7.
		if(Level.LIMBO == true)
		{
		    Level.subLevel = 7;
			Level.SideEventStatus = Level.SideEventStatus.Remove(0,1);
			Level.SideEventStatus = Level.SideEventStatus.Insert(0, "K");
		}
		}	
	}
	
	public virtual void subLevel_07(){
		if(!lv_7){
			
		Level_Status.GameStatus = Level_Status.STATUS_INGAME;
		DreadOutMenu.SaveGame(Level);
		LindaMorph.takutMorph();
		PhoneGetar.SetActive(false);
		kuburanArea2.SetActive(false);
		Ira_screen_Hand.SetActive(false);
		if(!GadgetEquip) GadgetEquipper();
		ghostVignette.detectorActive = true;
		PocongOff();
		IRA.transform.position = teleport1.position;
		IRA.transform.rotation = teleport1.rotation;
		IRAwpTarget.position = WP4.position;
		IRAwpTarget.position = WP4.position;
		
		// Slot 0 is "0" or "-" when the Kunti side event is not active, so Kunti is hidden. With
		// "K", SideEvent keeps Kunti shown.
		if(Level.SideEventStatus.Substring(0,1) == "0") this.Kunti.SetActive(false);
		if(Level.SideEventStatus.Substring(0,1) == "-") this.Kunti.SetActive(false);
			
			Level.PunyaSLR = false;
			Level.PunyaHandycam = false;
			Level.PakeTas = true;
			Level.BisaJongkok = false;
			controller.canMove = true;
			TPScam.canView = true;
			RenderSettings.skybox = sky1;
			RenderSettings.fog = false;
			HpDiLantai.SetActive(false);
		
		print ("7777");
		lv_7 = true;
		}
		
	}
	
	/// <summary>
	/// Setup for stage 8. Slot 0 is set to "-" so SideEvent keeps Kunti hidden from now on, and IRA
	/// is placed at teleport2.
	/// </summary>
	public virtual void subLevel_08(){
		if(!lv_8)
		{
		
		Level_Status.GameStatus = Level_Status.STATUS_INGAME;
		DreadOutMenu.SaveGame(Level);
		LindaMorph.takutMorph();
		PhoneGetar.SetActive(false);
		kuburanArea2.SetActive(false);
		ghostVignette.detectorActive = true;
		PocongOff();
		
		IRA.transform.position = teleport2.position;
		IRA.transform.rotation = teleport2.rotation;
		IRAwpTarget.position = WP4.position;
		IRAwpTarget.position = WP4.position;
		
		// Remove then Insert at the same index replaces one character and keeps the string length.
		// The other slot edits in this class work the same way.
		Level.SideEventStatus = Level.SideEventStatus.Remove(0,1);
		Level.SideEventStatus = Level.SideEventStatus.Insert(0, "-");
		
		this.Kunti.SetActive(false);
		Ira_screen_Hand.SetActive(false);
		if(!GadgetEquip) GadgetEquipper();
		
			Level.PunyaSLR = false;
			Level.PunyaHandycam = false;
			Level.PakeTas = true;
			Level.BisaJongkok = false;
			controller.canMove = true;
			TPScam.canView = true;
			RenderSettings.skybox = sky1;
			RenderSettings.fog = false;
			HpDiLantai.SetActive(false);
		
		
		print ("8888");
		lv_8 = true;}
		
	}
	
	/// <summary>
	/// Setup for stage 9. IRA moves to teleport3 with its waypoint target at WP7 and head-look
	/// turned off. Unlike the nearby stages, it leaves controller.canMove as it was.
	/// </summary>
	public virtual void subLevel_09(){
		if(!lv_9)
		{
		DreadOutMenu.SaveGame(Level);;
		Level_Status.GameStatus = Level_Status.STATUS_INGAME;
		Ira_screen_Hand.SetActive(false);
		LindaMorph.takutMorph();
		PhoneGetar.SetActive(false);
		kuburanArea2.SetActive(false);
		ghostVignette.detectorActive = true;
		PocongOff();
		
		IRA_script.headlook = false;
		IRA.transform.position = teleport3.position;
		IRA.transform.rotation = teleport3.rotation;
		IRAwpTarget.position = WP7.position;
		IRAwpTarget.position = WP7.position;
		this.Kunti.SetActive(false);
		if(!GadgetEquip) GadgetEquipper();
			Level.PunyaSLR = false;
			Level.PunyaHandycam = false;
			Level.PakeTas = true;
			Level.BisaJongkok = false;
			TPScam.canView = true;
			RenderSettings.skybox = sky1;
			RenderSettings.fog = false;
			HpDiLantai.SetActive(false);
		
		print ("9999");
		lv_9 = true;}
		else {
		// Reads the same Level.LIMBO flag as stage 6, so if the flag is still set this advances to
		// stage 10 on the second frame.
		if (Level.LIMBO == true) Level.subLevel = 10;
		}
		
	}
	
	/// <summary>
	/// Every frame, an open door1 turns slot 7 to "A", which makes SideEvent start KuntiFinal. On
	/// the first frame IRA is stopped at teleport8 with IraStatus 2.
	/// </summary>
	public virtual void subLevel_10(){
		// The door check runs before the first-frame setup. If door1 is already open, slot 7
		// becomes "A" first and so is no longer "0" for the check below.
		if(door1.buka == true)
		{
			Level.SideEventStatus = Level.SideEventStatus.Remove(7,1);
			Level.SideEventStatus = Level.SideEventStatus.Insert(7, "A");
		}
		if(!lv_10){
		DreadOutMenu.SaveGame(Level);
		Level_Status.GameStatus = Level_Status.STATUS_INGAME;
		Ira_screen_Hand.SetActive(false);
		LindaMorph.takutMorph();
		PhoneGetar.SetActive(false);
		kuburanArea2.SetActive(false);
		ghostVignette.detectorActive = true;
		PocongOff();
		IRA_script.CanMove = false;
		IRA_script.IraStatus = 2;
		IRA_script.headlook = false;
		IRA.transform.position = teleport8.position;
		IRA.transform.rotation = teleport8.rotation;
		if(!GadgetEquip) GadgetEquipper();
		// "0" becomes "K": SideEvent then keeps Kunti visible at teleport9 but unable to move,
		// until door1 opens.
		if(Level.SideEventStatus.Substring(7,1) == "0")
		{
			Level.SideEventStatus = Level.SideEventStatus.Remove(7,1);
			Level.SideEventStatus = Level.SideEventStatus.Insert(7, "K");
		}	
			Level.PunyaSLR = false;
			Level.PunyaHandycam = false;
			Level.PakeTas = true;
			Level.BisaJongkok = false;
			controller.canMove = true;
			TPScam.canView = true;
			RenderSettings.fog = false;
			RenderSettings.skybox = sky1;
			RenderSettings.fog = false;
			HpDiLantai.SetActive(false);
			
			print ("10");
		lv_10 = true;}
		
	}
	
	/// <summary>
	/// Final stage before the graveyard. It shows the key indicator and repeats stage 10's door1
	/// and slot 7 logic. On the first frame it unlocks the exit door and turns on Kuburan.
	/// </summary>
	public virtual void subLevel_11(){
		// The indicator stays on until the exit door is first seen open. finalKey then latches, so
		// the indicator stays off even if the door closes again.
		if(ExitDoorScript.buka == true)
		{
			Level.TurnOffIndicatorKey();
			finalKey = true;
		}
		else if(finalKey == false)
		{
			Level.TurnOnIndicatorKey();
		}
		else
		{
		Level.TurnOffIndicatorKey();
		}
		
		if(door1.buka == true)
		{
			Level.SideEventStatus = Level.SideEventStatus.Remove(7,1);
			Level.SideEventStatus = Level.SideEventStatus.Insert(7, "A");
		}
		if(!lv_11){
		DreadOutMenu.SaveGame(Level);
		Level_Status.GameStatus = Level_Status.STATUS_INGAME;
		
		if(Level.SideEventStatus.Substring(7,1) == "0")
		{
			Level.SideEventStatus = Level.SideEventStatus.Remove(7,1);
			Level.SideEventStatus = Level.SideEventStatus.Insert(7, "K");
		}
		IRA_script.IraStatus = 2;
		LindaMorph.takutMorph();
		PhoneGetar.SetActive(false);
		kuburanArea2.SetActive(false);
		ghostVignette.detectorActive = true;
		PocongOff();
		IRA_script.headlook = false;
		if(!GadgetEquip) GadgetEquipper();
		Ira_screen_Hand.SetActive(false);
		IRA_script.CanMove = false;
		IRA.transform.position = teleport8.position;
		IRA.transform.rotation = teleport8.rotation;	
			
			Level.PunyaSLR = false;
			Level.PunyaHandycam = false;
			Level.PakeTas = true;
			Level.BisaJongkok = false;
			controller.canMove = true;
			TPScam.canView = true;
		ExitKey = true;
		ExitDoorScript.locked = false;
		Kuburan.SetActive(true);
		print ("11");
		Pocong_light.SetActive(false);
		RenderSettings.fog = false;
		RenderSettings.skybox = sky1;
			RenderSettings.fog = false;
			HpDiLantai.SetActive(false);
		
		lv_11 = true;}
	}
	
	/// <summary>
	/// Started every frame of stage 12. The thunder sound and the save happen once, but the setup
	/// under lv_12 repeats until KuburanEnd sets lv_12 about 3.7 s after the chain begins.
	/// </summary>
	public virtual IEnumerator subLevel_12(){
		PocongBoss.animation.CrossFade("idle");
		if(PetirSoundPlay == false)
		{
			DreadOutMenu.SaveGame(Level);
			Level_Status.GameStatus = Level_Status.STATUS_INGAME;
			ThunderSource.PlayOneShot(PetirSound);
			PetirSoundPlay = true;
		}
		
		if(!lv_12){
		if(!GadgetEquip) GadgetEquipper();
		Ira_screen_Hand.SetActive(false);
		PhoneGetar.SetActive(false);
		LindaMorph.takutMorph();
		PocongOff();
		ghostVignette.detectorActive = true;
		Transition2.SetActive(false);
		HpDiLantai.SetActive(false);
		RenderSettings.skybox = sky2;
		IRA.SetActive(false);
		Kunti.SetActive(false);
		Level.PunyaSLR = false;
		Level.PunyaHandycam = false;
			Level.PakeTas = true;
			Level.BisaJongkok = false;
		controller.canMove = true;
		TPScam.canView = true;
		Kuburan.SetActive(true);
		kuburanArea2.SetActive(true);
		print ("12");
		// Petir starts KuburanStart after 0.1 s, and KuburanStart starts KuburanEnd after another
		// 0.1 s. KuburanEnd turns on the lights and rain and sets lv_12 after 3.5 s.
		StartCoroutine(Petir());
		StartCoroutine(Darken());
		yield return new WaitForSeconds(0.1f);
		// Each waiting instance makes one Lightning call, so the fog and light ramp advances once
		// per frame while the setup repeats.
		Lightning();}
	
	}
	
	/// <summary>
	/// Setup for stage 13: white ambient light and fog, the sky2 skybox, Transition on and
	/// Transition2 off. Nothing here advances subLevel.
	/// </summary>
	public virtual void subLevel_13(){
		PocongBoss.animation.CrossFade("idle");
		if(!lv_13){
		Ira_screen_Hand.SetActive(false);
		DreadOutMenu.SaveGame(Level);
		Level_Status.GameStatus = Level_Status.STATUS_INGAME;
		if(!GadgetEquip) GadgetEquipper();
		TutorialDemoObject.SetActive(false);
		PhoneGetar.SetActive(false);
		LindaMorph.takutMorph();
		PocongOff();
		ghostVignette.detectorActive = true;
		Transition.SetActive(true);
		Transition2.SetActive(false);
		HpDiLantai.SetActive(false);
		RenderSettings.ambientLight = white;
		RenderSettings.fogColor = white;
		RenderSettings.fog = true;
		RenderSettings.skybox = sky2;
		IRA.SetActive(false);
		Kunti.SetActive(false);
		Level.PunyaSLR = false;
		Level.PunyaHandycam = false;
			Level.PakeTas = true;
			Level.BisaJongkok = false;
		controller.canMove = true;
		TPScam.canView = true;
		Kuburan.SetActive(true);
		print ("13");
		lv_13 = true;}
		
	}
	
	/// <summary>
	/// The first frame sets up the night graveyard with rain and lights and raises both pocong. On
	/// later frames it records each defeated pocong in slots 5 and 6 and saves once per pocong.
	/// </summary>
	public virtual void subLevel_14(){
		PocongBoss.animation.CrossFade("idle");
		if(!lv_14){
		Ira_screen_Hand.SetActive(false);
		DreadOutMenu.SaveGame(Level);
		Level_Status.GameStatus = Level_Status.STATUS_INGAME;
		if(!GadgetEquip) GadgetEquipper();
		LindaMorph.takutMorph();
		PhoneGetar.SetActive(false);
		ghostVignette.detectorActive = true;
		TutorialDemoObject.SetActive(false);
		
		

		RenderSettings.ambientLight = white;
		RenderSettings.fogColor = white;
		RenderSettings.fog = true;
		RenderSettings.skybox = sky2;
		HP_light.SetActive(true);
		Pocong_light.SetActive(true);
		rain.SetActive(true);
		Night_Light.light.intensity = 1f;
		Night_Light.SetActive(true);
		Transition.SetActive(true);
		HpDiLantai.SetActive(false);
		IRA.SetActive(false);
		Kunti.SetActive(false);
		Level.PunyaSLR = false;
		Level.PunyaHandycam = false;
			Level.PakeTas = true;
			Level.BisaJongkok = false;
		controller.canMove = true;
		TPScam.canView = true;
		Kuburan.SetActive(true);
		StartCoroutine(PocongRise());
		print ("14");
		lv_14 = true;}
		else
		{
			if(PocongScript_1.defeated == true)
			{
				// "P" in slot 5 makes SideEvent light lilin 1 and hide Pocong1 on every frame,
				// including after a load. Slot 6 does the same for the second pocong.
				Level.SideEventStatus = Level.SideEventStatus.Remove(5,1);
				Level.SideEventStatus = Level.SideEventStatus.Insert(5, "P");
				
				if(!PocongScript_Save){
				DreadOutMenu.SaveGame(Level);
				PocongScript_Save = true;}
			}
			
			if(PocongScript_2.defeated == true)
			{
				Level.SideEventStatus = Level.SideEventStatus.Remove(6,1);
				Level.SideEventStatus = Level.SideEventStatus.Insert(6, "P");
				
				if(!PocongScript_2Save){
				DreadOutMenu.SaveGame(Level);
				PocongScript_2Save = true;}
			}
			
			
			// Transition2 turns off only when both pocong are dead and the aim target of trigger
			// 13 has not been entered.
			if(Trigger13Script.AimTargetEnter == false && PocongScript_1.death == true && PocongScript_2.death == true) Transition2.SetActive(false);
		}
		
		
		
	}
	
	/// <summary>
	/// Started every frame of stage 15. Each frame it turns the boss toward the first-person camera
	/// and points the camera at the boss's face. After the fall clip ends it loads the FMV-Demo
	/// scene.
	/// </summary>
	public virtual IEnumerator subLevel_15(){
		PhoneGetar.SetActive(false);
		// The target keeps the boss's own height, so the boss turns only around its vertical axis.
		Vector3 targetPoint = new Vector3(Camera1stPerson.transform.position.x, PocongBoss.transform.position.y, Camera1stPerson.transform.position.z);
		Quaternion targetRotation = Quaternion.LookRotation(targetPoint - PocongBoss.transform.position);
		// Slerp by 3×deltaTime closes part of the remaining angle each frame, about 5% at 60 fps,
		// so the boss eases toward the camera.
		PocongBoss.transform.rotation = Quaternion.Slerp(PocongBoss.transform.rotation, targetRotation, Time.deltaTime * 3);
		
		PocongBoss.animation.CrossFade("fall");
		Camera1stPerson.transform.LookAt(PocongBossFace);
		
		// lv_15 is set only after the fall clip ends, so every instance started before then runs
		// this setup and waits. pocongBigFall and PetirFinal's isPlaying check keep the sounds
		// from stacking.
		if(!lv_15){
		if(!pocongBigFall)
		{
			pocongBigSoundSource.audio.PlayOneShot(pocongBigSound);
			pocongBigFall = true;
		}
		ghostVignette.detectorActive = true;
		
		HpDiLantai.SetActive(false);
		RenderSettings.skybox = sky2;
		IRA.SetActive(false);
		Kunti.SetActive(false);
		Level.PunyaSLR = false;
		Level.PunyaHandycam = false;
			Level.PakeTas = true;
			Level.BisaJongkok = false;
		controller.canMove = false;
		TPScam.canView = true;
		Kuburan.SetActive(true);
		LindaFPS.animation.CrossFade("FPS_HP_off");
		lindaFPstepSound.SetActive(false);
		PetirFinal();
		
		yield return new WaitForSeconds(PocongBoss.animation["fall"].length);
		HUDscript.alphaAmount =1;
		Level.tamat = true;
		DreadOutMenu.SwitchScene("FMV");
		Application.LoadLevel("FMV-Demo");
		print ("15");
		lv_15 = true;}
		
	}
	
	/// <summary>
	/// Starts the final thunder only while ThunderSource is silent. It replaces the source's clip
	/// and plays FinalView's animation along with it.
	/// </summary>
	public virtual void PetirFinal()
	{
		if(!ThunderSource.isPlaying)
		{
			ThunderSource.clip = PetirFinalSound;
			ThunderSource.Play();
			FinalView.animation.Play();
		}
	}
	
	/// <summary>
	/// Most stage setups call this so both pocong stay hidden until stage 14's PocongRise.
	/// </summary>
	public virtual void PocongOff()
	{
		Pocong1.SetActive(false);
		Pocong2.SetActive(false);
	}
	
	/// <summary>
	/// Raises the two pocong 0.5 s apart.
	/// </summary>
	public virtual IEnumerator PocongRise()
	{
		
		Pocong1.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		Pocong2.SetActive(true);
	}
	
	/// <summary>
	/// Darkens the ambient light and turns off the night light. The flag is set only after the 0.2
	/// s wait, so instances started within that time also run.
	/// </summary>
	public virtual IEnumerator Darken()
	{
		if(darken == false)
		{	RenderSettings.ambientLight = dark;
		Night_Light.light.intensity = 0;
		yield return new WaitForSeconds(0.2f);
		darken = true;}
	}
	
	/// <summary>
	/// One step of the lightning ramp. It reads timer before adding to it, so the first call sets
	/// fog 0, intensity 10 and Color.white. At timer 0.5 the fog is 0.025 and the intensity 5.5.
	/// Lerp clamps t to [0,1].
	/// </summary>
	public virtual void Lightning()
	{
		RenderSettings.fogDensity = Mathf.Lerp(0,0.05f,timer);
        // At 60 fps each call adds about 0.0083, so about 120 calls take timer from 0 to 1.
        timer += 0.5f * Time.deltaTime;
		
		TutorialDemoObject.SetActive(false);
		Transition.SetActive(true);

		Night_Light.light.intensity = Mathf.Lerp(10,1,timer);
		 
		RenderSettings.ambientLight = Color.Lerp(Color.white,white,timer);
		StartCoroutine(LightningEnd());
		
		
	}
	
	/// <summary>
	/// Sets lightning 3 s after each Lightning call.
	/// </summary>
	public virtual IEnumerator LightningEnd()
	{
		yield return new WaitForSeconds(3);
		lightning = true;
	}

	/// <summary>
	/// Starts the stage 12 chain: night light on, HP_light off, then KuburanStart after 0.1 s.
	/// petir is set after the wait, so copies started within that 0.1 s also pass.
	/// </summary>
	public virtual IEnumerator Petir()
	{
		if(petir == false)
		{
			Night_Light.SetActive(true);
			print ("Dhuar");
			HP_light.SetActive(false);
			yield return new WaitForSeconds(0.1f);
			
			
		StartCoroutine(KuburanStart());
		petir = true;}
	}
	
	/// <summary>
	/// Second link of the chain: dark fog, then KuburanEnd after 0.1 s.
	/// </summary>
	public virtual IEnumerator KuburanStart()
	{
		if(kuburanStart == false)
		{
			print ("KuburanStart");
			RenderSettings.fog = true;
			RenderSettings.fogColor = dark;
			yield return new WaitForSeconds(0.1f);
			
			
		StartCoroutine(KuburanEnd());
		kuburanStart = true;}
	}
	
	/// <summary>
	/// Last link of the chain: white fog, lights and rain on. Setting lv_12 3.5 s later ends the
	/// repeated stage 12 setup.
	/// </summary>
	public virtual IEnumerator KuburanEnd()
	{
		if(kuburanEnd == false)
		{
			print ("end");
			RenderSettings.fogColor = white;
			RenderSettings.fog = true;
			HP_light.SetActive(true);
			Pocong_light.SetActive(true);
			rain.SetActive(true);
			
			yield return new WaitForSeconds(3.5f);
			kuburanEnd = true;
			lv_12 = true;
			
		}
	}
	
	/// <summary>
	/// Equips the phone and keeps GadgetEquip matching linda.gadgetEquipState.
	/// </summary>
	public virtual void GadgetEquipper()
	{
			linda.gadgetEquipState = 1;
			GadgetEquip = true;
			
					
	}
		
		/// <summary>
		/// Unequips the phone and keeps GadgetEquip matching linda.gadgetEquipState.
		/// </summary>
		public virtual void GadgetUnequip()
		{
			linda.gadgetEquipState = 0;
			GadgetEquip = false;
			
					
		}

	
	/// <summary>
	/// Blends the FOV from start to end over time seconds. With time 2, i grows 0.5 per second,
	/// taking about 120 frames at 60 fps. The last step can pass 1, but Lerp clamps it so the FOV
	/// ends exactly at end.
	/// </summary>
	public virtual IEnumerator FOVswitch(Camera targetCamera, float start, float end, float time) {
	    float i = 0;
	    float rate = 1/time;
	    while (i < 1) {
	        i += Time.deltaTime * rate;
			// The camera argument is replaced here, so the blend always applies to the
			// third-person camera.
			targetCamera = Camera3rdPerson.camera;
			targetCamera.fieldOfView = Mathf.Lerp(start,end,i);
	        yield return null;
	    }
    }
	
	//START SIDE EVENT
	public virtual void SideEvent(){
	
	//----KUNTI----
		if (Level.subLevel >= 7 && Level.subLevel < 8)
		{
		// "K" in slot 0, applied only while the stage is 7, seats Kunti at teleport7 with
		// ghostStatus 3. This is re-applied every frame, which holds Kunti in place.
		if(Level.SideEventStatus.Substring(0,1) == "K")
		{
			KuntiScript.ghostStatus = 3;
			KuntiScript.transform.position = teleport7.position;
			KuntiScript.transform.rotation = teleport7.rotation;
			this.Kunti.animation.Play("duduk");
			KuntiScript.CanMove = false;
			this.Kunti.SetActive(true);
		}
		else 
		{
			if(Level.SideEventStatus.Substring(0,1) == "-") this.Kunti.SetActive(false);
		}
		}
	
	//----TEMBOK----
		if (Level.SideEventStatus.Substring(1,1) == "0")
		{
			// "0" keeps the wall active and undissolved by resetting _SliceAmount to 0 every
			// frame.
			tembok.SetActive(true);
			tembok.renderer.material.SetFloat ("_SliceAmount",0);
		}
		
		if (Level.SideEventStatus.Substring(1,1) == "T")
		{
			// "T" starts a new Dissolve every frame. About 10 s after the first one, slot 1
			// becomes "-" and the branch below removes the wall.
			StartCoroutine (Dissolve());
		}
		if (Level.SideEventStatus.Substring(1,1) == "-")
		{
			tembok.SetActive(false);
			tembok.tag = "Untagged";
		}
		
	//----REFRIGERATOR----
		
		if(Level.SideEventStatus.Substring(2,1) == "D")
		{
			// Slot 2 chooses one of three prop_dapur animations; any other character plays none.
			prop_dapur.animation.Play("dapur_kaget");
		}
		
		if(Level.SideEventStatus.Substring(2,1) == "d")
		{
			prop_dapur.animation.Play("dapur_kotor");
		}
		
		if(Level.SideEventStatus.Substring(2,1) == "-")
		{
			prop_dapur.animation.Play("dapur_rapi");
		}
		
	//----KECOA------
		if (Level.SideEventStatus.Substring(3,1) == "K")
		{
			// In slot 3, "K" and "0" turn the kecoa's flight on or off, "-" removes it, and "W"
			// runs the WC scare.
			kecoaScript.canFly = true;
			
		}
		else if (Level.SideEventStatus.Substring(3,1) == "0")
		{
			kecoaScript.canFly = false;
			
		}
		else if (Level.SideEventStatus.Substring(3,1) == "-")
		{
			kecoa.SetActive(false);
			
		}
		else if (Level.SideEventStatus.Substring(3,1) == "W")
		{
			// A new WCjerit starts every frame until the first one rewrites slot 3 to "-". Each
			// copy started before then still runs its full sequence.
			StartCoroutine(WCjerit());
		}
		
	//----POCONG----
		if(Level.SideEventStatus.Substring(5,1) == "P") 
		{
			PocongScript_Save = true;
			lilinScript_1.isOn = true;
			Pocong1.SetActive(false);
		}
		if(Level.SideEventStatus.Substring(6,1) == "P") 
		{
			PocongScript_2Save = true;
			lilinScript_2.isOn = true;
			Pocong2.SetActive(false);
		}
		
		
	//----KUNTI FINAL----
		if(Level.SideEventStatus.Substring(7,1) == "K")
		{
			// "K" in slot 7 holds Kunti visible at teleport9 and unable to move, re-applied every
			// frame. "A" hands over to KuntiFinal, which lets Kunti move after 1 s.
			KuntiScript.ghostStatus = 6;
			KuntiScript.CanMove = false;
			this.Kunti.SetActive(true);
			this.Kunti.transform.position = teleport9.position;
			this.Kunti.transform.rotation = teleport9.rotation;
			KuntiScript.Visible();
		}
		
		if(Level.SideEventStatus.Substring(7,1) == "A")
		{
			StartCoroutine(KuntiFinal());
		}
		
		if(Level.SideEventStatus.Substring(7,1) == "-")
		{
			this.Kunti.SetActive(false);
		}
		
	}
	
	/// <summary>
	/// The guard is set before the wait, so this runs once even though SideEvent starts it every
	/// frame while slot 7 is "A".
	/// </summary>
	public virtual IEnumerator KuntiFinal()
	{
		if (kuntiFinal == false)
		{
			kuntiFinal = true;
			KuntiScript.ghostStatus = 6;
			KuntiScript.CanMove = false;
			this.Kunti.SetActive(true);
			this.Kunti.transform.position = teleport9.position;
			this.Kunti.transform.rotation = teleport9.rotation;
			KuntiScript.Visible();
			yield return new WaitForSeconds (1);
			KuntiScript.CanMove = true;
			
		}
	}
	
	public virtual IEnumerator Dissolve()
	{
		// Each instance adds one 0.5×deltaTime step, and SideEvent starts one per frame, so the
		// slice rises about 0.5 per second from 0.05. For example, it is about 1.05 after 2 s.
		dissolveAmmount += Time.deltaTime*0.5f;
		tembok.renderer.material.SetFloat ("_SliceAmount",0.05f + dissolveAmmount);
		// Every instance writes "-" 10 s after it started, so the first one ends the dissolve.
		yield return new WaitForSeconds(10);
		Level.SideEventStatus = Level.SideEventStatus.Remove(1,1);
		Level.SideEventStatus = Level.SideEventStatus.Insert(1, "-");
	}
	
	/// <summary>
	/// The WC scare. It freezes the player in pose 8, shows Kunti, waits until 0.5 s before the
	/// jilat-scream clip ends, then closes pintuWC halfway at 1.5× speed. Finally it marks slot 3
	/// "-" and gives control back to the player.
	/// </summary>
	public virtual IEnumerator WCjerit()
	{
		linda.Pose = 8; 
		KuntiScript.Visible();
		controller.canMove = false;
		
		yield return new WaitForSeconds(this.Kunti.animation["jilat-scream"].length-0.5f);
		
		pintuWC.animation["tutup-setengah"].speed = 1.5f;
		pintuWC.animation.CrossFade("tutup-setengah");
		
		Level.SideEventStatus = Level.SideEventStatus.Remove(3,1);
		Level.SideEventStatus = Level.SideEventStatus.Insert(3, "-");
		
		controller.canMove = true;
		linda.Pose = 0;
		
	}
	
	public virtual void Save()
	{
		// Saves the current Level_Status on demand, with a log line.
		print ("saved");
		DreadOutMenu.SaveGame(Level);
	}
	
    	
}
