/*
 * Runs the tutorial level's manager and music, plus several smaller scene scripts, inside the test
 * host. StartLevel boots through BuildBootScene and NewGame, registers BuildLevel as scene 2 and
 * loads it. Each level test therefore starts with the kept Level_Status object and then the
 * scene's objects. BuildLevel fills the manager's fields before waking it, adds the clips it plays
 * by name, and keeps references for the assertions. Tests then change subLevel, LIMBO or
 * side-event strings and step frames or seconds. The later tests build single scripts after
 * BootInGame, or with no boot at all.
 */
using System;
using System.IO;
using System.Reflection;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>
/// The tutorial level: its manager with music and candle puzzle, run in a scene built here with the
/// objects and inspector fields the manager dereferences. The player's, ghosts' and doors' scripts
/// sit on their objects switched off (their own tests run them); the manager only reads and sets
/// their fields.
/// </summary>
public class LevelTests : GameTest
{
	/// <summary>
	/// Set by BootInGame and BuildLevel. xUnit makes a new instance for each test, so they never
	/// carry over between tests.
	/// </summary>
	Level_Status level;
	Level_0_Tutorial_Manager manager;
	Level_0_Tutorial_Music music;
	Linda_Script linda;
	LilinPuzzle candle3;

	/// <summary>
	/// Adds the script and switches it off, so the host does not update it while the manager reads
	/// and sets its fields.
	/// </summary>
	static T Off<T>(GameObject go) where T : MonoBehaviour
	{
		T c = go.AddComponent<T>();
		c.enabled = false;
		return c;
	}

	/// <summary>
	/// Animation, Renderer, Light and AudioSource are all present, so whichever of them the manager
	/// asks a GameObject field for exists.
	/// </summary>
	static GameObject Prop(string name)
	{
		return new GameObject(name, typeof(Animation), typeof(Renderer), typeof(Light), typeof(AudioSource));
	}

