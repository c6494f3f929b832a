using System;
using UnityEngine;

/// <summary>
/// The game's static settings: language, sound, picture and control settings, the current
/// profile and the online profile state. DO_INIT reads them back from the PlayerPrefs keys that
/// MenuController writes, with first-run values where a key is absent.
/// </summary>
public static class DreadOut
{
	public const int LANG_ENGLISH = 0;

	public const int LANG_INDONESIA = 1;

	public static int language = LANG_ENGLISH;

	// Sound volumes 0..100 (the sliders' range); Level_Status scales them by 0.01.
	public static int sfxVolume = 100;

	public static int musicVolume = 100;

	public static int voVolume = 100;

	// 0..100; the exposure is brightness / 20, so 20 gives the neutral exposure 1.
	public static int brightness = 20;

	public static bool subTitle = true;

	public static int mouseSensitivity = 100;

	public static bool invertMouseX;

	public static bool invertMouseY;

	// Graphics page values, first-run values as MenuController's own copies start.
	public static int screenResolution;

	public static int graphicQuality;

	public static bool imageEffect;

	public static int renderingMethod;

	public static int levelOfDetail;

	public static bool DOF_effect = true;

	public static bool SSAO_effect = true;

	public static bool Noise_effect = true;

	public static bool AntiAlias = true;

	public static bool ColorCorrection_effect = true;

	public static bool Vignette_effect = true;

	public static bool VolumeLight_effect = true;

	// 1 until the first-run language and brightness pages have been confirmed.
	public static int firstPlay = 1;

	public static string playerName = string.Empty;

	// The slot key ("Slot1".."Slot5") chosen on the new-game page.
	public static string newSlot = string.Empty;

	// The slot key of the game being played; the save file is named after it.
	public static string gameSlot = string.Empty;

	// Online profiles
	public static bool FB_LoggedIn;

	public static string FB_MagicToken = string.Empty;

	public static string FBUserID = string.Empty;

	public static string FBUserName = string.Empty;

	public static bool sharedFB;

	public static bool TW_LoggedIn;

	public static bool DO_LoggedIn;

	public static int DO_Registered;

	// Sent with the account forms as myform_hash.
	public static string hash = "game-form";

	// The account server (a stand-in on this machine).
	public static string DO_URL = "http://localhost:8089/login";

	public static string DO_URLREGISTER = "http://localhost:8089/register";

	// Placeholder addresses.
	public static string FB_URI = "https://example.com/game/facebook-token";

	public static string GREENLIGHT_URL = "https://example.com/game/greenlight";

	public static string INDIEGOGO_URL = "https://example.com/game/indiegogo";

	/// <summary>
	/// Where HP_Image_Capture writes shotN.png; ends with a separator, so file names are appended.
	/// </summary>
	public static string CaptureFolder
	{
		get { return Application.dataPath + "/../Shots/"; }
	}

	/// <summary>
	/// Holds SlotN.savegame; SaveLoad.Save creates it when missing.
	/// </summary>
	public static string SaveGameFolder
	{
		get { return Application.dataPath + "/../SaveGame"; }
	}

	public static void DO_INIT()
	{
		firstPlay = ReadInt("firstPlay", 1);
		language = ReadInt("language", LANG_ENGLISH);
		brightness = ReadInt("brightness", 20);
		sfxVolume = ReadInt("SFXVolume", 100);
		musicVolume = ReadInt("MusicVolume", 100);
		voVolume = ReadInt("VOVolume", 100);
		mouseSensitivity = ReadInt("mouseSensitivity", 100);
		invertMouseX = ReadInt("invertMouseX", 0) == 1;
		invertMouseY = ReadInt("invertMouseY", 0) == 1;
		subTitle = ReadInt("subTitle", 1) == 1;
		screenResolution = ReadInt("screenResolution", 0);
		graphicQuality = ReadInt("graphicQuality", 0);
		imageEffect = ReadInt("imageEffect", 0) == 1;
		renderingMethod = ReadInt("renderingMethod", 0);
		levelOfDetail = ReadInt("levelOfDetail", 0);
		DOF_effect = ReadInt("DOF_effect", 1) == 1;
		SSAO_effect = ReadInt("SSAO_effect", 1) == 1;
		Noise_effect = ReadInt("Noise_effect", 1) == 1;
		AntiAlias = ReadInt("AntiAlias", 1) == 1;
		ColorCorrection_effect = ReadInt("ColorCorrection_effect", 1) == 1;
		Vignette_effect = ReadInt("Vignette_effect", 1) == 1;
		VolumeLight_effect = ReadInt("VolumeLight_effect", 1) == 1;
		DO_Registered = ReadInt("DO_Registered", 0);
		FB_MagicToken = ReadString("FB_MagicToken", string.Empty);
		// The last profile played and its name ("Slot2" holds the player's name).
		gameSlot = ReadString("GameSlot", string.Empty);
		playerName = (gameSlot != string.Empty) ? ReadString(gameSlot, string.Empty) : string.Empty;
	}

	private static int ReadInt(string key, int firstRun)
	{
		return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) : firstRun;
	}

	private static string ReadString(string key, string firstRun)
	{
		return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key) : firstRun;
	}
}
