/*
 * Plays the player character through a new game in a level that BuildLevel assembles, checking
 * movement, crouching, the phone camera, damage, photos, the gallery, pausing, ghost sense, fades,
 * look and footsteps. BuildLevel is registered as scene 2 and creates the objects her scripts look
 * up by name; StartNewGame walks the menus into Level_0 and stores the player, controller, level
 * status and both cameras in fields. Tests drive input through the host's axes, keys and mouse,
 * advance time by seconds or frames, and read positions, speeds and component state back.
 * HitCounter is what a ghost or puzzle carries in these tests.
 */
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>Counts the Hit messages a ghost gets.</summary>
public class HitCounter : MonoBehaviour
{
	public int hits;
	/// <summary>
	/// Unity delivers the Hit message by name, so the method can stay private and take no
	/// parameters.
	/// </summary>
	void Hit() { hits++; }
}

public class PlayerTests : GameTest
{
	/// <summary>
	/// Set by StartNewGame; tests call it before touching any of these fields.
	/// </summary>
	Linda_Script linda;
	Vad_CharacterController controller;
	Level_Status level;
	GameObject player, cam1, cam3;

	static AudioSource Source(string name, Transform parent)
	{
		return Make(name, parent, typeof(AudioSource)).GetComponent<AudioSource>();
	}

	/// <summary>The level scene as it holds the player: the objects her scripts find by name.</summary>
	static void BuildLevel()
	{
		GameObject p = Player().gameObject;
		Make("clickSound", null, typeof(AudioSource));
		Make("TimeScale", null, typeof(TimeScaleManager));
		GameObject arms = GameObject.Find("LINDA-FPS");
		// The shoot clip is 1.2 s long and the idle clip loops.
		Host.AddClip(arms.animation, "FPS_HP_shoot", 1.2f);
		Host.AddClip(arms.animation, "FPS_HP_idle", 1, WrapMode.Loop);
		Make("HPCamera", null, typeof(Camera), typeof(HP_Image_Capture));
		Linda_Shooter shooter = p.AddComponent<Linda_Shooter>();
		// The shooter starts with no ghosts or puzzles listed; tests place tagged objects in the
		// scene instead.
		shooter.ParaHantu = new GameObject[0];
		shooter.Puzzle = new GameObject[0];
		shooter.ShutterSoundSource = Source("Shutter", p.transform).gameObject;
		shooter.HpShutterSound = new AudioClip { name = "shutter", length = 0.5f };
		shooter.Hp_Light = Make("HP_Light", p.transform, typeof(Light)).GetComponent<Light>();

		// Each object is deactivated while its component is added and wired, then reactivated, so
		// the fields are set before the component runs.
		arms.SetActive(false);
		Linda_FPS look = arms.AddComponent<Linda_FPS>();
		look.controller = p.GetComponent<Vad_CharacterController>();
		look.aimTarget = GameObject.Find("AimTarget").transform;
		look.thirdPersonCam = GameObject.Find("_Camera_3rd_person").transform;
		arms.SetActive(true);

		GameObject feet = Make("Feet", p.transform, typeof(AudioSource));
		feet.SetActive(false);
		feet.AddComponent<FPV_FootStep>().state = 2;
		feet.SetActive(true);

		GameObject sense = Make("GhostSense", p.transform);
		sense.SetActive(false);
		GhostDetector detector = sense.AddComponent<GhostDetector>();
		detector.soundSource = Source("Whisper", sense.transform);
		detector.soundSource.clip = new AudioClip { name = "whisper", length = 5 };
		detector.AuraTexture = new Texture2D(2, 2) { name = "aura" };
		detector.DetectorType = 1;
		sense.SetActive(true);

		// The level status object is named with a leading @, the name Find looks it up by.
		Make("@Level_Status", null, typeof(Level_Status));
	}