	/// <summary>Gives every empty object, place, sound, clip and material field of a script its own stand-in.</summary>
	static void Fill(MonoBehaviour script)
	{
		// Only public instance fields are visited. Fields of other types, such as scripts or
		// MovieTexture, are left alone, which is why BuildLevel sets movTexture and the script
		// fields by hand.
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			// Fields already set keep their value, so anything assigned before the call survives
			// it.
			if (f.GetValue(script) != null) continue;
			if (f.FieldType == typeof(GameObject)) f.SetValue(script, Prop(f.Name));
			else if (f.FieldType == typeof(Transform)) f.SetValue(script, new GameObject(f.Name).transform);
			else if (f.FieldType == typeof(AudioSource)) f.SetValue(script, Prop(f.Name).audio);
			else if (f.FieldType == typeof(AudioClip)) f.SetValue(script, new AudioClip { name = f.Name, length = 1 });
			else if (f.FieldType == typeof(Material)) f.SetValue(script, new Material());
		}
	}

	/// <summary>
	/// Inactive while its light, clue detector and particle are attached, then woken with them set.
	/// </summary>
	static LilinPuzzle Candle(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		LilinPuzzle l = go.AddComponent<LilinPuzzle>();
		l.lights = new GameObject(name + " light");
		l.clue_detector = new GameObject(name + " clue");
		l.HitParticle = new GameObject(name + " particle", typeof(ParticleSystem));
		go.SetActive(true);
		return l;
	}

	/// <summary>
	/// Boots in game, then loads the tutorial level scene at this stage and side-event state and
	/// runs past the manager's half-second start.
	/// </summary>
	void StartLevel(int subLevel, string sideEvents)
	{
		// The boot comes first so the kept status exists before scene 2 loads.
		BootInGame(sideEvents);
		level.subLevel = subLevel;
		Host.RegisterScene(2, "TUTORIAL DEMO-edit-edit", BuildLevel);
		Application.LoadLevel(2);
		// Twenty frames must cover the manager's start; GameStart confirms it ran.
		Host.Frames(20);
		Assert.True(manager.GameStart);
	}

	/// <summary>The kept status and scene-switcher objects, in game after a new game with these side events.</summary>
	void BootInGame(string sideEvents)
	{
		// One frame lets the kept objects start before NewGame. The side events are written after
		// NewGame.
		level = Program.BuildBootScene("Game");
		Host.Frame();
		level.NewGame();
		level.SideEventStatus = sideEvents;
	}

	void BuildLevel()
	{
		// Objects get the exact names the manager and its scripts look up; the player's scripts
		// are added switched off.
		GameObject cam3 = new GameObject("_Camera_3rd_person", typeof(Camera), typeof(AudioListener));
		Off<Camera3rdPersonScript>(cam3);
		new GameObject("_Camera_1st_person", typeof(Camera), typeof(AudioListener));
		new GameObject("@SoundManager");
		GameObject player = new GameObject("LINDA_Player", typeof(HUD));
		player.tag = "Player";
		Off<GhostDetector>(player);
		Off<Vad_CharacterController>(player);
		linda = Off<Linda_Script>(player);
		// LINDA gets the cutscene clips: cutscene02 is ten seconds long and the rest two.
		GameObject body = new GameObject("LINDA", typeof(Animation));
		foreach (string clip in new[] { "cutscene01", "cutscene_dizzy", "cutscene_dizzy_noHP", "idle_tas" })
			Host.AddClip(body.animation, clip, 2);
		Host.AddClip(body.animation, "cutscene02", 10);
		new GameObject("Linda_body", typeof(Linda_morph), typeof(MegaMorphAnimator));
		new GameObject("SmartPhone");
		new GameObject("Phone_Light");
		new GameObject("LINDA-FPS", typeof(Animation));

		// The manager stays inactive until every field below is set, so its wake-up sees them.
		GameObject go = new GameObject("@Level_0_Tutorial_Manager");
		go.SetActive(false);
		Level_0_Tutorial_Manager m = manager = go.AddComponent<Level_0_Tutorial_Manager>();
		music = go.AddComponent<Level_0_Tutorial_Music>();
		m.movTexture = new MovieTexture { duration = 3 };
		Fill(m);
		Fill(music);
		// Prop already gave MusicSource one AudioSource; this adds a second, which
		// MusicFollowsTheStages reads as music2.
		music.MusicSource.AddComponent<AudioSource>();
		// rig is also made the default clip of the first cutscene object.
		Host.AddClip(m.cut01_GameObjct.animation, "rig", 2);
		m.cut01_GameObjct.animation.clip = m.cut01_GameObjct.animation["rig"].clip;
		Host.AddClip(m.PocongBoss.animation, "fall", 2);
		foreach (string clip in new[] { "dapur_kaget", "dapur_kotor", "dapur_rapi" })
			Host.AddClip(m.prop_dapur.animation, clip, 1, WrapMode.Loop);
		Host.AddClip(m.Kunti.animation, "duduk", 1, WrapMode.Loop);
		// The Kunti script gets only a mesh; the side-event test reads its ghostStatus through
		// KuntiScript.
		Off<Kunti_AI>(m.Kunti).GhostMesh = new GameObject("Kunti mesh");
		Off<MoveToTarget>(m.IRA);
		Off<Pintu>(m.ExitDoor);
		Off<Pintu>(m.Pintu1);
		// Event_trigger_013 and FlyingAI are added switched on, unlike the other scripts here.
		m.Trigger13.AddComponent<Event_trigger_013>();
		m.kecoaScript = m.kecoa.AddComponent<FlyingAI>();
		m.PocongScript_1 = Off<Pocong_Golok_AI>(m.Pocong1);
		m.PocongScript_2 = Off<Pocong_Golok_AI>(m.Pocong2);
		m.lilinScript_1 = Candle("lilin 1");
		m.lilinScript_2 = Candle("lilin 2");
		// A third candle, outside the manager's fields and already lit; the candle test
		// photographs it with the manager's two.
		candle3 = Candle("lilin 3");
		candle3.isOn = true;
		go.SetActive(true);
	}

	[Fact]
	public void StageFiveWithThePhoneRunsTheFallOnceAndReachesStageSix()
	{
		// Stage 5, no side events. The player starts at Pose 0.
		StartLevel(5, "00000000");
		Assert.Equal(0, linda.Pose);
		// Equipping gadget 1 gives Pose 9 and asuu 2 on the next frame.
		linda.gadgetEquipState = 1;
		Host.Frame();
		Assert.Equal(9, linda.Pose);
		Assert.Equal(2, manager.asuu);
		// Pose set back to 0 stays 0, so that reaction runs once; stage 6 follows within 70
		// frames.
		linda.Pose = 0;
		Host.Frame();
		Assert.Equal(0, linda.Pose);
		Assert.True(Host.RunUntil(() => level.subLevel == 6, 70));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void NewGameCutsceneGivesStageTwoThenTheCallCutsceneGivesThePhoneAndStageFour()
	{
		// Stage 1 plays the opening cutscene: status CUTSCENE and movement off until stage 2.
		StartLevel(1, "00000000");
		Assert.Equal(Level_Status.STATUS_CUTSCENE, Level_Status.GameStatus);
		Assert.False(((Vad_CharacterController)linda.GetComponent(typeof(Vad_CharacterController))).canMove);
		// Within 90 frames stage 2 arrives. Then play is back in game with movement on, door1
		// locked and subLevel 2 in the save file.
		Assert.True(Host.RunUntil(() => level.subLevel == 2, 90));
		Host.Frame();
		Assert.Equal(Level_Status.STATUS_INGAME, Level_Status.GameStatus);
		Assert.True(((Vad_CharacterController)linda.GetComponent(typeof(Vad_CharacterController))).canMove);
		Assert.True(manager.door1.locked);
		Assert.Contains("\"subLevel\": 2", File.ReadAllText(DreadOut.SaveGameFolder + "/" + DreadOut.gameSlot + ".savegame"));

		// Stage 3 is set by hand. Within 330 frames the call gives the phone (PunyaHape), turns
		// HpDiLantai off, marks IraCallSoundPlay, equips gadget 1, unlocks door1 and reaches stage
		// 4.
		level.subLevel = 3;
		Host.Frame();
		Assert.False(level.PunyaHape);
		Assert.True(Host.RunUntil(() => level.subLevel == 4, 330));
		Host.Frame();
		Assert.True(level.PunyaHape);
		Assert.False(manager.HpDiLantai.activeSelf);
		Assert.True(manager.IraCallSoundPlay);
		Assert.Equal(1, linda.gadgetEquipState);
		Assert.False(manager.door1.locked);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void SideEventsFollowTheStatusAndLimboAtStageSixSeatsKunti()
	{
		// Side events 0Td-0P00 at stage 6 give: tembok shown, prop_dapur on dapur_kotor, kecoa
		// hidden, candle 1 lit, candle 2 out and Pocong1 hidden.
		StartLevel(6, "0Td-0P00");
		Assert.True(manager.tembok.activeSelf);
		Assert.True(manager.prop_dapur.animation.IsPlaying("dapur_kotor"));
		Assert.False(manager.kecoa.activeSelf);
		Assert.True(manager.lilinScript_1.isOn);
		Assert.False(manager.lilinScript_2.isOn);
		Assert.False(manager.Pocong1.activeSelf);
		// After ten seconds index 1 turns from T to -, and tembok is hidden one frame later.
		Host.Seconds(10);
		Assert.Equal("0-d-0P00", level.SideEventStatus);
		Host.Frame();
		Assert.False(manager.tembok.activeSelf);

		// LIMBO at stage 6 moves to stage 7, writes K at index 0, sets the Kunti's ghostStatus to
		// 3, moves it to teleport7 and plays duduk.
		level.LIMBO = true;
		Host.Frames(2);
		Assert.Equal(7, level.subLevel);
		Assert.Equal("K-d-0P00", level.SideEventStatus);
		Assert.Equal(3, manager.KuntiScript.ghostStatus);
		Assert.Equal(manager.teleport7.position, manager.Kunti.transform.position);
		Assert.True(manager.Kunti.animation.IsPlaying("duduk"));

		// The WC trigger's "W" holds the player through the scream, then half-closes the door.
		Host.AddClip(manager.Kunti.animation, "jilat-scream", 2);
		Host.AddClip(manager.pintuWC.animation, "tutup-setengah", 1);
		new GameObject("AimTarget").tag = "AimTarget";
		// Fields are set inside Trigger's callback, before the WC trigger wakes. Its visual
		// trigger has already been touched by the aim target.
		Component wc = Trigger<Event_triggerWCjilat>(t =>
		{
			t.kunti = manager.Kunti;
			t.VisualTrigger = Trigger<Event_triggerWCJilatVisual>().gameObject;
			t.VisualTrigger.SendMessage("OnTriggerStay", Toucher("AimTarget"));
		});
		Host.Frame();
		// The player's touch writes W at index 3, sets Pose 8 and stops movement.
		wc.SendMessage("OnTriggerStay", Toucher("Player"));
		Host.Frames(2);
		Assert.Equal("K-dW0P00", level.SideEventStatus);
		Assert.Equal(8, linda.Pose);
		Vad_CharacterController controller = linda.GetComponent<Vad_CharacterController>();
		Assert.False(controller.canMove);
		// After 1.6 seconds index 3 is back to -, pintuWC plays tutup-setengah and movement
		// returns.
		Host.Seconds(1.6f);
		Assert.Equal("K-d-0P00", level.SideEventStatus);
		Assert.True(manager.pintuWC.animation.IsPlaying("tutup-setengah"));
		Assert.True(controller.canMove);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void OneCandleAloneGoesOutAgainAndThreeInOnePhotoEndTheLevel()
	{
		// Stage 14 with side events 00000PP0.
		StartLevel(14, "00000PP0");
		// One candle alone counts 1, then drops back to 0 a second later with the stage unchanged.
		manager.lilinScript_1.gameObject.SendMessageUpwards("Hit");
		Assert.Equal(1, manager.candle);
		Host.Seconds(1);
		Assert.Equal(0, manager.candle);
		Assert.Equal(14, level.subLevel);

		// All three candles are hit before the next frame, which gives stage 15; within 90 frames
		// FMV-Demo loads and tamat is set.
		foreach (LilinPuzzle l in new[] { manager.lilinScript_1, manager.lilinScript_2, candle3 })
			l.gameObject.SendMessageUpwards("Hit");
		Host.Frames(2);
		Assert.Equal(15, level.subLevel);
		Assert.True(Host.RunUntil(() => Application.loadedLevelName == "FMV-Demo", 90));
		Assert.True(level.tamat);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void MusicFollowsTheStages()
	{
		// Stage 1: both sources play, the second with Music02 at full volume and the first silent.
		StartLevel(1, "00000000");
		Component[] sources = music.MusicSource.GetComponents(typeof(AudioSource));
		AudioSource music1 = (AudioSource)sources[0], music2 = (AudioSource)sources[1];
		Assert.True(music1.isPlaying && music2.isPlaying);
		Assert.Equal(music.Music02, music2.clip);
		Assert.Equal(0f, music1.volume);
		Assert.Equal(1f, music2.volume);
		// Six seconds after stage 2 the two volumes have swapped. Stage 12 stops both sources.
		Assert.True(Host.RunUntil(() => level.subLevel == 2, 90));
		Host.Seconds(6);
		Assert.Equal(1f, music1.volume);
		Assert.Equal(0f, music2.volume);
		level.subLevel = 12;
		Host.Frame();
		Assert.False(music1.isPlaying || music2.isPlaying);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void OpeningMoviePlaysThenToBeContinuedThenTheMenuCredits()
	{
		// Booted to the menu rather than into the game.
		BootToMainMenu();
		begining_movie film = null;
		// Scene 3 is FMV-Demo with a five-second movie named demo and five seconds of audio.
		Host.RegisterScene(3, "FMV-Demo", () =>
		{
			GameObject go = new GameObject("FMV");
			go.SetActive(false);
			go.AddComponent<AudioSource>().clip = new AudioClip { length = 5 };
			film = go.AddComponent<begining_movie>();
			film.movie = new MovieTexture { name = "demo", duration = 5 };
			go.SetActive(true);
		});
		DreadOutMenu.SwitchScene("FMV");
		Application.LoadLevel("FMV-Demo");
		// By 3.5 seconds after the switch and load, the movie and audio play, the status is
		// STATUS_FMV and the movie shows by name.
		Host.Seconds(3.5f);
		Assert.True(film.movie.isPlaying && film.audio.isPlaying);
		Assert.Equal(Level_Status.STATUS_FMV, Level_Status.GameStatus);
		Assert.True(Host.Shows("<demo>"));
		// TO BE CONTINUED appears within 150 frames and is still shown after 9 more seconds. Then
		// the Menu scene loads with the team credits.
		Assert.True(Host.RunUntil(() => Host.Shows("TO BE CONTINUED"), 150));
		Host.Seconds(9);
		Assert.True(Host.Shows("TO BE CONTINUED"));
		Assert.True(Host.RunUntil(() => Host.Shows("DREADOUT DEVELOPMENT TEAM"), 60), Host.Describe());
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void IraWalksToHerTargetCriesWhenToldAndHoldsStillWhileTalking()
	{
		// Built before IRA wakes. Player is pointed at IRA's own transform.
		new GameObject("LINDA_Player").tag = "Player";
		GameObject voice = new GameObject("IRA_Voice", typeof(AudioSource));
		MegaMorphAnimator face = new GameObject("NPC_IRA_Body").AddComponent<MegaMorphAnimator>();
		GameObject go = new GameObject("IRA", typeof(CharacterController), typeof(Animation), typeof(HeadLookController), typeof(Ira));
		go.SetActive(false);
		MoveToTarget ira = go.AddComponent<MoveToTarget>();
		ira.Player = go.transform;
		ira.target = new GameObject("WP").transform;
		ira.target.position = new Vector3(3, 0, 3);
		ira.idle_Anim = new AnimationClip { length = 1, wrapMode = WrapMode.Loop };
		ira.walk_Anim = ira.run_Anim = ira.idle_Anim;
		ira.IRAceurik_bule = new AudioClip { length = 3 };
		ira.conv1_audio = new AudioClip { length = 6 };
		Host.AddClip(go.animation, "nangis_idle", 1, WrapMode.Loop);
		Host.AddClip(go.animation, "conv_01", 6);
		go.SetActive(true);

		// IRA walks toward the waypoint at (3,0,3) and is idling within 0.6 of it inside 150
		// frames; her head-look bend is then 1.
		Host.Frames(3);
		Assert.True(go.animation.IsPlaying("walk"));
		Assert.True(Host.RunUntil(() => go.animation.IsPlaying("idle"), 150));
		Assert.True(Vector3.Distance(go.transform.position, ira.target.position) <= 0.6f);
		Assert.Equal(1f, ira.Ira_headLook.maxBendingAngleX);

		// IraStatus 2 switches her to nangis_idle with the voice playing.
		ira.IraStatus = 2;
		Host.Frame();
		Assert.True(go.animation.IsPlaying("nangis_idle"));
		Assert.True(voice.audio.isPlaying);

		// Talking(1) starts conv_01 and the conv_1 face clip at once.
		ira.StartCoroutine(ira.Talking(1));
		Assert.Equal("conv_1", face.playingClip);
		Assert.True(go.animation.IsPlaying("conv_01"));
		// While talking she stays near (3,0,3) despite the moved target, through the six-second
		// conv1_audio. By 6.5 seconds talking is over, the face shows senyum2 and she walks again.
		ira.target.position = new Vector3(0, 0, -5);
		Host.Seconds(6);
		Assert.True(ira.talking);
		Assert.True(Vector3.Distance(go.transform.position, new Vector3(3, 0, 3)) <= 0.6f);
		Host.Seconds(0.5f);
		Assert.False(ira.talking);
		Assert.Equal("senyum2", face.playingClip);
		Host.Frames(3);
		Assert.True(go.animation.IsPlaying("walk"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void CatWithItsSideEventComesOutAndFollowsLindaWhileSheIsInSight()
	{
		// Side events 0000C000 put C at index 4.
		BootInGame("0000C000");
		GameObject seen = new GameObject("LindaDetection", typeof(SphereCollider));
		seen.tag = "LindaDetection";
		seen.transform.position = new Vector3(0, 0, 6);
		// Made solid so the cat's sight checks can hit the detection sphere.
		Host.MakeSolid(seen.collider, 0.5f);
		GameObject go = new GameObject("Kucing", typeof(CharacterController), typeof(Animation));
		go.transform.position = new Vector3(20, 0, 0);
		go.SetActive(false);
		Kucing cat = go.AddComponent<Kucing>();
		cat.mask = 1;
		cat.WPtarget = new GameObject("cat WP").transform;
		cat.CatRespawn = new GameObject("cat respawn").transform;
		foreach (string clip in new[] { "walk", "idle_1", "idle_2" })
			Host.AddClip(go.animation, clip, 1, WrapMode.Loop);
		go.SetActive(true);

		// The cat at (20,0,0) points WPtarget at the detection, walks, and is idling within
		// minDistance inside 90 frames.
		Host.Frames(2);
		Assert.True(cat.IsActive);
		Assert.True(cat.visible);
		Assert.Equal(seen.transform.position, cat.WPtarget.position);
		Assert.True(go.animation.IsPlaying("walk"));
		Assert.True(Host.RunUntil(() => go.animation.IsPlaying("idle_1"), 90));
		Assert.True(cat.distance <= cat.minDistance);

		// The wall sits between the cat and the detection's new place at (6,0,6). The cat loses
		// sight, and WPtarget stays at the last seen point (0,0,6).
		GameObject wall = new GameObject("wall", typeof(SphereCollider));
		wall.transform.position = new Vector3(2, 0.2f, 5.5f);
		Host.MakeSolid(wall.collider, 0.5f);
		seen.transform.position = new Vector3(6, 0, 6);
		Host.Frames(10);
		Assert.False(cat.visible);
		Assert.Equal(new Vector3(0, 0, 6), cat.WPtarget.position);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void SoundFadesInAfterTheStartFollowsTheCameraAndFadesOutAtTheEnd()
	{
		// SoundManager is added last, after the listeners, the player and the audio_sfx source
		// exist.
		BootInGame("00000000");
		AudioListener tpv = new GameObject("_Camera_3rd_person", typeof(AudioListener)).GetComponent<AudioListener>();
		AudioListener fpv = new GameObject("_Camera_1st_person", typeof(AudioListener)).GetComponent<AudioListener>();
		GameObject sounds = new GameObject("@SoundManager");
		linda = Off<Linda_Script>(new GameObject("LINDA_Player"));
		GameObject sfx = new GameObject("sfx", typeof(AudioSource));
		sfx.tag = "audio_sfx";
		sounds.AddComponent<SoundManager>();

		// Volume stays 0 for five frames. By 1.5 seconds later the listener is part way up and the
		// sfx is at 1, and the listener reaches full volume within 90 more frames.
		Host.Frames(5);
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal(0f, sfx.audio.volume);
		Host.Seconds(1.5f);
		Assert.InRange(AudioListener.volume, 0.1f, 0.9f);
		Assert.Equal(1f, sfx.audio.volume);
		Assert.True(tpv.enabled && !fpv.enabled);
		Assert.True(Host.RunUntil(() => AudioListener.volume == 1, 90));

		// Until this switch, only the third-person listener is enabled.
		linda.Cam1stPerson = true;
		Host.Frame();
		Assert.True(fpv.enabled && !tpv.enabled);
		// tamat brings the volume down to about half within half a second.
		level.tamat = true;
		Host.Seconds(0.5f);
		Assert.InRange(AudioListener.volume, 0.4f, 0.6f);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void OcclusionAreasShowTheirObjectsAndTheGraveyardOnlyAtStageEleven()
	{
		// Stage 11. The area objects are filled before the manager wakes.
		BootInGame("00000000");
		level.subLevel = 11;
		GameObject go = new GameObject("Occlusion_Manager_LV01");
		go.SetActive(false);
		OcclusionManager_LV01 areas = go.AddComponent<OcclusionManager_LV01>();
		Fill(areas);
		go.SetActive(true);
		OcclusionTrigger trigger = new GameObject("area 8").AddComponent<OcclusionTrigger>();
		trigger.CullingAreaNumber = 8;
		GameObject player = new GameObject("LINDA_Player", typeof(CharacterController));
		player.tag = "Player";
		Host.Frame();

		// A stay from a collider that is not the player leaves the area at 0.
		trigger.gameObject.SendMessage("OnTriggerStay", new GameObject("cat", typeof(SphereCollider)).collider);
		Host.Frame();
		Assert.Equal(0, areas.CurrentArea);
		Assert.True(areas.Object_1.activeSelf);
		// The player entering area 8 hides Object_1 and Object_8 and shows 7, 9 and 10.
		trigger.gameObject.SendMessage("OnTriggerStay", player.collider);
		Host.Frame();
		Assert.Equal(8, areas.CurrentArea);
		Assert.False(areas.Object_1.activeSelf || areas.Object_8.activeSelf);
		Assert.True(areas.Object_7.activeSelf && areas.Object_9.activeSelf && areas.Object_10.activeSelf);
		Assert.True(areas.Object_Kuburan.activeSelf);
		// Object_Kuburan shows only while the stage is 11.
		level.subLevel = 12;
		Host.Frame();
		Assert.False(areas.Object_Kuburan.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LampFlickersByItsTableRainBurstsHotDropsLookAtTurnsAndTheLogoShowsLate()
	{
		// On the first frame the lamp takes the table's first entry, 0.2. It reads 1 at 0.6
		// seconds.
		ByarPet lamp = new GameObject("lamp", typeof(Light)).AddComponent<ByarPet>();
		lamp.minLightIntensity = 0.2f;
		lamp.manualFlickerTable = new[] { 0.2f, 0.5f };
		// Energy 20 marks the hot particle against the cool ones' 5.
		Particle cool = new Particle { energy = 5, position = Vector3.one };
		Particle hot = new Particle { energy = 20, position = new Vector3(4, 0, 0) };
		// The hot particle is removed, leaving two, and one more spark-tagged object appears at
		// its position.
		rainscript rain = new GameObject("rain", typeof(ParticleEmitter)).AddComponent<rainscript>();
		rain.particleEmitter.particles = new[] { cool, hot, cool };
		GameObject spark = new GameObject("spark");
		spark.tag = "spark";
		rain.explosionObject = spark.transform;
		LookAt look = new GameObject("eyes").AddComponent<LookAt>();
		look.target = new GameObject("seen").transform;
		look.target.position = new Vector3(5, 0, 0);
		GameObject logo = new GameObject("logo", typeof(Renderer), typeof(LogoFix));

		// LookAt turns the eyes to face +x, toward the target at (5,0,0). The logo's renderer
		// stays off until the 0.6 second mark.
		Host.Frame();
		Assert.Equal(0.2f, lamp.light.intensity);
		Assert.Equal(2, rain.particleEmitter.particleCount);
		GameObject[] sparks = GameObject.FindGameObjectsWithTag("spark");
		Assert.Equal(2, sparks.Length);
		Assert.Equal(hot.position, sparks[1].transform.position);
		Assert.True(Vector3.Distance(Vector3.right, look.transform.forward) < 0.001f);
		Assert.False(logo.renderer.enabled);
		// By 0.6 seconds the lamp is at 1 and the logo renderer is on.
		Host.Seconds(0.6f);
		Assert.Equal(1f, lamp.light.intensity);
		Assert.True(logo.renderer.enabled);
		// With flicker off, the lamp settles at maxLightIntensity, 0.7.
		lamp.flickerEnabled = false;
		lamp.maxLightIntensity = 0.7f;
		Host.Frame();
		Assert.Equal(0.7f, lamp.light.intensity);
		Assert.Empty(Host.Errors);
	}
}
