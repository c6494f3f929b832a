/*
 * Drives the main menu through the new game, load game and settings pages, then checks what each
 * path leaves in PlayerPrefs, the slot save files, Level_Status and the static DreadOut fields.
 * Several tests save, call Restart and then assert the values read back once the menu is up again,
 * so a value held only in memory fails them. NewGame is the shared path for the tests that need a
 * running game with a named slot.
 */
using System.IO;
using StandIn;
using UnityEngine;
using Xunit;

public class SettingsTests : GameTest
{
	/// <summary>
	/// Looks the object up again on every read, so no reference is held across Restart or a scene
	/// load.
	/// </summary>
	static Level_Status Status { get { return (Level_Status)Find("@Level_Status", typeof(Level_Status)); } }

	/// <summary>
	/// Builds the save path for a slot under Dir. For example, "Slot1" gives
	/// Dir/SaveGame/Slot1.savegame, the file the K key test reads back.
	/// </summary>
	string SlotFile(string slot) { return Path.Combine(Dir, "SaveGame", slot + ".savegame"); }

	/// <summary>From the main menu: NEW GAME on the first empty slot, typing the name, OK.</summary>
	static void NewGame(string name)
	{
		// Registers scene 2 under the name "Level" with no setup, which the callers' checks of
		// Application.loadedLevelName expect after OK.
		Host.RegisterScene(2, "Level", () => { });
		Go("NEW GAME", "...", "<Enter Your Name>");
		Host.Type(name);
		Go("OK");
		Host.Frames(3);
	}

