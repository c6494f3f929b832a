/*
 * Declares serializable enums that serve as state and mode codes. Several of them share a NONE,
 * OPEN, WAIT, CLOSE and EXIT sequence. MS lists menu screens, RotationAxes lists mouse axes and
 * CONVTYPE lists conversation modes.
 */
using System;

/// <summary>
/// TS moves through DEVTITLE, PRESENT and TITLE to EXIT, with NONE as the zero value that an
/// unassigned field holds.
/// </summary>
[Serializable]
public enum TS {
	NONE = 0,
	DEVTITLE = 1,
	PRESENT = 2,
	TITLE = 3,
	EXIT = 4,
}
/// <summary>
/// CS, SS and TUTS give the same five names the same numbers, so casting one to another through int
/// keeps the stage name.
/// </summary>
[Serializable]
public enum CS {
	NONE = 0,
	OPEN = 1,
	WAIT = 2,
	CLOSE = 3,
	EXIT = 4,
}
[Serializable]
public enum SS {
	NONE = 0,
	OPEN = 1,
	WAIT = 2,
	CLOSE = 3,
	EXIT = 4,
}
/// <summary>
/// Menu states from 0 to 40; code that compares or stores these as ints depends on the numbers
/// staying fixed, so new states should be appended.
/// </summary>
[Serializable]
public enum MS {
	None = 0,
	SelectLanguage = 1,
	MainMenu = 2,
	NewGame = 3,
	NewGameSlot = 4,
	OldGameSlot = 5,
	StartGame = 6,
	ContinueGame = 7,
	LoadGame = 8,
	Gallery = 9,
	GalleryStart = 10,
	PictureViewer = 11,
	PicturePostFB = 12,
	GalleryInfo = 13,
	Settings = 14,
	AudioSetting = 15,
	GraphicsSettings = 16,
	BrightnessSetting = 17,
	GameSettings = 18,
	SetControls = 19,
	OnlineProfiles = 20,
	OnlineProfilesDO = 21,
	OnlineProfilesDOLogin = 22,
	OnlineProfilesDOLogingin = 23,
	OnlineProfilesDORegister = 24,
	OnlineProfilesDORegistering = 25,
	OnlineProfilesFB = 26,
	OnlineProfilesFBAsk = 27,
	OnlineProfilesFBLogingin = 28,
	OnlineProfilesFBLoginDone = 29,
	OnlineProfilesFBREgister = 30,
	OnlineProfilesTW = 31,
	OnlineProfilesYT = 32,
	OnlineProfilesWebStatus = 33,
	Credits = 34,
	Exit = 35,
	Donate = 36,
	PauseMenu = 37,
	ConfirmBackToMenu = 38,
	HowToPlay = 39,
	ShareFacebook = 40,
}
/// <summary>
/// MouseXAndY is zero, so an unset field of this type defaults to both axes.
/// </summary>
[Serializable]
public enum RotationAxes {
	MouseXAndY = 0,
	MouseX = 1,
	MouseY = 2,
}
/// <summary>
/// NONE is zero and is what an unassigned field holds.
/// </summary>
[Serializable]
public enum CONVTYPE {
	NONE = 0,
	WAIT_SPACEBAR = 1,
	CLOSE_KEY = 2,
	DIALOG = 3,
	OPTION = 4,
	WAIT_DIALOG = 5,
	IDLE = 6,
}
[Serializable]
public enum TUTS {
	NONE = 0,
	OPEN = 1,
	WAIT = 2,
	CLOSE = 3,
	EXIT = 4,
}