	/// <summary>From the main menu: NEW GAME, a free slot, a name, into the level.</summary>
	void StartNewGame()
	{
		Host.RegisterScene(2, "Level_0", BuildLevel);
		BootToMainMenu();
		// NEW GAME and a free slot lead to the name entry; after OK, three frames let Level_0
		// load.
		Go("NEW GAME", "...");
		Assert.True(Host.Click("<Enter Your Name>"));
		Host.Type("Tester");
		Assert.True(Host.Click("OK"));
		Host.Frames(3);
		Assert.Equal("Level_0", Application.loadedLevelName);
		player = GameObject.Find("LINDA_Player");
		linda = player.GetComponent<Linda_Script>();
		controller = player.GetComponent<Vad_CharacterController>();
		level = (Level_Status)Find("@Level_Status", typeof(Level_Status));
		cam1 = player.transform.Find("_Camera_1st_person").gameObject;
		cam3 = GameObject.Find("_Camera_3rd_person");
	}

	[Fact]
	public void AxesWalkTurnAndRunTheGirlAndCanMoveFalseHoldsHer()
	{
		StartNewGame();
		Animation anim = GameObject.Find("LINDA").animation;
		// Full forward axis for 1 s gives z between 1.3 and 1.6 and a speed near 1.5, with the
		// cautious walk playing.
		Host.SetAxis("Vertical", 1);
		Host.Seconds(1);
		Assert.InRange(player.transform.position.z, 1.3f, 1.6f);
		Assert.InRange(controller.horizontalSpeed, 1.4f, 1.6f);
		Assert.True(anim.IsPlaying("walk_cautious_tas"));

		// Holding left shift raises the speed to about 4 and switches to the run clip.
		Host.Hold("left shift");
		Host.Seconds(0.5f);
		Assert.InRange(controller.horizontalSpeed, 3.9f, 4.1f);
		Assert.True(anim.IsPlaying("run_tas"));
		Host.Release("left shift");

		// Back plus right gives a speed near 1 and turns her yaw to about 60 degrees in half a
		// second.
		Host.SetAxis("Vertical", -1);
		Host.SetAxis("Horizontal", 1);
		Host.Seconds(0.5f);
		Assert.InRange(controller.horizontalSpeed, 0.9f, 1.1f);
		Assert.InRange(player.transform.eulerAngles.y, 55f, 65f);

		// With canMove false her position stays fixed, her speed is 0 and she plays idle.
		controller.canMove = false;
		Vector3 held = player.transform.position;
		Host.Seconds(0.5f);
		Assert.Equal(held, player.transform.position);
		Assert.Equal(0f, controller.horizontalSpeed);
		Assert.True(anim.IsPlaying("idle_tas"));
		NoErrors();
	}

	[Fact]
	public void LeftCtrlCrouchesSlowerAndAgainStandsUp()
	{
		StartNewGame();
		// BisaJongkok is set before left ctrl is pressed.
		level.BisaJongkok = true;
		Host.Hold("left ctrl");
		Host.Frame();
		// Movement is blocked on the first frame of the crouch; after 1 s she is crouched, can
		// move again, and the camera target sits at 1 m height.
		Assert.False(controller.canMove);
		Host.Seconds(1);
		Assert.True(linda.crouch);
		Assert.True(controller.canMove);
		Assert.InRange(GameObject.Find("@Linda CamTarget").transform.position.y, 0.99f, 1.01f);
		Host.SetAxis("Vertical", 1);
		Host.Seconds(0.5f);
		// Crouched walking runs at about 0.6, on the crouch_forward clip.
		Assert.InRange(controller.horizontalSpeed, 0.5f, 0.7f);
		Assert.True(GameObject.Find("LINDA").animation.IsPlaying("crouch_forward"));
		Host.Release("left ctrl");
		// A fresh press of left ctrl stands her up, and the speed returns to the walking 1.5.
		Host.Press("left ctrl");
		Host.Seconds(1);
		Assert.False(linda.crouch);
		Assert.InRange(controller.horizontalSpeed, 1.4f, 1.6f);
		NoErrors();
	}

	/// <summary>Equips the phone and raises it with the right button into first person.</summary>
	void RaisePhone()
	{
		// Equip state 1 puts the phone in hand; a right press then raises it into first person
		// over half a second.
		linda.gadgetEquipState = 1;
		Host.Frame();
		Host.PressMouse(1);
		Host.Seconds(0.5f);
	}