	[Fact]
	public void NewGameOnAnEmptySlotStartsTheGameScene()
	{
		BootToMainMenu();
		NewGame("Linda");
		Assert.Equal("Level", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("DreadOutMenu").GetComponent("GameController"));
		// The typed name is stored under the first slot key, GameSlot names that slot, and the
		// stage starts at 1.
		Assert.Equal("Linda", PlayerPrefs.GetString("Slot1"));
		Assert.Equal("Slot1", PlayerPrefs.GetString("GameSlot"));
		Assert.Equal(1, Status.subLevel);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void OccupiedSlotAsksOverwriteAndShortNamesKeepTheNamePage()
	{
		// Pre-filling Slot1 makes the first slot occupied, so choosing it must ask to overwrite
		// before the name page appears.
		PlayerPrefs.SetString("Slot1", "Old");
		BootToMainMenu();
		Host.RegisterScene(2, "Level", () => { });
		Go("NEW GAME", "Old");
		Assert.True(Host.Shows("OVERWRITE Old ?"));
		Go("NO");
		Assert.True(Host.Shows("START NEW GAME"));
		Go("Old", "YES", "<Enter Your Name>");
		// The padded two-letter name is not accepted: the page stays on PROFILE SETTING, the scene
		// stays Menu, and only the second name "Lina" reaches Slot1.
		Host.Type(" Li ");
		Go("OK");
		Assert.True(Host.Shows("PROFILE SETTING"));
		Assert.Equal("Menu", Application.loadedLevelName);
		Host.Type("Lina");
		Go("OK");
		Host.Frames(3);
		Assert.Equal("Lina", PlayerPrefs.GetString("Slot1"));
		Assert.Equal("Level", Application.loadedLevelName);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void KAndTriggersSaveTheSlotFile()
	{
		BootToMainMenu();
		NewGame("Linda");
		// The player object is made under the name LINDA_Player with z = 3 and subLevel is set to
		// 4, so the slot file read back after K must carry both values.
		new GameObject("LINDA_Player").transform.position = new Vector3(1, 2, 3);
		Status.subLevel = 4;
		Host.Press("k");
		SaveLoad.Load(SlotFile("Slot1"));
		Assert.Equal(4, SaveLoad.data.subLevel);
		Assert.Equal(3f, SaveLoad.data.Linda_pos_z);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AfterARestartLoadGameListsTheNameAndRestoresTheSave()
	{
		BootToMainMenu();
		NewGame("Linda");
		Transform player = new GameObject("LINDA_Player").transform;
		player.position = new Vector3(5, 0, 7);
		player.rotation = Quaternion.Euler(0, 90, 0);
		Status.subLevel = 3;
		Status.PunyaHape = true;
		Status.KostumJeans = true;
		Host.Press("k");

		// After Restart the scene is registered again before LOAD GAME, and the slot name, flags,
		// position and GameSlot must all come from the file saved before the restart.
		Restart();
		Host.RegisterScene(2, "Level", () => { });
		Assert.True(Host.RunUntil(() => Host.Shows("NEW GAME"), 600));
		Go("LOAD GAME", "Linda");
		Host.Frames(2);
		Assert.Equal("Level", Application.loadedLevelName);
		Level_Status level = Status;
		Assert.Equal(3, level.subLevel);
		Assert.True(level.PunyaHape && level.KostumJeans);
		Assert.Equal(7f, level.Linda_pos_z);
		// The heading as the tutorial level turns the player back.
		Assert.Equal(90f, Quaternion.EulerAngles(0, level.Linda_rot_y, 0).eulerAngles.y, 3);
		Assert.Equal("Slot1", PlayerPrefs.GetString("GameSlot"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LoadingASlotLeavesTheOtherSlotsNames()
	{
		// The path declines overwriting Ana, backs out and loads Budi, so only GameSlot changes to
		// Slot2 while Slot1 keeps its name.
		PlayerPrefs.SetString("Slot1", "Ana");
		PlayerPrefs.SetString("Slot2", "Budi");
		BootToMainMenu();
		Go("NEW GAME", "Ana", "NO", "BACK", "LOAD GAME", "Budi");
		Assert.Equal("Ana", PlayerPrefs.GetString("Slot1"));
		Assert.Equal("Slot2", PlayerPrefs.GetString("GameSlot"));
	}

	[Fact]
	public void SoundPageConfirmSavesAndCancelLeavesTheSavedValues()
	{
		BootToMainMenu();
		Go("SETTINGS", "SOUND SETTINGS");
		// Slider 0 at 40 gives MasterVolume 0.4 and SFXVolume 40. Slider 1 at 30.7 is kept as the
		// whole number 30, so MusicVolume reads 0.3 to three places, not 0.307.
		Host.Slide(0, 40);
		Host.Slide(1, 30.7f);
		Host.Frame();
		Assert.Equal(0.4f, Status.MasterVolume, 3);
		Assert.Equal(0.3f, Status.MusicVolume, 3);
		Go("CONFIRM", "SOUND SETTINGS");
		// The second visit moves slider 0 to 90 and then cancels, and PlayerPrefs still holds the
		// confirmed 40.
		Host.Slide(0, 90);
		Go("CANCEL");
		Assert.Equal(40, PlayerPrefs.GetInt("SFXVolume"));

		Restart();
		Assert.True(Host.RunUntil(() => Host.Shows("NEW GAME"), 600));
		Assert.Equal(40, DreadOut.sfxVolume);
		Assert.Equal(30, DreadOut.musicVolume);
		Assert.Equal(0.4f, Status.MasterVolume, 3);
	}

	[Fact]
	public void GameSettingsSaveSensitivitySubtitlesAndLanguage()
	{
		BootToMainMenu();
		Go("SETTINGS", "GAME SETTINGS");
		Host.Slide(0, 60);
		Assert.True(Host.Click(11)); // subtitles arrow
		Host.Frame();
		Assert.True(Host.Click(15)); // language arrow
		Host.Frame();
		// After the language arrow the page is already in Indonesian, so the confirm label is
		// TETAPKAN and the settings heading is PENGATURAN.
		Assert.True(Host.Shows("Indonesia"));
		Go("TETAPKAN");
		Assert.True(Host.Shows("PENGATURAN"));

		Restart();
		// The menu returning in Indonesian shows that the language was saved. Sensitivity 60 is
		// held both as the DreadOut value and as a float on Level_Status.
		Assert.True(Host.RunUntil(() => Host.Shows("GAME BARU"), 600), Host.Describe());
		Assert.Equal(60, DreadOut.mouseSensitivity);
		Assert.False(DreadOut.subTitle);
		Assert.Equal(60f, Status.mouseSensitivity);
	}

	[Fact]
	public void GraphicsPageKeepsCopiesUntilConfirmSavesAllTwelveKeys()
	{
		BootToMainMenu();
		Go("SETTINGS", "GRAPHICS SETTINGS");
		Assert.True(Host.Click(13)); // depth of field arrow
		Host.Frame();
		Assert.True(Host.Click(11)); // resolution arrow
		Host.Frame();
		Assert.True(Host.Shows("Off") && Host.Shows("640x480"));
		// The arrow changes appear on the page, yet DOF is still on in DreadOut and Level_Status
		// until a confirm. CANCEL drops them, and the second visit changes only DOF.
		Assert.True(DreadOut.DOF_effect && Status.DOF_effect);
		Go("CANCEL", "GRAPHICS SETTINGS");
		Assert.True(Host.Click(13));
		Host.Frame();
		Go("CONFIRM");
		Host.Frame();
		Assert.False(DreadOut.DOF_effect);
		Assert.False(Status.DOF_effect);
		// The resolution stays at index 0 because its change was cancelled, and the screen width
		// read after confirm is 1024.
		Assert.Equal(0, DreadOut.screenResolution);
		string[] keys = { "screenResolution", "graphicQuality", "imageEffect", "renderingMethod", "levelOfDetail",
			"DOF_effect", "SSAO_effect", "Noise_effect", "AntiAlias", "ColorCorrection_effect", "Vignette_effect", "VolumeLight_effect" };
		// All twelve keys must exist after one confirm, not only the one that changed.
		foreach (string key in keys)
			Assert.True(PlayerPrefs.HasKey(key), key);
		Assert.Equal(0, PlayerPrefs.GetInt("DOF_effect"));
		Assert.Equal(1024, Screen.width);
	}

	[Fact]
	public void ControlsPageBackGoesToGameSettings()
	{
		BootToMainMenu();
		MenuController menu = (MenuController)Find("DreadOutMenu", typeof(MenuController));
		menu.ChangeState(MS.SetControls); // no page leads here
		Host.Frame();
		Assert.True(Host.Shows("CONTROL CONFIGURATION") && Host.Shows("Mouse1"));
		// BACK from the controls page lands on the game settings page, the one that shows MOUSE
		// SENSITIVITY.
		Go("BACK");
		Assert.True(Host.Shows("MOUSE SENSITIVITY"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void BrightnessFromSettingsSetsTheCameraExposure()
	{
		BootToMainMenu();
		Go("SETTINGS", "GRAPHICS SETTINGS", "ADJUST BRIGHTNESS");
		// Slider value 50 sets the exposure to 2.5 at once, before CONFIRM, and the raw 50 is what
		// gets stored under brightness.
		Host.Slide(0, 50);
		Assert.Equal(2.5f, Camera.main.GetComponent<Tonemapping>().exposureAdjustment);
		Go("CONFIRM");
		Assert.True(Host.Shows("GRAPHICS SETTINGS"));
		Assert.Equal(50, PlayerPrefs.GetInt("brightness"));
	}
}
