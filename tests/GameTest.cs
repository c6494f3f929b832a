using System;
using System.IO;
using StandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh start of the program for each test: the engine and the game's statics reset, with the
/// player prefs and the game folder in a temporary directory.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string Dir;

	protected GameTest()
	{
		Dir = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Dir);
		Host.PrefsFile = Path.Combine(Dir, "prefs.txt");
		Application.dataPath = Path.Combine(Dir, "Game_Data");
		Host.Reset(typeof(MenuController).Assembly);
	}

	public void Dispose()
	{
		try { Directory.Delete(Dir, true); } catch (IOException) { }
	}

	/// <summary>Ends the run and starts the program again, keeping the prefs and files.</summary>
	protected void Restart()
	{
		Host.Reset(typeof(MenuController).Assembly);
		Program.Boot();
	}

	/// <summary>Boots to the main menu, answering the first-run pages in English.</summary>
	protected void BootToMainMenu()
	{
		Program.Boot();
		Assert.True(Host.RunUntil(() => Host.Shows("NEW GAME") || Host.Shows("ENGLISH"), 600), Host.Describe());
		if (Host.Shows("ENGLISH"))
		{
			Go("ENGLISH");
			Assert.True(Host.Click("CONFIRM"));
		}
		Assert.True(Host.RunUntil(() => Host.Shows("NEW GAME"), 10), Host.Describe());
	}

	/// <summary>Clicks each button in turn, stepping a frame after each so its page shows.</summary>
	protected static void Go(params string[] buttons)
	{
		foreach (string b in buttons)
		{
			Assert.True(Host.Click(b), b + "\n" + Host.Describe());
			Host.Frame();
		}
	}

	/// <summary>Fails with the scripts' exceptions, if any were thrown inside engine calls.</summary>
	protected static void NoErrors()
	{
		Assert.True(Host.Errors.Count == 0, string.Join("\n", Host.Errors));
	}

	protected static Component Find(string name, Type type)
	{
		return GameObject.Find(name).GetComponent(type);
	}

	protected static GameObject Make(string name, Transform parent = null, params Type[] types)
	{
		GameObject go = new GameObject(name, types);
		if (parent != null) go.transform.parent = parent;
		return go;
	}

	/// <summary>A trigger object with a box collider and this script, set up before its Awake.</summary>
	protected static T Trigger<T>(Action<T> set = null) where T : Component
	{
		GameObject go = Make(typeof(T).Name, null, typeof(BoxCollider));
		go.SetActive(false);
		T trigger = go.AddComponent<T>();
		if (set != null) set(trigger);
		go.SetActive(true);
		return trigger;
	}

	/// <summary>The player, its aim target and a stray object, by tag.</summary>
	protected static Collider Toucher(string tag)
	{
		GameObject go = tag == "Untagged" ? new GameObject("Rock") : GameObject.FindWithTag(tag);
		return go.GetComponent<Collider>() ?? go.AddComponent<SphereCollider>();
	}

	/// <summary>The kept status and menu objects as a started game has them, in game at this stage.</summary>
	protected static Level_Status LevelStatus(int subLevel)
	{
		Level_Status level = Program.BuildBootScene(string.Empty);
		Host.Frame();
		level.NewGame();
		level.subLevel = subLevel;
		Level_Status.GameStatus = Level_Status.STATUS_INGAME;
		return level;
	}

	/// <summary>
	/// The player with everything her scripts' Awake and Start look up by name; her first-person
	/// camera, camera target and stand and crouch points sit on her at eye and crouch height.
	/// </summary>
	protected static Linda_Script Player()
	{
		Make("_Camera_3rd_person", null, typeof(AudioListener), typeof(Camera), typeof(Light), typeof(GrayscaleEffect),
			typeof(AudioReverbFilter), typeof(AudioLowPassFilter), typeof(Tonemapping), typeof(Camera3rdPersonScript));
		Make("@SoundManager", null, typeof(SoundManager));
		foreach (string name in new[] { "Seragam_lin", "Rok_lin", "Linda_Sepatu", "Kebaya_Torso", "Kebaya_Leg", "HotPants",
			"Linda_jeans", "sendal", "Tas", "Kaos", "Cam_focus", "SmartPhone", "SLR", "HandyCam", "SmartPhone-FPS", "HandyCam-FPS", "LINDA_HAND" })
			Make(name);
		Make("AimTarget").tag = "AimTarget";
		Make("Linda_body", null, typeof(MegaMorphAnimator), typeof(Linda_morph));
		GameObject model = Make("LINDA", null, typeof(Animation), typeof(HeadLookController));
		foreach (string clip in new[] { "walk_cautious", "walk_cautious_tas", "walk_HP", "walk_SLR", "walk_handycam", "idle_tas", "idle_HP",
			"run_tas", "run_HP", "stand_crouch", "crouch_stand", "crouch_idle", "crouch_forward", "HP_aim", "HP_off" })
			Host.AddClip(model.animation, clip, 1, WrapMode.Loop);
		foreach (string clip in new[] { "hit_1", "limbo_wakeup", "kecoa", "door2_out_open", "door2_out_close" })
			Host.AddClip(model.animation, clip, 1);
		Host.AddClip(model.animation, "defeat", 2);
		Transform bone = model.transform;
		foreach (string name in new[] { "Bip01", "Bip01 Pelvis", "Bip01 Spine", "Bip01 Spine1", "Bip01 Neck", "Bip01 R Clavicle",
			"Bip01 R UpperArm", "Bip01 R Forearm", "Bip01 R Hand" })
		{
			bone = Make(name, bone).transform;
			if (name == "Bip01 R Clavicle" || name == "Bip01 R Hand") bone.gameObject.AddComponent<HeadLookController>();
		}
		Make("LINDA-FPS", null, typeof(Animation));

		GameObject player = Make("LINDA_Player", null, typeof(CharacterController), typeof(HUD),
			typeof(Character_Motor), typeof(Vad_CharacterController));
		player.tag = "Player";
		Linda_Script linda = player.AddComponent<Linda_Script>();
		linda.Sounds = new[] { Make("Heartbeat", player.transform, typeof(AudioSource)).audio, Make("Voice", player.transform, typeof(AudioSource)).audio };
		Make("_Camera_1st_person", player.transform, typeof(Camera), typeof(AudioListener), typeof(GrayscaleEffect), typeof(GlowEffect),
			typeof(MotionBlur), typeof(Tonemapping)).transform.localPosition = new Vector3(0, 1.6f, 0);
		Make("@Linda CamTarget", player.transform).transform.localPosition = new Vector3(0, 1.6f, 0);
		Make("@point_stand", player.transform).transform.localPosition = new Vector3(0, 1.6f, 0);
		Make("@point_crouch", player.transform).transform.localPosition = new Vector3(0, 1f, 0);
		return linda;
	}
}