	[Fact]
	public void RightClickRaisesThePhoneIntoFirstPersonAndLowersItBack()
	{
		StartNewGame();
		linda.gadgetEquipState = 1;
		Host.Frame();
		Assert.True(linda.HpEquip);
		Assert.True(GameObject.Find("SmartPhone") != null);
		RaisePhone();
		Assert.True(linda.Cam1stPerson);
		Assert.True(cam1.activeSelf);
		Assert.False(cam3.GetComponent<Camera>().enabled);
		// In first person the LINDA body object is not found and the third-person camera is
		// disabled, and walking slows to about 0.6.
		Assert.Null(GameObject.Find("LINDA"));
		Assert.True(controller.Cam1stPerson);
		Host.SetAxis("Vertical", 1);
		Host.Seconds(0.5f);
		Assert.InRange(controller.horizontalSpeed, 0.5f, 0.7f);

		Host.SetAxis("Vertical", 0);
		// A second right press returns to third person; equip state 0 then removes the phone.
		Host.PressMouse(1);
		Host.Seconds(0.5f);
		Assert.False(linda.Cam1stPerson);
		Assert.False(cam1.activeSelf);
		Assert.True(cam3.GetComponent<Camera>().enabled);
		Assert.NotNull(GameObject.Find("LINDA"));
		linda.gadgetEquipState = 0;
		Host.Frame();
		Assert.Null(GameObject.Find("SmartPhone"));
		NoErrors();
	}

	[Fact]
	public void HitsHurtAndAHundredDamageEndsInLimbo()
	{
		StartNewGame();
		// 60 damage with Attacked blocks movement and plays the hit morph; movement is back within
		// 1.2 s, and 3 s later the scared morph plays.
		player.SendMessage("HealthDamage", 60f);
		player.SendMessage("Attacked");
		Host.Frame();
		Assert.False(controller.canMove);
		Assert.Equal("m_hit_02", GameObject.Find("Linda_body").GetComponent<MegaMorphAnimator>().playingClip);
		Host.Seconds(1.2f);
		Assert.True(controller.canMove);
		Host.Seconds(3);
		Assert.Equal("m_scared", GameObject.Find("Linda_body").GetComponent<MegaMorphAnimator>().playingClip);

		// Another 100 damage loads LIMBO within 200 frames, with the limbo counter at 1.
		player.SendMessage("HealthDamage", 100f);
		player.SendMessage("Attacked");
		Assert.True(Host.RunUntil(() => Application.loadedLevelName == "LIMBO", 200));
		Assert.Equal(1, level.LimboCounter);
		Assert.True(level.LIMBO);
		NoErrors();
	}

	[Fact]
	public void APhotoOfAGhostInViewHitsItAndTheGalleryListsThePng()
	{
		StartNewGame();
		// The counter is on the ghost's root, and its child Head carries the GhostHead tag, 3 m
		// ahead at head height.
		GameObject ghost = new GameObject("Ghost", typeof(HitCounter));
		Make("Head", ghost.transform).tag = "GhostHead";
		ghost.transform.position = new Vector3(0, 1.6f, 3);
		RaisePhone();
		// The shutter sound starts at once; the hit lands between 0.8 and 1.0 s after the press.
		Host.PressMouse(0);
		Assert.True(GameObject.Find("Shutter").audio.isPlaying);
		Host.Seconds(0.8f);
		Assert.Equal(0, ghost.GetComponent<HitCounter>().hits);
		Host.Seconds(0.2f);
		Linda_Shooter sh = player.GetComponent<Linda_Shooter>();
		Assert.True(ghost.GetComponent<HitCounter>().hits > 0);
		byte[] png = File.ReadAllBytes(DreadOut.CaptureFolder + "shot0.png");
		// The first four bytes of shot0.png match the standard PNG signature.
		Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png.Take(4));
		NoErrors();

		// After a restart and declining the prompt, the gallery lists exactly one thumbnail.
		Restart();
		Assert.True(Host.RunUntil(() => Host.Shows("GALLERY"), 600), Host.Describe());
		Go("GALLERY");
		Assert.True(Host.Click("NO THANKS"));
		Host.Frames(3);
		Assert.Single(Host.Drawn, c => c.style == "MyGalleryThumb");
		NoErrors();
	}

	[Fact]
	public void APhotoMissesAGhostBehindAWallOrOutOfRange()
	{
		StartNewGame();
		// Two capture slots; the shooter's mask is set to the Wall layer only.
		GameObject.Find("HPCamera").GetComponent<HP_Image_Capture>().maxNumCapture = 2;
		int walls = Host.AddLayer("Wall");
		player.GetComponent<Linda_Shooter>().mask = 1 << walls;
		GameObject ghost = new GameObject("Ghost", typeof(HitCounter));
		Make("Head", ghost.transform).tag = "GhostHead";
		ghost.transform.position = new Vector3(0, 1.6f, 3);
		GameObject wall = Make("Wall", null, typeof(SphereCollider));
		wall.layer = walls;
		wall.transform.position = new Vector3(0, 1.6f, 1.5f);
		// A solid sphere of radius 0.5 halfway to the ghost blocks the first shot.
		Host.MakeSolid(wall.GetComponent<Collider>(), 0.5f);
		RaisePhone();
		Host.PressMouse(0);
		Host.Seconds(1.5f);
		Assert.Equal(0, ghost.GetComponent<HitCounter>().hits);

		wall.SetActive(false);
		// With the wall gone and the ghost 6 m away, the shot still misses, though the picture is
		// saved as shot1.png.
		ghost.transform.position = new Vector3(0, 1.6f, 6);
		Host.PressMouse(0);
		Host.Seconds(1.5f);
		Assert.Equal(0, ghost.GetComponent<HitCounter>().hits);
		Assert.True(File.Exists(DreadOut.CaptureFolder + "shot1.png"));

		// Behind the camera, where the projection mirrors into the box; with both slots taken the
		// shots overwrite them in turn.
		ghost.transform.position = new Vector3(0, 1.6f, -3);
		for (int shot = 0; shot < 3; shot++)
		{
			Host.PressMouse(0);
			Host.Seconds(1.5f);
		}
		Assert.Equal(0, ghost.GetComponent<HitCounter>().hits);
		// With both slots taken, no shot2.png appears.
		Assert.False(File.Exists(DreadOut.CaptureFolder + "shot2.png"));
		NoErrors();
	}

	[Fact]
	public void APhotoHitsAPuzzleInViewWithNoGhostAround()
	{
		StartNewGame();
		GameObject puzzle = new GameObject("Candle", typeof(HitCounter));
		puzzle.tag = "Puzzle";
		puzzle.transform.position = new Vector3(0, 1.6f, 3);
		RaisePhone();
		Host.PressMouse(0);
		Host.Seconds(1);
		Assert.True(puzzle.GetComponent<HitCounter>().hits > 0);
		NoErrors();
	}

	static int Control(string style)
	{
		// Index of the first drawn control with this style, or -1 if there is none.
		return Host.Drawn.ToList().FindIndex(c => c.style == style);
	}

	[Fact]
	public void GalleryThumbnailOpensTheViewerWhoseArrowsStopAtTheEnds()
	{
		BootToMainMenu();
		Go("GALLERY", "NO THANKS");
		Host.Frame();
		Assert.True(Host.Shows("BACK"), Host.Describe());
		NoErrors();
		Go("BACK");
		// Three PNGs of different widths plus a text file; only the three pictures become
		// thumbnails.
		for (int i = 0; i < 3; i++)
			File.WriteAllBytes(DreadOut.CaptureFolder + "shot" + i + ".png", new Texture2D(4 + i, 4).EncodeToPNG());
		File.WriteAllText(DreadOut.CaptureFolder + "notes.txt", "not a picture");
		Go("GALLERY");
		Assert.True(Host.Click("NO THANKS"));
		Host.Frames(5);
		Assert.Equal(3, Host.Drawn.Count(c => c.style == "MyGalleryThumb"));

		// selectedPic is private, so it is read through reflection.
		System.Reflection.FieldInfo selected = typeof(MenuController).GetField("selectedPic", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		MenuController menu = (MenuController)Find("DreadOutMenu", typeof(MenuController));
		// The first thumbnail's index plus one is the second thumbnail, which opens picture 1.
		Assert.True(Host.Click(Control("MyGalleryThumb") + 1));
		Host.Frame();
		Assert.True(Host.Shows("BACK"));
		Assert.Equal(1, selected.GetValue(menu));
		int left = Control("MyPanahKiri"), right = Control("MyPanahKanan");
		// Right stops at 2, the last of three pictures, and three lefts stop at 0.
		Host.Click(right);
		Assert.Equal(2, selected.GetValue(menu));
		Host.Click(right);
		Assert.Equal(2, selected.GetValue(menu));
		Host.Click(left);
		Host.Click(left);
		Host.Click(left);
		Assert.Equal(0, selected.GetValue(menu));
		Go("BACK");
		Assert.Equal(3, Host.Drawn.Count(c => c.style == "MyGalleryThumb"));
		NoErrors();
	}

	void Pause()
	{
		Host.Press(KeyCode.Escape);
		Assert.True(Host.RunUntil(() => Host.Shows("RESUME GAME"), 10), Host.Describe());
	}

	[Fact]
	public void EscPausesTimeAndResumeGameResumes()
	{
		StartNewGame();
		Host.SetAxis("Vertical", 1);
		Pause();
		Host.Frame();
		// Paused, time scale is 0 and audio is paused, so the held forward axis moves her nowhere
		// in a second.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(AudioListener.pause);
		float z = player.transform.position.z;
		Host.Seconds(1);
		Assert.Equal(z, player.transform.position.z);

		Assert.True(Host.Click("RESUME GAME"));
		Host.Frames(3);
		Assert.False(Host.Shows("RESUME GAME"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(Level_Status.STATUS_INGAME, Level_Status.GameStatus);
		Host.Seconds(1);
		// After resuming, the still-held axis carries her more than 1 m in a second.
		Assert.True(player.transform.position.z > z + 1);
		NoErrors();
	}

	[Fact]
	public void PauseMenuShowsTheTutorialAsksBeforeExitAndBeforeTheMainMenu()
	{
		StartNewGame();
		Pause();
		// Go clicks the labels in order: tutorial and back, then EXIT GAME asks QUIT GAME, and NO
		// returns.
		Go("TUTORIAL", "BACK", "EXIT GAME");
		Assert.True(Host.Shows("QUIT GAME"));
		Go("NO", "MAIN MENU");
		Assert.True(Host.Shows("EXIT TO MENU?"));
		Go("NO");
		Assert.True(Host.Shows("RESUME GAME"));
		Go("MAIN MENU");
		// Confirming the exit to the menu loads Menu and restores time and audio.
		Assert.True(Host.Click("YES"));
		Host.Frames(2);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.True(Host.Shows("NEW GAME"));
		Assert.Equal(1f, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.True(Host.Click("CREDITS"));
		NoErrors();
	}

	[Fact]
	public void GhostSenseWhispersAndBlursNearAGhostOnlyWhileActive()
	{
		StartNewGame();
		GhostDetector detector = GameObject.Find("GhostSense").GetComponent<GhostDetector>();
		MotionBlur blur = cam1.GetComponent<MotionBlur>();
		GameObject ghost = Make("Kunti", null);
		ghost.tag = "Ghost";
		ghost.transform.position = new Vector3(0, 0, 5);
		// While the detector is inactive, the whisper stays silent even with a ghost 5 m away.
		Host.Seconds(1);
		Assert.Equal(0f, detector.soundSource.volume);
		detector.detectorActive = true;
		Host.Seconds(1);
		// Once active at 5 m, both the whisper volume and the blur are about 0.75, and the aura is
		// drawn.
		Assert.InRange(detector.soundSource.volume, 0.74f, 0.76f);
		Assert.True(blur.enabled);
		Assert.InRange(blur.blurAmount, 0.74f, 0.76f);
		Assert.True(Host.Shows("<aura>"));
		// At 30 m, within two frames the whisper is silent and the blur is disabled.
		ghost.transform.position = new Vector3(0, 0, 30);
		Host.Frames(2);
		Assert.Equal(0f, detector.soundSource.volume);
		Assert.False(blur.enabled);
		NoErrors();
	}

	[Fact]
	public void BlackFadeRisesToFullAndFallsBack()
	{
		StartNewGame();
		HUD hud = player.GetComponent<HUD>();
		// BlackOn rises to about 0.5 after half a second and to 1 after 1.5 s, clearing blackOn.
		hud.BlackOn();
		Host.Seconds(0.5f);
		Assert.InRange(hud.alphaAmount, 0.4f, 0.6f);
		Host.Seconds(1);
		Assert.Equal(1f, hud.alphaAmount);
		Assert.False(hud.blackOn);
		// At fade speed 0.2, BlackOff is about halfway after 2.5 s and at 0 after 5.5 s.
		hud.fadeSpeed = 0.2f;
		hud.StartCoroutine("BlackOff");
		Host.Seconds(2.5f);
		Assert.InRange(hud.alphaAmount, 0.4f, 0.6f);
		Host.Seconds(3);
		Assert.Equal(0f, hud.alphaAmount);
		NoErrors();
	}

	[Fact]
	public void FirstPersonLookTurnsWithTheMouseAndHoldsThePitchBand()
	{
		StartNewGame();
		Transform arms = GameObject.Find("LINDA-FPS").transform;
		Host.Frame();
		// The arms take the third-person camera's rotation, and the aim target sits 5 m from them.
		Assert.Equal(cam3.transform.rotation, arms.rotation);
		Assert.InRange(Vector3.Distance(GameObject.Find("AimTarget").transform.position, arms.position), 4.99f, 5.01f);
		// Horizontal aiming speed is 50 plus twice the mouse sensitivity.
		Assert.Equal(50 + DreadOut.mouseSensitivity * 2, cam3.GetComponent<Camera3rdPersonScript>().horizontalAimingSpeed);
		RaisePhone();
		// Mouse X at 0.1 for 1 s turns the arms 70–80 degrees.
		Host.SetAxis("Mouse X", 0.1f);
		Host.Seconds(1);
		Assert.InRange(arms.localEulerAngles.y, 70f, 80f);
		Host.SetAxis("Mouse X", 0);
		// Mouse Y at -0.1 for 1 s pitches the arms down, but the pitch stays at or just under 50
		// degrees.
		Host.SetAxis("Mouse Y", -0.1f);
		Host.Seconds(1);
		Assert.InRange(arms.localEulerAngles.x, 49.8f, 50f);
		NoErrors();
	}

	[Fact]
	public void FootstepsSoundOnTheFloorWhileWalkingInFirstPerson()
	{
		StartNewGame();
		GameObject feet = GameObject.Find("Feet");
		GameObject floor = Make("Floor", null, typeof(BoxCollider), typeof(CollisionSoundEffect));
		// The floor has one 0.2 s step clip and a volume modifier of 0.5.
		floor.GetComponent<CollisionSoundEffect>().WalkSound = new[] { new AudioClip { name = "step", length = 0.2f } };
		floor.GetComponent<CollisionSoundEffect>().volumeModifier = 0.5f;
		Host.SetAxis("Vertical", 1);
		Host.Frames(2);
		// In third person, staying on the floor while walking plays no step.
		feet.SendMessage("OnTriggerStay", floor.GetComponent<Collider>());
		Assert.False(feet.audio.isPlaying);

		RaisePhone();
		Host.Frames(2);
		feet.SendMessage("OnTriggerStay", floor.GetComponent<Collider>());
		// In first person the same contact plays the floor's step clip at volume 0.5.
		Assert.True(feet.audio.isPlaying);
		Assert.Equal(0.5f, feet.audio.volume);
		Assert.Equal("step", feet.GetComponent<FPV_FootStep>().StepSound.name);
		NoErrors();
	}
}
