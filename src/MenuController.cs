/*
 * Runs the game's front-end menu as a state machine. ChangeState records an MS value, picks the
 * background movie and points DelegateGUI at one M_ method. OnGUI calls that method on every GUI
 * pass, inside a matrix that scales a fixed design size to the screen. Each M_ method draws its
 * screen and handles its own buttons, mostly by calling ChangeState again, so a transition happens
 * mid-draw and shows on the next pass. Settings pages write DreadOut statics and PlayerPrefs,
 * login and posting flows step through the shared logState and infoState counters, and coroutines
 * fill buffers that later passes read.
 */
using System;
using System.Collections;
using System.IO;
using Boo.Lang;
using UnityEngine;
using UnityScript;

[Serializable]
public class MenuController : MonoBehaviour
{
	/// <summary>
	/// The movie drawn behind the current screen. ChangeState sets it back to background1 on every
	/// change and clears it only for the language and brightness screens. While it is null,
	/// drawBackground draws neither the movie nor the corner label.
	/// </summary>
	private MovieTexture background;

	/// <summary>
	/// The one looping menu movie loaded by LoadRes. background normally refers to this same
	/// object, so stopping either reference stops the same movie.
	/// </summary>
	private MovieTexture background1;

	/// <summary>
	/// Facebook profile image set by LoadPic once its download finishes. It stays null until then,
	/// which is why every draw of it is guarded by a check.
	/// </summary>
	private Texture FBProfilePicture;

	private Texture2D title;

	private Texture2D logo;

	private Texture2D bar;

	/// <summary>
	/// Solid black texture built in Start. drawShade covers the whole screen with it, and
	/// drawBackground reuses it as a backdrop while LogoDH exists but is hidden.
	/// </summary>
	private Texture2D shader;

	/// <summary>
	/// Alpha multiplied into GUI.color for the whole menu in OnGUI. It starts at 1, and nothing in
	/// this class changes it.
	/// </summary>
	private double alphaScreen = 1;

	private Texture thumb1;

	private Texture thumb2;

	private Texture thumb3;

	private Texture thumb4;

	private Texture batas;

	private Texture panahkiri;

	private Texture panahkanan;

	private Texture idnFlag;

	private Texture engFlag;

	private Texture brightnessTest;

	private Texture paypal;

	private Texture indiegogo;

	private Texture greenlight;

	private Texture signedout;

	private Texture signedin;

	private Texture fbsharepic;

	private Texture fbsharepic2;

	private Texture fbsharepic3;

	private Texture fbsharepic4;

	private Texture fbsharepic5;

	private Texture fbsharebutton;

	private Texture tutorialPic;

	private Texture demoPic;

	/// <summary>
	/// Public, but Start replaces whatever was assigned with the scene object named clickSound.
	/// click() reads that object's AudioSource, so the object must exist in every scene that shows
	/// this menu.
	/// </summary>
	public GameObject ClickSound;

	/// <summary>
	/// Optional scene object. Start hides its renderer, and only the brightness screen shows it
	/// again. Every use first checks that it was found, so a scene without it still works.
	/// </summary>
	private GameObject LogoDH;

	private AudioClip BGM;

	private AudioClip SoundOver;

	private AudioClip SoundClick;

	/// <summary>
	/// The draw-and-handle method of the current screen. It is null until the first ChangeState,
	/// and OnGUI skips it while it is null.
	/// </summary>
	private Action DelegateGUI;

	/// <summary>
	/// The last state passed to ChangeState. drawShade reads it, and the pause menu copies it into
	/// prevState before opening the exit dialog.
	/// </summary>
	public MS menuState;

	/// <summary>
	/// The return target for several dialogs. The Facebook flow pages go to GalleryStart when this
	/// is ShareFacebook and to OnlineProfiles otherwise. The exit dialog's NO returns to the pause
	/// menu only when this is PauseMenu. Callers set it before entering those flows.
	/// </summary>
	public MS prevState;

	/// <summary>
	/// Row height in design units. Most layouts step down the screen in multiples of it, so
	/// changing it moves nearly every control.
	/// </summary>
	private int h = 50;

	/// <summary>
	/// Default control width in design units. Dialogs are also centered with it as (originalWidth -
	/// w) / 2.
	/// </summary>
	private int w = 600;

	/// <summary>
	/// drawBackground writes xLeft and yTop on every pass before the screen delegate runs. xLeft is
	/// one eighth of the design width and yTop is fixed at 230.
	/// </summary>
	private int xLeft;

	private int yTop;

	/// <summary>
	/// True while the profile name field shows as a clickable placeholder; the first click turns it
	/// into a real text field. Only M_GameSettings sets it back to true.
	/// </summary>
	private bool editBtn = true;

	/// <summary>
	/// Marks editStr as already holding a name filled in by another screen. While it is false,
	/// clicking the placeholder empties editStr before typing starts.
	/// </summary>
	private bool editStrDirty;

	/// <summary>
	/// Set by buttons on the game settings, control and gallery screens. Nothing in this class sets
	/// it back to false. After any of those buttons is hit, every pass of M_GameSettings rewrites
	/// its PlayerPrefs keys and resets the name field.
	/// </summary>
	private bool menuClicked;

	/// <summary>
	/// Working copies of the graphics settings. setTemporarySetting loads them from DreadOut when
	/// the graphics page opens, and the page's arrows change only these copies. CONFIRM copies them
	/// back; leaving by CANCEL discards them.
	/// </summary>
	private int cscreenResolution;

	private int cgraphicQuality;

	private bool cimageEffect;

	private int crenderingMethod;

	private int clevelOfDetail;

	/// <summary>
	/// These starting values are overwritten by setTemporarySetting before the graphics page first
	/// draws.
	/// </summary>
	private bool cDOF_effect = true;

	private bool cSSAO_effect = true;

	private bool cNoise_effect = true;

	private bool cAntiAlias = true;

	private bool cColorCorrection_effect = true;

	private bool cVignette_effect = true;

	private bool cVolumeLight_effect = true;

	private Texture pic;

	/// <summary>
	/// Shared by the credits and gallery scroll views and not reset by ChangeState, so each view
	/// opens at the offset the other one left.
	/// </summary>
	private Vector2 scrollPosition = Vector2.zero;

	/// <summary>
	/// imageBuffer, fileNameBuffer and titleBuffer are parallel lists. loadImage appends to all
	/// three together, so one index names the same picture in each. loadEnum replaces them with
	/// empty lists on every gallery visit.
	/// </summary>
	private UnityScript.Lang.Array imageBuffer;

	private UnityScript.Lang.Array fileNameBuffer;

	private UnityScript.Lang.Array titleBuffer;

	/// <summary>
	/// Index into the gallery buffers, used by the viewer, the posting screen, FBPostPic and
	/// UploadFileCo. The viewer's arrows keep it within the buffer range.
	/// </summary>
	private int selectedPic;

	/// <summary>
	/// Text of the profile name field. The same field later holds the comment typed for a Facebook
	/// post.
	/// </summary>
	private string editStr = string.Empty;

	private string nameStr = string.Empty;

	private string passStr = string.Empty;

	/// <summary>
	/// Facebook access token, either typed or pasted on the token screen, or copied from the saved
	/// token by FBSignIn. The login step hands it to UFacebook.
	/// </summary>
	private string tokenStr = string.Empty;

	/// <summary>
	/// Text shown under a failed login or registration, taken from the request error or the server
	/// reply.
	/// </summary>
	private string errorMessage = string.Empty;

	/// <summary>
	/// Progress of the login and registration screens: 1 asks for the work to start, 2 means it is
	/// running, 3 is success and 4 is failure. The account result pages set it to 0 when they are
	/// left.
	/// </summary>
	private int logState;

	/// <summary>
	/// Page number of the Facebook explanation (1 to 5) and, from 100 to 104, the step reached
	/// while posting a picture.
	/// </summary>
	private int infoState;

	/// <summary>
	/// Design resolution that every rectangle is laid out in; startMatrix scales it to the actual
	/// screen.
	/// </summary>
	private float originalWidth = DreadOutMenu.originalWidth;

	private float originalHeight = DreadOutMenu.originalHeight;

	private Vector3 scale;

	/// <summary>
	/// GUI.matrix saved by startMatrix, boxed as object, for endMatrix to restore.
	/// </summary>
	private object svMat;

	/// <summary>
	/// Tonemapping component of the main camera, fetched when the brightness screen opens.
	/// M_BrightnessSetting writes its exposure on every pass, so it has to be non-null by then.
	/// </summary>
	private Tonemapping toneMap;

	/// <summary>
	/// The request in flight for DOlogin or DOregister.
	/// </summary>
	private WWW www;

	/// <summary>
	/// Level_Status component found in Start. click(), the game-start states and CheatSeksi all
	/// read it.
	/// </summary>
	private Level_Status Level;

	public virtual void Start()
	{
		// The assets are loaded first because ChangeState below assigns background1, and the
		// screens draw the loaded textures without checks.
		LoadRes();
		// GameObject.Find returns null when no object has that name, and GetComponent on null
		// would throw, so the scene must contain @Level_Status.
		GameObject gameObject = GameObject.Find("@Level_Status");
		Level = (Level_Status)(gameObject.GetComponent(typeof(Level_Status)));
		ClickSound = GameObject.Find("clickSound");
		LogoDH = (GameObject.Find("LogoDH") as GameObject);
		if (LogoDH)
			LogoDH.renderer.enabled = false;
		// Plays the menu music on this object's own AudioSource. It loops until StartGame or
		// ResumeGame stops it.
		audio.clip = BGM;
		audio.loop = true;
		audio.Play();
		shader = DreadOutMenu.CreateShader(Color.black);
		// DreadOutMenu.param picks the first screen: "Pause" opens the pause menu, "Credit" opens
		// the credits, and anything else opens the language screen. The language screen passes
		// straight on to the main menu once firstPlay is 0.
		if (DreadOutMenu.param == "Pause")
			ChangeState(MS.PauseMenu);
		else if (DreadOutMenu.param == "Credit")
			ChangeState(MS.Credits);
		else
			ChangeState(MS.SelectLanguage);
	}

	public virtual void LoadRes()
	{
		// Every asset comes from the Resources folder. An as-cast yields null when an asset is
		// missing or of another type, and most textures are drawn later without checks. Setting
		// loop on background and background1 touches the same movie twice.
		background1 = (Resources.Load("Menu/vid_menu") as MovieTexture);
		background = background1;
		background.loop = true;
		background1.loop = true;
		title = (Resources.Load("Menu/dologo") as Texture2D);
		logo = (Resources.Load("Menu/ixdenia") as Texture2D);
		bar = (Resources.Load("Menu/bar") as Texture2D);
		thumb1 = (Resources.Load("Menu/thumb") as Texture);
		thumb2 = (Resources.Load("Menu/fb") as Texture);
		thumb3 = (Resources.Load("Menu/tw") as Texture);
		thumb4 = (Resources.Load("Menu/yt") as Texture);
		batas = (Resources.Load("Menu/batas") as Texture);
		panahkiri = (Resources.Load("Menu/panah") as Texture);
		panahkanan = (Resources.Load("Menu/panahkanan") as Texture);
		idnFlag = (Resources.Load("Menu/idnFlag") as Texture);
		engFlag = (Resources.Load("Menu/engFlag") as Texture);
		brightnessTest = (Resources.Load("Menu/brightnesstest") as Texture);
		paypal = (Resources.Load("Menu/paypal") as Texture);
		indiegogo = (Resources.Load("Menu/indiegogo") as Texture);
		greenlight = (Resources.Load("Menu/greenlight") as Texture);
		signedout = (Resources.Load("Menu/SignOutLogo") as Texture);
		signedin = (Resources.Load("Menu/SignInLogo") as Texture);
		fbsharepic = (Resources.Load("Menu/sharepic") as Texture);
		fbsharepic2 = (Resources.Load("Menu/sharepic2") as Texture);
		fbsharepic3 = (Resources.Load("Menu/sharepic3") as Texture);
		fbsharepic4 = (Resources.Load("Menu/sharepic4") as Texture);
		fbsharepic5 = (Resources.Load("Menu/sharepic5") as Texture);
		fbsharebutton = (Resources.Load("Menu/fbshare") as Texture);
		tutorialPic = (Resources.Load("Menu/Tutorial") as Texture);
		demoPic = (Resources.Load("Menu/DEMO") as Texture);
		BGM = (Resources.Load("Menu/GLOOMY SUNDAY EDIT") as AudioClip);
		SoundOver = (Resources.Load("Menu/menu1") as AudioClip);
		SoundClick = (Resources.Load("Menu/OK_newgame2") as AudioClip);
	}

	/// <summary>
	/// Each test below is a separate if with no else, but the MS values are distinct, so at most
	/// one branch runs. A state with no branch, such as MS.None, still records menuState and resets
	/// the background but keeps the previous DelegateGUI, so the old screen keeps drawing.
	/// </summary>
	public virtual void ChangeState(MS toState)
	{
		menuState = toState;
		// Every change starts from the movie background; the language and brightness branches then
		// clear it.
		background = background1;
		if (toState == MS.SelectLanguage)
		{
			background = null;
			DelegateGUI = new Action(M_SelectLanguage);
		}
		if (toState == MS.MainMenu)
		{
			background = background1;
			DelegateGUI = new Action(M_MainMenu);
			// STATUS_MENU is one of the two statuses under which drawBackground restarts the movie
			// when it has stopped.
			Level_Status.GameStatus = Level_Status.STATUS_MENU;
		}
		if (toState == MS.NewGame)
			DelegateGUI = new Action(M_NewGame);
		if (toState == MS.NewGameSlot)
			DelegateGUI = new Action(M_NewGameSlot);
		if (toState == MS.OldGameSlot)
			DelegateGUI = new Action(M_OldGameSlot);
		if (toState == MS.StartGame)
		{
			DelegateGUI = new Action(M_StartGame);
			// StartGame swaps in the loading label, stops the audio and movie, and loads the game
			// scene. Level.NewGame then runs on the Level_Status found in Start.
			StartGame();
			Level.NewGame();
		}
		if (toState == MS.ContinueGame)
			DelegateGUI = new Action(M_ContinueGame);
		// For a saved game, DoLoadGame fills Level_Status before StartGame reads Level.LIMBO, so
		// the saved flag decides which scene loads. Both look up the same @Level_Status object.
		if (toState == MS.LoadGame)
		{
			DelegateGUI = new Action(M_StartGame);
			DoLoadGame();
			StartGame();
		}
		if (toState == MS.Gallery)
			DelegateGUI = new Action(M_Gallery);
		if (toState == MS.GalleryStart)
			DelegateGUI = new Action(M_GalleryStart);
		if (toState == MS.PictureViewer)
			DelegateGUI = new Action(M_PictureViewer);
		if (toState == MS.PicturePostFB)
			DelegateGUI = new Action(M_PicturePostFB);
		if (toState == MS.Settings)
			DelegateGUI = new Action(M_Settings);
		if (toState == MS.AudioSetting)
			DelegateGUI = new Action(M_AudioSetting);
		if (toState == MS.GraphicsSettings)
			DelegateGUI = new Action(M_GraphicsSettings);
		if (toState == MS.BrightnessSetting)
		{
			// The brightness screen hides the movie and shows LogoDH. Its slider drives the
			// camera's Tonemapping fetched here, and a main camera without that component leaves
			// toneMap null.
			background = null;
			if (LogoDH)
				LogoDH.renderer.enabled = true;
			DelegateGUI = new Action(M_BrightnessSetting);
			toneMap = (Tonemapping)Camera.main.GetComponent(typeof(Tonemapping));
		}
		if (toState == MS.GameSettings)
			DelegateGUI = new Action(M_GameSettings);
		if (toState == MS.SetControls)
			DelegateGUI = new Action(M_SetControls);
		if (toState == MS.OnlineProfiles)
			DelegateGUI = new Action(M_OnlineProfiles);
		if (toState == MS.OnlineProfilesDO)
			DelegateGUI = new Action(M_OnlineProfilesDO);
		if (toState == MS.OnlineProfilesDOLogin)
			DelegateGUI = new Action(M_OnlineProfilesDOLogin);
		if (toState == MS.OnlineProfilesDOLogingin)
			DelegateGUI = new Action(M_OnlineProfilesDOLogingin);
		if (toState == MS.OnlineProfilesDORegister)
			DelegateGUI = new Action(M_OnlineProfilesDORegister);
		if (toState == MS.OnlineProfilesDORegistering)
			DelegateGUI = new Action(M_OnlineProfilesDORegistering);
		if (toState == MS.OnlineProfilesFB)
			DelegateGUI = new Action(M_OnlineProfilesFB);
		if (toState == MS.OnlineProfilesFBAsk)
			DelegateGUI = new Action(M_OnlineProfilesFBAsk);
		if (toState == MS.OnlineProfilesFBLogingin)
			DelegateGUI = new Action(M_OnlineProfilesFBLogingin);
		if (toState == MS.OnlineProfilesFBLoginDone)
			DelegateGUI = new Action(M_OnlineProfilesFBLoginDone);
		if (toState == MS.Credits)
			DelegateGUI = new Action(M_Credits);
		if (toState == MS.Exit)
			DelegateGUI = new Action(M_Exit);
		if (toState == MS.Donate)
			DelegateGUI = new Action(M_Donate);
		if (toState == MS.PauseMenu)
		{
			DelegateGUI = new Action(M_PauseMenu);
			// Update needs STATUS_PAUSEGAME before Escape resumes the game.
			Level_Status.GameStatus = Level_Status.STATUS_PAUSEGAME;
		}
		if (toState == MS.ConfirmBackToMenu)
			DelegateGUI = new Action(M_ConfirmBackToMenu);
		if (toState == MS.HowToPlay)
			DelegateGUI = new Action(M_HowToPlay);
		if (toState == MS.ShareFacebook)
			DelegateGUI = new Action(M_ShareFacebook);
	}

	public virtual void StartGame()
	{
		DelegateGUI = new Action(M_StartGame);
		audio.Stop();
		background1.Stop();
		// ChangeState reset background to background1 just before this was called, so both
		// references name the same movie and neither is null.
		background.Stop();
		// Level.LIMBO picks the scene: build index 2 normally, otherwise the scene named LIMBO.
		if (!Level.LIMBO)
			Application.LoadLevel(2);
		else
			Application.LoadLevel("LIMBO");
		// The status leaves the menu and pause values, so drawBackground no longer restarts the
		// movie.
		Level_Status.GameStatus = Level_Status.STATUS_INGAME;
		DreadOutMenu.SwitchScene("Game");
	}

	/// <summary>
	/// Loads no scene. It stops the menu music, marks the game as running and asks DreadOutMenu to
	/// switch back to the game, so the paused scene carries on.
	/// </summary>
	public virtual void ResumeGame()
	{
		DelegateGUI = new Action(M_StartGame);
		audio.Stop();
		Level_Status.GameStatus = Level_Status.STATUS_INGAME;
		DreadOutMenu.SwitchScene("Game");
	}

	public virtual void Update()
	{
		MenuController menuController = this;
		// Escape acts only while paused. background holds the movie on every screen reachable from
		// the pause menu, because ChangeState clears it only for the language and brightness
		// screens.
		if (Input.GetKeyDown(KeyCode.Escape) && Level_Status.GameStatus == Level_Status.STATUS_PAUSEGAME)
		{
			background.Stop();
			Level_Status.GameStatus = Level_Status.STATUS_INGAME;
			// ResumeGame sets the running status again and also stops the menu music.
			ResumeGame();
		}
		if (Debug.isDebugBuild && Input.GetKeyDown(KeyCode.O))
		{
			menuController.click();
			// In a development build, pressing O deletes every PlayerPrefs key: settings, profile
			// names, the stored token and firstPlay.
			PlayerPrefs.DeleteAll();
			Debug.Log("shortcut");
		}
	}

	/// <summary>
	/// Clears KostumSMA and sets KostumHotPants on the Level_Status found in Start.
	/// </summary>
	public virtual void CheatSeksi()
	{
		Level.KostumSMA = false;
		Level.KostumHotPants = true;
	}

	public virtual void OnGUI()
	{
		MenuController menuController = this;
		// A null skin leaves the current GUI.skin in place.
		GUISkin guiSkin = DreadOutMenu.GuiSkin();
		if (guiSkin != null)
			GUI.skin = guiSkin;
		Color color = GUI.color;
		GUI.color = new Color(1f, 1f, 1f, (float)alphaScreen);
		// drawShade runs before startMatrix, so it draws in raw screen pixels and also covers the
		// bars outside the scaled design area.
		menuController.drawShade();
		startMatrix();
		// drawBackground must come before the delegate. Besides drawing the backdrop, it sets
		// xLeft and yTop, which the screens read.
		menuController.drawBackground();
		// Screens call ChangeState while drawing, so a newly chosen delegate draws for the first
		// time on the next pass.
		if (DelegateGUI != null)
			DelegateGUI();
		// Color and matrix are restored so that later GUI code in the frame is not tinted or
		// scaled.
		GUI.color = color;
		endMatrix();
	}

	public virtual void startMatrix()
	{
		// Example with a 1920x1080 design size on a 1280x1024 screen: the ratios are 0.667 and
		// 0.948. The smaller one, 0.667, becomes the uniform scale, so the whole design fits on
		// the screen.
		float ratio = Screen.width / originalWidth;
		float heightRatio = Screen.height / originalHeight;
		if (!(heightRatio >= ratio))
			ratio = heightRatio;
		scale.x = ratio;
		scale.y = ratio;
		scale.z = 1f;
		Vector3 offset = Vector3.zero;
		// Continuing the example, the scaled width is exactly 1280, so there is no x offset. The
		// scaled height is 720, which is less than 1024, so offset.y = 0.5 * (1024 - 720) = 152
		// and the design is centered vertically. An offset applies only when the screen is smaller
		// than the design size on that axis.
		if (ratio != 1f)
		{
			if (!(Screen.width >= originalWidth) && !(ratio * originalWidth >= Screen.width))
				offset.x = 0.5f * (Screen.width - ratio * originalWidth);
			if (!(Screen.height >= originalHeight) && !(ratio * originalHeight >= Screen.height))
				offset.y = 0.5f * (Screen.height - ratio * originalHeight);
		}
		// The previous matrix is kept so that endMatrix can undo this at the end of OnGUI.
		svMat = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(offset, Quaternion.identity, scale);
	}

	/// <summary>
	/// Unboxing svMat to Matrix4x4 throws if startMatrix has not run yet, so the two must be called
	/// as a pair.
	/// </summary>
	public virtual void endMatrix()
	{
		GUI.matrix = (Matrix4x4)svMat;
	}

	public virtual void M_SelectLanguage()
	{
		MenuController menuController = this;
		// firstPlay becomes 0 once the brightness screen is confirmed on a first run, so later
		// launches skip straight to the main menu.
		if (DreadOut.firstPlay == 0)
		{
			ChangeState(MS.MainMenu);
		}
		else
		{
			int y = yTop;
			// Centers a 400-wide column. The flags sit at its left edge and the buttons start 100
			// units to the right.
			int x = (int)((originalWidth - 400f) / 2f);
			y += h * 3;
			GUI.Label(new Rect(x, y, 400f, h), Language.Text("SELECT LANGUAGE"), "MyBarMerahCenter");
			y += 3 * h;
			GUI.DrawTexture(new Rect(x, y + 10, 44f, 33f), idnFlag);
			// Both buttons store the choice in DreadOut and PlayerPrefs, then continue to the
			// brightness screen, which finishes the first-run setup.
			if (GUI.Button(new Rect(x + 100, y, 250f, h), "INDONESIA", "MyLangSelectButton"))
			{
				menuController.click();
				DreadOut.language = DreadOut.LANG_INDONESIA;
				PlayerPrefs.SetInt("language", DreadOut.language);
				ChangeState(MS.BrightnessSetting);
				PlayerPrefs.Save();
			}
			// Adds one and a half rows: with h at 50 this is 75 units, kept whole by the int cast.
			y = (int)(y + h * 1.5f);
			GUI.DrawTexture(new Rect(x, y + 10, 44f, 29f), engFlag);
			if (GUI.Button(new Rect(x + 100, y, 250f, h), "ENGLISH", "MyLangSelectButton"))
			{
				menuController.click();
				DreadOut.language = DreadOut.LANG_ENGLISH;
				PlayerPrefs.SetInt("language", DreadOut.language);
				ChangeState(MS.BrightnessSetting);
				PlayerPrefs.Save();
			}
		}
	}

	public virtual void M_MainMenu()
	{
		MenuController menuController = this;
		int x = xLeft;
		int y = yTop;
		// Six buttons stack one row apart, starting four rows below yTop. With yTop at 230 and h
		// at 50, they sit at 430 through 680.
		y += h * 4;
		// The GUIContent tooltip is an id, not display text. After each button, GUI.tooltip holds
		// the id of the hovered control, and the matching hint label appears at that button's
		// lower right, 200 wide and 14 high.
		if (GUI.Button(new Rect(x, y, w, h), new GUIContent(Language.Text("NEW GAME"), "button1")))
		{
			menuController.click();
			ChangeState(MS.NewGame);
		}
		if (GUI.tooltip == "button1")
			GUI.Label(new Rect(x + w - 200, y + h - 14, 200f, 14f), Language.Text("START GAME FROM THE BEGINNING"), "MySmallMenuLabel");
		y += h;
		if (GUI.Button(new Rect(x, y, w, h), new GUIContent(Language.Text("LOAD GAME"), "button2")))
		{
			menuController.click();
			ChangeState(MS.ContinueGame);
		}
		if (GUI.tooltip == "button2")
			GUI.Label(new Rect(x + w - 200, y + h - 14, 200f, 14f), Language.Text("CONTINUE FROM LAST CHECKPOINT"), "MySmallMenuLabel");
		y += h;
		if (GUI.Button(new Rect(x, y, w, h), new GUIContent(Language.Text("SETTINGS"), "button3")))
		{
			menuController.click();
			ChangeState(MS.Settings);
		}
		if (GUI.tooltip == "button3")
			GUI.Label(new Rect(x + w - 200, y + h - 14, 200f, 14f), Language.Text("CHANGE GAME AND SOCIAL MEDIA OPTIONS"), "MySmallMenuLabel");
		y += h;
		if (GUI.Button(new Rect(x, y, w, h), new GUIContent(Language.Text("GALLERY"), "button4")))
		{
			menuController.click();
			// The gallery opens straight away when the player has shared or is logged in to
			// Facebook. Otherwise the share prompt comes first and leads to the gallery
			// afterwards.
			if (DreadOut.sharedFB || DreadOut.FB_LoggedIn)
				ChangeState(MS.GalleryStart);
			else
				ChangeState(MS.ShareFacebook);
		}
		if (GUI.tooltip == "button4")
			GUI.Label(new Rect(x + w - 200, y + h - 14, 200f, 14f), Language.Text("VIEW SNAPSHOTS"), "MySmallMenuLabel");
		y += h;
		if (GUI.Button(new Rect(x, y, w, h), new GUIContent(Language.Text("CREDITS"), "button5")))
		{
			menuController.click();
			ChangeState(MS.Credits);
		}
		if (GUI.tooltip == "button5")
			GUI.Label(new Rect(x + w - 200, y + h - 14, 200f, 14f), Language.Text("SHOW GAME CREDITS"), "MySmallMenuLabel");
		y += h;
		if (GUI.Button(new Rect(x, y, w, h), new GUIContent(Language.Text("EXIT GAME"), "button6")))
		{
			menuController.click();
			ChangeState(MS.Exit);
		}
		if (GUI.tooltip == "button6")
			GUI.Label(new Rect(x + w - 200, y + h - 14, 200f, 14f), Language.Text("RETURN TO THE LAND OF THE LIVING"), "MySmallMenuLabel");
	}

	public virtual void M_PauseMenu()
	{
		MenuController menuController = this;
		int x = xLeft;
		int y = yTop;
		y += h * 4;
		// Same layout and tooltip scheme as the main menu. RESUME returns to play without loading
		// a scene.
		if (GUI.Button(new Rect(x, y, w, h), new GUIContent(Language.Text("RESUME GAME"), "button1")))
		{
			menuController.click();
			ResumeGame();
		}
		if (GUI.tooltip == "button1")
			GUI.Label(new Rect(x + w - 200, y + h - 14, 200f, 14f), Language.Text("RESUME GAME"), "MySmallMenuLabel");
		y += h;
		if (GUI.Button(new Rect(x, y, w, h), new GUIContent(Language.Text("MAIN MENU"), "button2")))
		{
			menuController.click();
			ChangeState(MS.ConfirmBackToMenu);
		}
		if (GUI.tooltip == "button2")
			GUI.Label(new Rect(x + w - 200, y + h - 14, 200f, 14f), Language.Text("EXIT TO MAIN MENU"), "MySmallMenuLabel");
		y += h;
		if (GUI.Button(new Rect(x, y, w, h), new GUIContent(Language.Text("TUTORIAL"), "button3")))
		{
			menuController.click();
			ChangeState(MS.HowToPlay);
		}
		if (GUI.tooltip == "button3")
			GUI.Label(new Rect(x + w - 200, y + h - 14, 200f, 14f), Language.Text("HOW TO PLAY THE GAME"), "MySmallMenuLabel");
		y += h;
		if (GUI.Button(new Rect(x, y, w, h), new GUIContent(Language.Text("EXIT GAME"), "button6")))
		{
			menuController.click();
			// Recording PauseMenu here lets the exit dialog's NO come back to this menu instead of
			// the main menu.
			prevState = menuState;
			ChangeState(MS.Exit);
		}
		if (GUI.tooltip == "button6")
			GUI.Label(new Rect(x + w - 200, y + h - 14, 200f, 14f), Language.Text("RETURN TO THE LAND OF THE LIVING"), "MySmallMenuLabel");
	}

	/// <summary>
	/// The tutorial image fills the whole design area. BACK returns to the pause menu, the only
	/// screen that opens this one.
	/// </summary>
	public virtual void M_HowToPlay()
	{
		MenuController menuController = this;
		GUI.DrawTexture(new Rect(0f, 0f, originalWidth, originalHeight), tutorialPic);
		if (GUI.Button(new Rect(originalWidth - 250f, originalHeight - 100f, 200f, 50f), Language.Text("BACK"), "MyBackButton"))
		{
			menuController.click();
			ChangeState(MS.PauseMenu);
		}
	}

	public virtual void M_ConfirmBackToMenu()
	{
		MenuController menuController = this;
		int y = yTop + 80;
		// PlayerPrefs.GetString returns an empty string for a missing key, so Trim does not see
		// null. The name read is the one stored under the current newSlot.
		string profileName = PlayerPrefs.GetString(DreadOut.newSlot);
		profileName = profileName.Trim();
		y = (int)((originalHeight - h) / 2f);
		GUI.Label(new Rect((originalWidth - w) / 2f, y, w, h), Language.Text("EXIT TO MENU?"), "MyCenterDialog");
		y += h;
		GUI.Label(new Rect((originalWidth - w) / 2f, y, w, h), Language.Text("CURRENT PROGRESS FOR THIS PROFILE WILL BE LOST!"), "MyCenterDialogSmall");
		y += 3 * h;
		int centerX = (int)(originalWidth / 2f);
		// YES loads build index 1 and returns to the main menu. It then prefills editStr with the
		// profile name and marks it dirty, so the name field keeps that text instead of clearing
		// it.
		if (GUI.Button(new Rect(centerX - 150, y, 150f, h), Language.Text("YES"), "MyBackButton"))
		{
			menuController.click();
			Application.LoadLevel(1);
			Level_Status.GameStatus = Level_Status.STATUS_MENU;
			ChangeState(MS.MainMenu);
			editStr = profileName;
			editStrDirty = true;
		}
		// A 5-unit divider on the center line separates YES on the left from NO on the right, the
		// same dialog pattern used by the other yes/no screens.
		GUI.DrawTexture(new Rect(centerX, y, 5f, 50f), batas);
		if (GUI.Button(new Rect(centerX, y, 150f, h), Language.Text("NO"), "MyBackButton"))
		{
			menuController.click();
			ChangeState(MS.PauseMenu);
		}
	}

	public virtual void M_NewGame()
	{
		MenuController menuController = this;
		int y = yTop + 50;
		int x = (int)((originalWidth - 500f) / 2f - 50f);
		GUI.Label(new Rect(x, y, w, h), Language.Text("START NEW GAME"), "MyBarGede");
		y += h;
		GUI.Label(new Rect(x, y, w, 30f), Language.Text("SELECT GAME PROFILE"), "MyBarKecil");
		y += h;
		string profileName = null;
		// There are five profile slots, with keys Slot1 to Slot5. op_Addition joins "Slot" and i
		// into a key such as "Slot3".
		for (int i = 1; i < 6; i++)
		{
			profileName = PlayerPrefs.GetString(Boo.Lang.Runtime.RuntimeServices.op_Addition("Slot", i));
			profileName = profileName.Trim();
			// An empty slot shows "..." as its label.
			if (GUI.Button(new Rect(x, y, w, h), (!(profileName == string.Empty)) ? profileName : "...", "MyNewGame"))
			{
				menuController.click();
				// The chosen key goes to DreadOut.newSlot, which the overwrite prompt and the name
				// screen read. An occupied slot needs confirmation first; an empty one goes
				// straight to naming.
				DreadOut.newSlot = Boo.Lang.Runtime.RuntimeServices.op_Addition("Slot", i);
				if (profileName != string.Empty)
					ChangeState(MS.OldGameSlot);
				else
					ChangeState(MS.NewGameSlot);
			}
			y += h;
		}
		// Leaves one blank row before BACK.
		y += h;
		if (GUI.Button(new Rect(x + w - 200, y, 200f, 50f), Language.Text("BACK"), "MyBackButton"))
		{
			menuController.click();
			ChangeState(MS.MainMenu);
		}
	}

	public virtual void M_OldGameSlot()
	{
		MenuController menuController = this;
		int y = yTop + 80;
		string profileName = PlayerPrefs.GetString(DreadOut.newSlot);
		profileName = profileName.Trim();
		y = (int)((originalHeight - h) / 2f);
		// Builds the prompt from the translated "OVERWRITE " text, the slot's current name and "
		// ?".
		GUI.Label(new Rect((originalWidth - w) / 2f, y, w, h), Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Language.Text("OVERWRITE "), profileName), " ?"), "MyCenterDialog");
		y += h;
		GUI.Label(new Rect((originalWidth - w) / 2f, y, w, h), Language.Text("ALL GAME PROGRESS FOR THIS PROFILE WILL BE LOST!"), "MyCenterDialogSmall");
		y += 3 * h;
		int centerX = (int)(originalWidth / 2f);
		if (GUI.Button(new Rect(centerX - 150, y, 150f, h), Language.Text("YES"), "MyBackButton"))
		{
			// YES moves to the name screen with editStr emptied and marked dirty, so the old name
			// is not offered again.
			menuController.click();
			ChangeState(MS.NewGameSlot);
			editStr = string.Empty;
			editStrDirty = true;
		}
		GUI.DrawTexture(new Rect(centerX, y, 5f, 50f), batas);
		if (GUI.Button(new Rect(centerX, y, 150f, h), Language.Text("NO"), "MyBackButton"))
		{
			menuController.click();
			ChangeState(MS.NewGame);
		}
	}

	public virtual void M_NewGameSlot()
	{
		MenuController menuController = this;
		int y = yTop + 180;
		GUI.Label(new Rect((originalWidth - w) / 2f, y, w, h), Language.Text("PROFILE SETTING"), "MyCenterDialog");
		y += 2 * h;
		// While editBtn is true, the field shows only a placeholder button. Clicking it replaces
		// the button with the real text field on the next pass.
		if (editBtn)
		{
			string placeholder = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("<", Language.Text("Enter Your Name")), ">");
			if (editStrDirty)
				placeholder = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("<", Language.Text("Enter Your Name")), ">");
			if (GUI.Button(new Rect((originalWidth - w) / 2f, y, w, h), placeholder, "MyInputDialog"))
			{
				menuController.click();
				editBtn = false;
				if (!editStrDirty)
					editStr = string.Empty;
			}
		}
		else
		{
			GUI.SetNextControlName("Text1");
			// Accepts at most 20 characters and strips newlines, so pressing Enter adds nothing.
			// Focusing the control on every pass keeps the cursor in the field.
			editStr = GUI.TextField(new Rect((originalWidth - w) / 2f, y, w, h), editStr, 20, "MyInputDialog").Replace("\n"[0].ToString(), string.Empty);
			GUI.FocusControl("Text1");
		}
		y += 2 * h;
		int centerX = (int)(originalWidth / 2f);
		if (GUI.Button(new Rect(centerX - 150, y, 150f, h), Language.Text("OK"), "MyBackButton"))
		{
			menuController.click();
			editStr = editStr.Trim();
			// A name counts only if it is longer than two characters after trimming. Shorter input
			// keeps the screen open and changes nothing else.
			if (editStr.Length > 2)
			{
				if (editStr.Length > 26)
					editStr = editStr.Substring(0, 26);
				// MS.None has no branch in ChangeState, so this only records the state and resets
				// the background. The screen keeps this delegate until StartGame below replaces
				// it.
				ChangeState(MS.None);
				// The name is stored under the slot key, and the slot key is stored under
				// GameSlot. For example, Slot2 holds "Player1" and GameSlot holds "Slot2". The
				// same values then go to DreadOut.gameSlot and playerName, and the save path uses
				// gameSlot.
				PlayerPrefs.SetString(DreadOut.newSlot, editStr);
				PlayerPrefs.SetString("GameSlot", DreadOut.newSlot);
				PlayerPrefs.Save();
				DreadOut.gameSlot = DreadOut.newSlot;
				DreadOut.playerName = editStr;
				ChangeState(MS.StartGame);
			}
		}
		GUI.DrawTexture(new Rect(centerX, y, 5f, 50f), batas);
		if (GUI.Button(new Rect(centerX, y, 200f, h), Language.Text("BACK"), "MyBackButton"))
		{
			menuController.click();
			ChangeState(MS.NewGame);
		}
	}

	/// <summary>
	/// Shown while the game scene loads. It draws a centered label and handles no input.
	/// </summary>
	public virtual void M_StartGame()
	{
		GUI.Label(new Rect((originalWidth - 500f) / 2f, (originalHeight - 30f) / 2f, 500f, 30f), Language.Text("LOADING GAME..."), "MyBarGede");
	}

	public virtual void FadeEndToGame()
	{
	}

	public virtual void M_ContinueGame()
	{
		MenuController menuController = this;
		int y = yTop + 50;
		int x = (int)((originalWidth - 500f) / 2f - 50f);
		GUI.Label(new Rect(x, y, w, h), Language.Text("CONTINUE GAME"), "MyBarGede");
		y += h;
		GUI.Label(new Rect(x, y, w, 30f), Language.Text("SELECT GAME PROFILE"), "MyBarKecil");
		y += h;
		string profileName = null;
		for (int i = 1; i < 6; i++)
		{
			profileName = PlayerPrefs.GetString(Boo.Lang.Runtime.RuntimeServices.op_Addition("Slot", i));
			profileName = profileName.Trim();
			// Only occupied slots get a button, and y moves only for them, so the list has no
			// gaps. If only Slot2 and Slot4 hold names, their two buttons sit on consecutive rows.
			if (!(profileName == string.Empty))
			{
				if (GUI.Button(new Rect(x, y, w, h), profileName, "MyNewGame"))
				{
					menuController.click();
					// Makes the picked slot current, rewrites its trimmed name and records the
					// slot under GameSlot. The LoadGame state then reads that slot's save file and
					// starts the game.
					DreadOut.gameSlot = Boo.Lang.Runtime.RuntimeServices.op_Addition("Slot", i);
					PlayerPrefs.SetString(DreadOut.gameSlot, profileName);
					PlayerPrefs.SetString("GameSlot", DreadOut.gameSlot);
					PlayerPrefs.Save();
					DreadOut.playerName = profileName.Trim();
					ChangeState(MS.LoadGame);
				}
				y += h;
			}
		}
		y += h;
		if (GUI.Button(new Rect(x + w - 200, y, 200f, 50f), Language.Text("BACK"), "MyBackButton"))
		{
			menuController.click();
			ChangeState(MS.MainMenu);
		}
	}

	/// <summary>
	/// Draws the slot label for a single pass and then switches to StartGame at once.
	/// </summary>
	public virtual void M_LoadGame()
	{
		int x = xLeft;
		int y = yTop + 80;
		GUI.Label(new Rect(x, y, w, h), Boo.Lang.Runtime.RuntimeServices.op_Addition(DreadOut.playerName, " @ SAVED GAME"));
		ChangeState(MS.StartGame);
	}

	public virtual void M_Settings()
	{
		MenuController menuController = this;
		int y = yTop;
		int x = (int)((originalWidth - 500f) / 2f - 50f);
		GUI.Label(new Rect(x, y, w, h), Language.Text("SETTINGS"), "MyBarMerah");
		y += h * 3;
		if (GUI.Button(new Rect(x, y, w, h), Language.Text("GRAPHICS SETTINGS")))
		{
			menuController.click();
			// The graphics page edits copies, so they are loaded from DreadOut just before it
			// opens.
			setTemporarySetting();
			ChangeState(MS.GraphicsSettings);
		}
		y += h;
		if (GUI.Button(new Rect(x, y, w, h), Language.Text("SOUND SETTINGS")))
		{
			menuController.click();
			ChangeState(MS.AudioSetting);
		}
		y += h;
		if (GUI.Button(new Rect(x, y, w, h), Language.Text("GAME SETTINGS")))
		{
			menuController.click();
			ChangeState(MS.GameSettings);
		}
		y += h;
		if (GUI.Button(new Rect(x, y, w, h), Language.Text("ONLINE PROFILES")))
		{
			menuController.click();
			ChangeState(MS.OnlineProfiles);
		}
		y += h * 2;
		if (GUI.Button(new Rect(x + w - 200, y, 200f, 50f), Language.Text("BACK"), "MyBackButton"))
		{
			menuController.click();
			ChangeState(MS.MainMenu);
		}
	}

	public virtual void M_AudioSetting()
	{
		MenuController menuController = this;
		int y = yTop;
		int x = (int)((originalWidth - 700f) / 2f);
		GUI.Label(new Rect(x, y, w, h), Language.Text("SOUND SETTINGS"), "MyBarMerah");
		y += 4 * h;
		GUI.Label(new Rect(x, y, 300f, 59f), Language.Text("SFX VOLUME"), "MySettingItem");
		// The slider is moved half a row down to line up with the middle of its label, and y is
		// moved back afterwards.
		y += h / 2;
		// The sliders write DreadOut.sfxVolume and musicVolume directly on every pass, truncated
		// to whole numbers; a slider at 57.9 gives 57. CANCEL therefore leaves moved values in
		// DreadOut for this session and only skips the PlayerPrefs write.
		DreadOut.sfxVolume = (int)GUI.HorizontalSlider(new Rect(x + 300, y, 400f, 20f), DreadOut.sfxVolume, 0f, 100f);
		y -= h / 2;
		y += h;
		GUI.Label(new Rect(x, y, 300f, 59f), Language.Text("MUSIC VOLUME"), "MySettingItem");
		y += h / 2;
		DreadOut.musicVolume = (int)GUI.HorizontalSlider(new Rect(x + 300, y, 400f, 20f), DreadOut.musicVolume, 0f, 100f);
		y -= h / 2;
		y += h * 3;
		if (GUI.Button(new Rect(x + 500, y, 200f, 50f), Language.Text("CONFIRM"), "MyConfirmButton"))
		{
			menuController.click();
			PlayerPrefs.SetInt("MusicVolume", DreadOut.musicVolume);
			PlayerPrefs.SetInt("SFXVolume", DreadOut.sfxVolume);
			// voVolume is saved alongside the two sliders, although this page has no control for
			// it.
			PlayerPrefs.SetInt("VOVolume", DreadOut.voVolume);
			PlayerPrefs.Save();
			ChangeState(MS.Settings);
		}
		y += h;
		if (GUI.Button(new Rect(x + 500, y, 200f, 50f), Language.Text("CANCEL"), "MyConfirmButton"))
		{
			menuController.click();
			ChangeState(MS.Settings);
		}
	}

	/// <summary>
	/// Looks up the quality level's name in QualitySettings.names. An index outside that array
	/// throws.
	/// </summary>
	public virtual string getGraphicQualityString()
	{
		string[] names = QualitySettings.names;
		return names[cgraphicQuality];
	}

	public virtual string getImageEffectString()
	{
		return (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator((object)cimageEffect, (object)0)) ? ((!Boo.Lang.Runtime.RuntimeServices.EqualityOperator((object)cimageEffect, (object)1)) ? string.Empty : "false") : "true";
	}

	/// <summary>
	/// Maps 0 and 1 to rendering path names; any other value gives an empty string.
	/// </summary>
	public virtual string getRenderingMethodString()
	{
		return (crenderingMethod == 0) ? "Forward" : ((crenderingMethod == 1) ? "Defferred Lighting" : string.Empty);
	}

	/// <summary>
	/// Maps levels 0 to 3 to the numbers shown; other values give an empty string.
	/// </summary>
	public virtual string getLevelOfDetailString()
	{
		return (clevelOfDetail == 0) ? "200" : ((clevelOfDetail == 1) ? "300" : ((clevelOfDetail == 2) ? "500" : ((clevelOfDetail == 3) ? "1000" : string.Empty)));
	}

	/// <summary>
	/// Maps indexes 0 to 19 to "WIDTHxHEIGHT" text, which the graphics CONFIRM splits and parses.
	/// The arrows clamp the index to 0..19, but setTemporarySetting copies
	/// DreadOut.screenResolution unchecked. An index outside that range gives an empty string, and
	/// int.Parse throws on it.
	/// </summary>
	public virtual string getScreenResolutionString()
	{
		return (cscreenResolution == 0) ? "1024x768" : ((cscreenResolution == 1) ? "640x480" : ((cscreenResolution == 2) ? "800x600" : ((cscreenResolution == 3) ? "1024x768" : ((cscreenResolution == 4) ? "1152x864" : ((cscreenResolution == 5) ? "1280x720" : ((cscreenResolution == 6) ? "1280x768" : ((cscreenResolution == 7) ? "1280x800" : ((cscreenResolution == 8) ? "1280x960" : ((cscreenResolution == 9) ? "1280x1024" : ((cscreenResolution == 10) ? "1360x768" : ((cscreenResolution == 11) ? "1366x768" : ((cscreenResolution == 12) ? "1600x900" : ((cscreenResolution == 13) ? "1600x1024" : ((cscreenResolution == 14) ? "1600x1200" : ((cscreenResolution == 15) ? "1680x1050" : ((cscreenResolution == 16) ? "1920x1080" : ((cscreenResolution == 17) ? "1920x1200" : ((cscreenResolution == 18) ? "1920x1440" : ((cscreenResolution == 19) ? "2048x1536" : string.Empty)))))))))))))))))));
	}

	/// <summary>
	/// Maps language 0 to English and 1 to Indonesia; any other value shows nothing.
	/// </summary>
	public virtual string getLanguageString()
	{
		return (DreadOut.language == 0) ? "English" : ((DreadOut.language != 1) ? string.Empty : "Indonesia");
	}

	/// <summary>
	/// Copies the live settings into the c-prefixed working fields. It has to run before
	/// M_GraphicsSettings draws, which M_Settings ensures.
	/// </summary>
	public virtual void setTemporarySetting()
	{
		cscreenResolution = DreadOut.screenResolution;
		cgraphicQuality = DreadOut.graphicQuality;
		cimageEffect = DreadOut.imageEffect;
		crenderingMethod = DreadOut.renderingMethod;
		clevelOfDetail = DreadOut.levelOfDetail;
		cDOF_effect = DreadOut.DOF_effect;
		cSSAO_effect = DreadOut.SSAO_effect;
		cNoise_effect = DreadOut.Noise_effect;
		cAntiAlias = DreadOut.AntiAlias;
		cColorCorrection_effect = DreadOut.ColorCorrection_effect;
		cVignette_effect = DreadOut.Vignette_effect;
		cVolumeLight_effect = DreadOut.VolumeLight_effect;
	}

	public virtual void M_GraphicsSettings()
	{
		MenuController menuController = this;
		int y = yTop;
		int x = (int)((originalWidth - 700f) / 2f);
		GUI.Label(new Rect(x, y, w, h), Language.Text("GRAPHIC SETTINGS"), "MyBarMerah");
		y += 2 * h;
		// Every row uses the same columns: label at x, left arrow at x+300, value at x+320 and
		// right arrow at x+640.
		int leftArrowX = x + 300;
		int valueX = x + 320;
		int rightArrowX = x + 640;
		GUI.Label(new Rect(x, y, 300f, 50f), Language.Text("SCREEN RESOLUTION"), "MySettingItem");
		if (GUI.Button(new Rect(leftArrowX, y + 15, 20f, 20f), string.Empty, "MyPanahKiri"))
		{
			menuController.click();
			// Resolution steps through the 20 entries of getScreenResolutionString and stops at
			// both ends instead of wrapping.
			cscreenResolution--;
			if (cscreenResolution < 0)
				cscreenResolution = 0;
		}
		GUI.Label(new Rect(valueX, y, 300f, 50f), getScreenResolutionString(), "MySettingItem2");
		if (GUI.Button(new Rect(rightArrowX, y + 15, 20f, 20f), string.Empty, "MyPanahKanan"))
		{
			menuController.click();
			cscreenResolution++;
			if (cscreenResolution > 19)
				cscreenResolution = 19;
		}
		y += h;
		GUI.Label(new Rect(x, y, 300f, 50f), Language.Text("DEPTH OF FIELD"), "MySettingItem");
		// On the on/off rows both arrows do the same thing: each press flips the value.
		if (GUI.Button(new Rect(leftArrowX, y + 15, 20f, 20f), string.Empty, "MyPanahKiri"))
		{
			menuController.click();
			cDOF_effect = !cDOF_effect;
		}
		GUI.Label(new Rect(valueX, y, 300f, 50f), (!cDOF_effect) ? Language.Text("Off") : Language.Text("On"), "MySettingItem2");
		if (GUI.Button(new Rect(rightArrowX, y + 15, 20f, 20f), string.Empty, "MyPanahKanan"))
		{
			menuController.click();
			cDOF_effect = !cDOF_effect;
		}
		y += h;
		GUI.Label(new Rect(x, y, 300f, 50f), Language.Text("SSAO"), "MySettingItem");
		if (GUI.Button(new Rect(leftArrowX, y + 15, 20f, 20f), string.Empty, "MyPanahKiri"))
		{
			menuController.click();
			cSSAO_effect = !cSSAO_effect;
		}
		GUI.Label(new Rect(valueX, y, 300f, 50f), (!cSSAO_effect) ? Language.Text("Off") : Language.Text("On"), "MySettingItem2");
		if (GUI.Button(new Rect(rightArrowX, y + 15, 20f, 20f), string.Empty, "MyPanahKanan"))
		{
			menuController.click();
			cSSAO_effect = !cSSAO_effect;
		}
		y += h;
		GUI.Label(new Rect(x, y, 300f, 50f), Language.Text("NOISE EFFECT"), "MySettingItem");
		if (GUI.Button(new Rect(leftArrowX, y + 15, 20f, 20f), string.Empty, "MyPanahKiri"))
		{
			menuController.click();
			cNoise_effect = !cNoise_effect;
		}
		GUI.Label(new Rect(valueX, y, 300f, 50f), (!cNoise_effect) ? Language.Text("Off") : Language.Text("On"), "MySettingItem2");
		if (GUI.Button(new Rect(rightArrowX, y + 15, 20f, 20f), string.Empty, "MyPanahKanan"))
		{
			menuController.click();
			cNoise_effect = !cNoise_effect;
		}
		y += h;
		GUI.Label(new Rect(x, y, 300f, 50f), Language.Text("ANTIALIAS (POSTEFFECT)"), "MySettingItem");
		if (GUI.Button(new Rect(leftArrowX, y + 15, 20f, 20f), string.Empty, "MyPanahKiri"))
		{
			menuController.click();
			cAntiAlias = !cAntiAlias;
		}
		GUI.Label(new Rect(valueX, y, 300f, 50f), (!cAntiAlias) ? Language.Text("Off") : Language.Text("On"), "MySettingItem2");
		if (GUI.Button(new Rect(rightArrowX, y + 15, 20f, 20f), string.Empty, "MyPanahKanan"))
		{
			menuController.click();
			cAntiAlias = !cAntiAlias;
		}
		y += h;
		GUI.Label(new Rect(x, y, 300f, 50f), Language.Text("COLOR CORRECTION"), "MySettingItem");
		if (GUI.Button(new Rect(leftArrowX, y + 15, 20f, 20f), string.Empty, "MyPanahKiri"))
		{
			menuController.click();
			cColorCorrection_effect = !cColorCorrection_effect;
		}
		GUI.Label(new Rect(valueX, y, 300f, 50f), (!cColorCorrection_effect) ? Language.Text("Off") : Language.Text("On"), "MySettingItem2");
		if (GUI.Button(new Rect(rightArrowX, y + 15, 20f, 20f), string.Empty, "MyPanahKanan"))
		{
			menuController.click();
			cColorCorrection_effect = !cColorCorrection_effect;
		}
		y += h;
		GUI.Label(new Rect(x, y, 300f, 50f), Language.Text("VIGNETTE EFFECT"), "MySettingItem");
		if (GUI.Button(new Rect(leftArrowX, y + 15, 20f, 20f), string.Empty, "MyPanahKiri"))
		{
			menuController.click();
			cVignette_effect = !cVignette_effect;
		}
		GUI.Label(new Rect(valueX, y, 300f, 50f), (!cVignette_effect) ? Language.Text("Off") : Language.Text("On"), "MySettingItem2");
		if (GUI.Button(new Rect(rightArrowX, y + 15, 20f, 20f), string.Empty, "MyPanahKanan"))
		{
			menuController.click();
			cVignette_effect = !cVignette_effect;
		}
		y += h;
		GUI.Label(new Rect(x, y, 300f, 50f), Language.Text("VOLUME LIGHT"), "MySettingItem");
		if (GUI.Button(new Rect(leftArrowX, y + 15, 20f, 20f), string.Empty, "MyPanahKiri"))
		{
			menuController.click();
			cVolumeLight_effect = !cVolumeLight_effect;
		}
		GUI.Label(new Rect(valueX, y, 300f, 50f), (!cVolumeLight_effect) ? Language.Text("Off") : Language.Text("On"), "MySettingItem2");
		if (GUI.Button(new Rect(rightArrowX, y + 15, 20f, 20f), string.Empty, "MyPanahKanan"))
		{
			menuController.click();
			cVolumeLight_effect = !cVolumeLight_effect;
		}
		y += h * 2;
		// Unless firstPlay is 1, the brightness screen's confirm goes to Settings rather than back
		// here. Arrow changes left unconfirmed on this page are then reloaded from DreadOut when
		// the page next opens through Settings.
		if (GUI.Button(new Rect(x, y, 300f, 50f), Language.Text("ADJUST BRIGHTNESS"), "MySettingItem"))
		{
			menuController.click();
			ChangeState(MS.BrightnessSetting);
		}
		y += h * 2;
		if (GUI.Button(new Rect(x + 500, y, 200f, 50f), Language.Text("CONFIRM"), "MyConfirmButton"))
		{
			menuController.click();
			// "x"[0] is the character x, so "1280x720" splits into 1280 and 720, which are then
			// applied full screen.
			string[] parts = getScreenResolutionString().Split("x"[0]);
			int width = int.Parse(parts[0]);
			int height = int.Parse(parts[1]);
			Screen.SetResolution(width, height, true);
			QualitySettings.SetQualityLevel(cgraphicQuality);
			// The working copies become live settings only here. PlayerPrefs stores the booleans
			// as 0 or 1.
			DreadOut.screenResolution = cscreenResolution;
			DreadOut.graphicQuality = cgraphicQuality;
			DreadOut.imageEffect = cimageEffect;
			DreadOut.renderingMethod = crenderingMethod;
			DreadOut.levelOfDetail = clevelOfDetail;
			DreadOut.DOF_effect = cDOF_effect;
			DreadOut.SSAO_effect = cSSAO_effect;
			DreadOut.Noise_effect = cNoise_effect;
			DreadOut.AntiAlias = cAntiAlias;
			DreadOut.ColorCorrection_effect = cColorCorrection_effect;
			DreadOut.Vignette_effect = cVignette_effect;
			DreadOut.VolumeLight_effect = cVolumeLight_effect;
			PlayerPrefs.SetInt("screenResolution", DreadOut.screenResolution);
			PlayerPrefs.SetInt("graphicQuality", DreadOut.graphicQuality);
			PlayerPrefs.SetInt("imageEffect", (!DreadOut.imageEffect) ? 0 : 1);
			PlayerPrefs.SetInt("renderingMethod", DreadOut.renderingMethod);
			PlayerPrefs.SetInt("levelOfDetail", DreadOut.levelOfDetail);
			PlayerPrefs.SetInt("DOF_effect", (!DreadOut.DOF_effect) ? 0 : 1);
			PlayerPrefs.SetInt("SSAO_effect", (!DreadOut.SSAO_effect) ? 0 : 1);
			PlayerPrefs.SetInt("Noise_effect", (!DreadOut.Noise_effect) ? 0 : 1);
			PlayerPrefs.SetInt("AntiAlias", (!DreadOut.AntiAlias) ? 0 : 1);
			PlayerPrefs.SetInt("ColorCorrection_effect", (!DreadOut.ColorCorrection_effect) ? 0 : 1);
			PlayerPrefs.SetInt("Vignette_effect", (!DreadOut.Vignette_effect) ? 0 : 1);
			PlayerPrefs.SetInt("VolumeLight_effect", (!DreadOut.VolumeLight_effect) ? 0 : 1);
			PlayerPrefs.Save();
			ChangeState(MS.Settings);
		}
		y += h;
		if (GUI.Button(new Rect(x + 500, y, 200f, 50f), Language.Text("CANCEL"), "MyConfirmButton"))
		{
			menuController.click();
			ChangeState(MS.Settings);
		}
	}

	public virtual void M_BrightnessSetting()
	{
		MenuController menuController = this;
		int y = yTop;
		// Centers an 808-unit strip; the slider starts 200 units into it.
		int x = (int)((originalWidth - 808f) / 2f);
		y += 280;
		GUI.Label(new Rect((originalWidth - w) / 2f, y, w, h), Language.Text("ADJUST BRIGHTNESS"), "MyCenterDialog");
		y += h;
		GUI.Label(new Rect((originalWidth - w) / 2f, y, w, h), Language.Text("Only one DreadOut logo should be visible"), "MyCenterDialogSmall");
		y = (int)(y + h * 1.5f);
		// The slider writes DreadOut.brightness on every pass, so the picture changes while
		// dragging. Only CONFIRM stores the value.
		DreadOut.brightness = (int)GUI.HorizontalSlider(new Rect(x + 200, y, 400f, 20f), DreadOut.brightness, 0f, 100f);
		// The (float) cast makes the division by 20 a float division, so the slider range 0..100
		// maps to exposure 0..5 in steps of 0.05; for example, 59 gives 2.95.
		toneMap.exposureAdjustment = (float)DreadOut.brightness / 20;
		y += h * 2;
		if (GUI.Button(new Rect(x + 500, y, 200f, 50f), Language.Text("CONFIRM"), "MyConfirmButton"))
		{
			menuController.click();
			PlayerPrefs.SetInt("brightness", DreadOut.brightness);
			PlayerPrefs.Save();
			// On a first run, confirming ends setup: firstPlay becomes 0 and is saved, so the
			// language screen skips itself from then on. In every other case the screen returns to
			// Settings.
			if (DreadOut.firstPlay == 1)
			{
				ChangeState(MS.MainMenu);
				DreadOut.firstPlay = 0;
				PlayerPrefs.SetInt("firstPlay", DreadOut.firstPlay);
				PlayerPrefs.Save();
			}
			else
				ChangeState(MS.Settings);
		}
	}

	public virtual void M_GameSettings()
	{
		MenuController menuController = this;
		int y = yTop;
		int x = (int)((originalWidth - 700f) / 2f);
		GUI.Label(new Rect(x, y, w, h), Language.Text("GRAPHIC SETTINGS"), "MyBarMerah");
		y += 2 * h;
		int leftArrowX = x + 300;
		int valueX = x + 320;
		int rightArrowX = x + 640;
		GUI.Label(new Rect(x, y, 300f, 50f), Language.Text("MOUSE SENSITIVITY"), "MySettingItem");
		// Mouse sensitivity is written straight to DreadOut, truncated to a whole number. It is
		// stored only through the menuClicked block below.
		DreadOut.mouseSensitivity = (int)GUI.HorizontalSlider(new Rect(leftArrowX, y, 400f, 20f), DreadOut.mouseSensitivity, 0f, 100f);
		y += h;
		GUI.Label(new Rect(x, y, 400f, 50f), Language.Text("SUBTITLES"), "MySettingItem");
		if (GUI.Button(new Rect(leftArrowX, y + 15, 20f, 20f), string.Empty, "MyPanahKiri"))
		{
			menuController.click();
			menuClicked = true;
			DreadOut.subTitle = !DreadOut.subTitle;
		}
		GUI.Label(new Rect(valueX, y, 300f, 50f), (!DreadOut.subTitle) ? Language.Text("Off") : Language.Text("On"), "MySettingItem2");
		if (GUI.Button(new Rect(rightArrowX, y + 15, 20f, 20f), string.Empty, "MyPanahKanan"))
		{
			menuController.click();
			menuClicked = true;
			DreadOut.subTitle = !DreadOut.subTitle;
		}
		y += h;
		GUI.Label(new Rect(x, y, 400f, 50f), Language.Text("LANGUAGE"), "MySettingItem");
		if (GUI.Button(new Rect(leftArrowX, y + 15, 20f, 20f), string.Empty, "MyPanahKiri"))
		{
			menuController.click();
			menuClicked = true;
			// The left arrow raises the language index and the right arrow lowers it, clamped to 0
			// and 1.
			DreadOut.language++;
			if (DreadOut.language > 1)
				DreadOut.language = 1;
		}
		GUI.Label(new Rect(valueX, y, 300f, 50f), getLanguageString(), "MySettingItem2");
		if (GUI.Button(new Rect(rightArrowX, y + 15, 20f, 20f), string.Empty, "MyPanahKanan"))
		{
			menuController.click();
			menuClicked = true;
			DreadOut.language--;
			if (DreadOut.language < 0)
				DreadOut.language = 0;
		}
		y += h * 2;
		if (GUI.Button(new Rect(x + 500, y, 200f, 50f), Language.Text("CONFIRM"), "MyConfirmButton"))
		{
			menuController.click();
			menuClicked = true;
			ChangeState(MS.Settings);
		}
		y += h;
		if (GUI.Button(new Rect(x + 500, y, 200f, 50f), Language.Text("CANCEL"), "MyConfirmButton"))
		{
			menuController.click();
			ChangeState(MS.Settings);
		}
		// Runs whenever menuClicked is set, including on the pass whose CONFIRM leaves the page.
		// It resets the name field state and stores the mouse, subtitle and language prefs. The
		// two invert flags are stored from DreadOut as they stand.
		if (menuClicked)
		{
			editStr = string.Empty;
			editBtn = true;
			editStrDirty = false;
			PlayerPrefs.SetInt("mouseSensitivity", DreadOut.mouseSensitivity);
			PlayerPrefs.SetInt("invertMouseX", (!DreadOut.invertMouseX) ? 0 : 1);
			PlayerPrefs.SetInt("invertMouseY", (!DreadOut.invertMouseY) ? 0 : 1);
			PlayerPrefs.SetInt("subTitle", (!DreadOut.subTitle) ? 0 : 1);
			PlayerPrefs.SetInt("language", DreadOut.language);
			PlayerPrefs.Save();
		}
	}

	public virtual void M_SetControls()
	{
		MenuController menuController = this;
		int x = xLeft;
		int y = yTop + 80;
		int titleWidth = 800;
		int rowHeight = 30;
		GUI.Label(new Rect(x, y, titleWidth, h), Language.Text("CONTROL CONFIGURATION"));
		y += h * 2;
		GUI.Label(new Rect(0f, y, 400f, 50f), Language.Text("Keyboard - Click to customize"));
		y += rowHeight;
		GUI.Label(new Rect(200f, y, 400f, 50f), Language.Text("Forward"));
		// Each row draws the bound key in a box, with an empty button on top of it. Clicking only
		// plays the click sound and sets menuClicked; the keys shown are fixed text.
		GUI.Box(new Rect(650f, y, 150f, 30f), "W");
		if (GUI.Button(new Rect(650f, y, 150f, 30f), string.Empty))
		{
			menuController.click();
			menuClicked = true;
		}
		y += rowHeight;
		GUI.Label(new Rect(200f, y, 400f, 50f), Language.Text("Backward"));
		GUI.Box(new Rect(650f, y, 150f, 30f), "S");
		if (GUI.Button(new Rect(650f, y, 150f, 30f), string.Empty))
		{
			menuController.click();
			menuClicked = true;
		}
		y += rowHeight;
		GUI.Label(new Rect(200f, y, 400f, 50f), Language.Text("Left"));
		GUI.Box(new Rect(650f, y, 150f, 30f), "A");
		if (GUI.Button(new Rect(650f, y, 150f, 30f), string.Empty))
		{
			menuController.click();
			menuClicked = true;
		}
		y += rowHeight;
		GUI.Label(new Rect(200f, y, 400f, 50f), Language.Text("Right"));
		GUI.Box(new Rect(650f, y, 150f, 30f), "D");
		if (GUI.Button(new Rect(650f, y, 150f, 30f), string.Empty))
		{
			menuController.click();
			menuClicked = true;
		}
		y += rowHeight;
		GUI.Label(new Rect(200f, y, 400f, 50f), Language.Text("Crouch"));
		GUI.Box(new Rect(650f, y, 150f, 30f), "C");
		if (GUI.Button(new Rect(650f, y, 150f, 30f), string.Empty))
		{
			menuController.click();
			menuClicked = true;
		}
		y += rowHeight;
		GUI.Label(new Rect(200f, y, 400f, 50f), Language.Text("Sprint"));
		GUI.Box(new Rect(650f, y, 150f, 30f), "Shift");
		if (GUI.Button(new Rect(650f, y, 150f, 30f), string.Empty))
		{
			menuController.click();
			menuClicked = true;
		}
		y += rowHeight;
		GUI.Label(new Rect(200f, y, 400f, 50f), Language.Text("Use"));
		GUI.Box(new Rect(650f, y, 150f, 30f), "E");
		if (GUI.Button(new Rect(650f, y, 150f, 30f), string.Empty))
		{
			menuController.click();
			menuClicked = true;
		}
		y += h;
		GUI.Label(new Rect(0f, y, 400f, 50f), Language.Text("Mouse - Click to customize"));
		y += rowHeight;
		GUI.Label(new Rect(200f, y, 400f, 50f), Language.Text("Shoot"));
		GUI.Box(new Rect(650f, y, 150f, 30f), string.Empty);
		if (GUI.Button(new Rect(650f, y, 150f, 30f), "Mouse1"))
		{
			menuController.click();
			menuClicked = true;
		}
		y += rowHeight;
		GUI.Label(new Rect(200f, y, 400f, 50f), Language.Text("Camera Mode"));
		GUI.Box(new Rect(650f, y, 150f, 30f), string.Empty);
		if (GUI.Button(new Rect(650f, y, 150f, 30f), "Mouse2"))
		{
			menuController.click();
			menuClicked = true;
		}
		if (GUI.Button(new Rect(Screen.width - 200, Screen.height - 50, 200f, 50f), Language.Text("BACK"), "MyMenuItem"))
		{
			menuController.click();
			ChangeState(MS.GameSettings);
		}
	}

	public virtual void M_OnlineProfiles()
	{
		MenuController menuController = this;
		int y = yTop;
		int x = (int)((originalWidth - 700f) / 2f);
		GUI.Label(new Rect(x, y, w, h), Language.Text("ONLINE PROFILE"), "MyBarMerah");
		y += 2 * h;
		GUI.DrawTexture(new Rect(x, y, 740f, 4f), bar);
		y += 20;
		GUI.Label(new Rect(x, y, 200f, 55f), Language.Text("FACEBOOK"), "MyOnlineLabel");
		GUI.DrawTexture(new Rect(x + 150, y, 27f, 55f), thumb2);
		// Shows only the state of DreadOut.FB_LoggedIn. Signing out clears that flag and keeps the
		// saved token.
		if (DreadOut.FB_LoggedIn)
		{
			GUI.Label(new Rect(x + 220, y, 140f, 30f), Language.Text("CONNECTED"), "MyOnlineLabelHijau");
			// Wraps the name in pairs of two apostrophes, giving " AS ''name''" once " AS ''" is
			// translated.
			GUI.Label(new Rect(x + 220 + 140, y, 200f, 30f), Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Language.Text(Boo.Lang.Runtime.RuntimeServices.op_Addition(" AS ", "''")), DreadOut.FBUserName), "''"), "MyOnlineLabel");
			if (FBProfilePicture)
				GUI.DrawTexture(new Rect(x + 740 - 100, y - 5, 100f, 100f), FBProfilePicture);
			if (GUI.Button(new Rect(x + 220, y + 40, 150f, 30f), Language.Text("SIGN OUT"), "MyOnlineButtonPutih"))
				FBSignOut();
		}
		else
		{
			GUI.Label(new Rect(x + 220, y, 300f, 30f), Language.Text("YOU ARE NOT SIGNED IN."), "MyOnlineLabel");
			if (GUI.Button(new Rect(x + 220, y + 40, 150f, 30f), Language.Text("SIGN IN..."), "MyOnlineButtonMerah"))
			{
				menuController.click();
				// Marks this page as the return target. FBSignIn then either retries a saved token
				// or starts the explanation pages.
				prevState = MS.OnlineProfiles;
				FBSignIn();
			}
		}
		y += h * 4;
		if (GUI.Button(new Rect(x + 740 - 200, y, 200f, 50f), Language.Text("BACK"), "MyBackButton"))
		{
			menuController.click();
			ChangeState(MS.Settings);
		}
	}

	public virtual void M_OnlineProfilesFBAsk()
	{
		MenuController menuController = this;
		int y = yTop + 80;
		int centerX = (int)(originalWidth / 2f);
		// Pages 1 to 4 explain the steps, and page 5 warns before the browser opens. The page
		// checks are separate ifs, so a NEXT click draws the following page below the current one
		// in the same pass. The next pass redraws that page on its own.
		if (infoState == 1)
		{
			GUI.DrawTexture(new Rect((originalWidth - 307f) / 2f, y, 307f, 69f), fbsharepic2);
			y += h + 90;
			GUI.Label(new Rect((originalWidth - w) / 2f, y, w, h), Language.Text("To enable you sharing your picture to Facebook, first we need you to authorize"), "MyCenterDialogSmall");
			y += h;
			GUI.Label(new Rect((originalWidth - w) / 2f, y, w, h), Language.Text("DreadOut Facebook application to post on your behalf by providing your DreadOut's "), "MyCenterDialogSmall");
			y += h;
			GUI.Label(new Rect((originalWidth - w) / 2f, y, w, h), Language.Text("access token that is generated by Facebook for you."), "MyCenterDialogSmall");
			y += 2 * h;
			if (GUI.Button(new Rect(centerX - 400, y, 400f, h), Language.Text("CANCEL"), "MyBackButton"))
			{
				menuController.click();
				// CANCEL on any page returns to the gallery when the flow began from the share
				// prompt, and to the online profile page otherwise.
				if (prevState == MS.ShareFacebook)
					ChangeState(MS.GalleryStart);
				else
					ChangeState(MS.OnlineProfiles);
			}
			GUI.DrawTexture(new Rect(centerX, y, 5f, 50f), batas);
			if (GUI.Button(new Rect(centerX, y, 400f, h), Language.Text("NEXT STEP"), "MyBackButton"))
			{
				menuController.click();
				infoState = 2;
			}
		}
		if (infoState == 2)
		{
			GUI.DrawTexture(new Rect((originalWidth - 663f) / 2f, y, 663f, 301f), fbsharepic3);
			y += h + 320;
			GUI.Label(new Rect((originalWidth - w) / 2f, y, w, h), Language.Text("To get the access token, DreadOut will open a web browser to authorize yourself"), "MyCenterDialogSmall");
			y += h;
			GUI.Label(new Rect((originalWidth - w) / 2f, y, w, h), Language.Text("to Facebook. In the web browser, you will be asked by Facebook to"), "MyCenterDialogSmall");
			y += h;
			GUI.Label(new Rect((originalWidth - (w + 300)) / 2f, y, w + 300, h), Language.Text("enter your username and password to authenticate yourself. "), "MyCenterDialogSmallRed");
			y += 2 * h;
			if (GUI.Button(new Rect(centerX - 400, y, 400f, h), Language.Text("CANCEL"), "MyBackButton"))
			{
				menuController.click();
				if (prevState == MS.ShareFacebook)
					ChangeState(MS.GalleryStart);
				else
					ChangeState(MS.OnlineProfiles);
			}
			GUI.DrawTexture(new Rect(centerX, y, 5f, 50f), batas);
			if (GUI.Button(new Rect(centerX, y, 400f, h), Language.Text("NEXT STEP"), "MyBackButton"))
			{
				menuController.click();
				infoState = 3;
			}
		}
		if (infoState == 3)
		{
			GUI.DrawTexture(new Rect((originalWidth - 872f) / 2f, y, 872f, 228f), fbsharepic4);
			y += h + 200;
			GUI.Label(new Rect((originalWidth - w) / 2f, y, w, h), Language.Text("Once you authenticated, Facebook will ask you whether you allow DreadOut"), "MyCenterDialogSmall");
			y += h;
			GUI.Label(new Rect((originalWidth - w) / 2f, y, w, h), Language.Text("application connects with you. Click 'Go to App' to proceed. Facebook then will"), "MyCenterDialogSmall");
			y += h;
			GUI.Label(new Rect((originalWidth - w) / 2f, y, w, h), Language.Text("ask you to whether you allow DreadOut application to post on your wall on your"), "MyCenterDialogSmall");
			y += h;
			GUI.Label(new Rect((originalWidth - w) / 2f, y, w, h), Language.Text("behalf. Click 'Allow' to proceed. Facebook then generates your access token"), "MyCenterDialogSmall");
			y += h;
			GUI.Label(new Rect((originalWidth - w) / 2f, y, w, h), Language.Text("to give to the DreadOut application."), "MyCenterDialogSmall");
			y += 2 * h;
			if (GUI.Button(new Rect(centerX - 400, y, 400f, h), Language.Text("CANCEL"), "MyBackButton"))
			{
				menuController.click();
				if (prevState == MS.ShareFacebook)
					ChangeState(MS.GalleryStart);
				else
					ChangeState(MS.OnlineProfiles);
			}
			GUI.DrawTexture(new Rect(centerX, y, 5f, 50f), batas);
			if (GUI.Button(new Rect(centerX, y, 400f, h), Language.Text("NEXT STEP"), "MyBackButton"))
			{
				menuController.click();
				infoState = 4;
			}
		}
		if (infoState == 4)
		{
			GUI.DrawTexture(new Rect((originalWidth - 749f) / 2f, y, 749f, 236f), fbsharepic5);
			y += h + 256;
			GUI.Label(new Rect((originalWidth - w) / 2f, y, w, h), Language.Text("You will be then redirected to DreadOut web page where Facebook tells us your"), "MyCenterDialogSmall");
			y += h;
			GUI.Label(new Rect((originalWidth - w) / 2f, y, w, h), Language.Text("generated access token. Select and copy your access token, then go back to the"), "MyCenterDialogSmall");
			y += h;
			GUI.Label(new Rect((originalWidth - w) / 2f, y, w, h), Language.Text("DreadOut game where you left and click 'Paste', and then press 'Confirm'."), "MyCenterDialogSmall");
			y += 2 * h;
			if (GUI.Button(new Rect(centerX - 400, y, 400f, h), Language.Text("CANCEL"), "MyBackButton"))
			{
				menuController.click();
				if (prevState == MS.ShareFacebook)
					ChangeState(MS.GalleryStart);
				else
					ChangeState(MS.OnlineProfiles);
			}
			GUI.DrawTexture(new Rect(centerX, y, 5f, 50f), batas);
			if (GUI.Button(new Rect(centerX, y, 400f, h), Language.Text("GET TOKEN"), "MyBackButton"))
			{
				menuController.click();
				infoState = 5;
			}
		}
		if (infoState == 5)
		{
			y += h * 3;
			GUI.Label(new Rect((originalWidth - w) / 2f, y, w + 50, h), Language.Text("DREADOUT WILL NOW MINIMIZE."), "MyTitleRed");
			y += h;
			GUI.Label(new Rect((originalWidth - w) / 2f, y, w, h), Language.Text("Copy your token code from browser and restore Dreadout from Windows taskbar."), "MyCenterDialogSmall");
			y += 2 * h;
			if (GUI.Button(new Rect(centerX - 400, y, 400f, h), Language.Text("CANCEL"), "MyBackButton"))
			{
				menuController.click();
				if (prevState == MS.ShareFacebook)
					ChangeState(MS.GalleryStart);
				else
					ChangeState(MS.OnlineProfiles);
			}
			GUI.DrawTexture(new Rect(centerX, y, 5f, 50f), batas);
			if (GUI.Button(new Rect(centerX, y, 400f, h), Language.Text("GET TOKEN"), "MyBackButton"))
			{
				// Opens the authorization address in the system browser and moves to the token
				// entry screen.
				Application.OpenURL(DreadOut.FB_URI);
				ChangeState(MS.OnlineProfilesFB);
			}
		}
	}

	public virtual void M_OnlineProfilesFB()
	{
		MenuController menuController = this;
		int y = yTop;
		int x = (int)((originalWidth - 700f) / 2f);
		bool canPaste = false;
		// PASTE appears only while the field is empty and the clipboard helper holds text. It
		// copies that text whole into the field.
		if (tokenStr == string.Empty && ClipboardHelper.clipBoard != string.Empty)
			canPaste = true;
		y = (int)((originalHeight - h) / 2f - 100f);
		GUI.Label(new Rect((originalWidth - w) / 2f, y, w, h), Language.Text("#browserpop"), "MyCenterDialogSmall");
		y += 2 * h;
		GUI.SetNextControlName("Token");
		// Accepts tokens of up to 128 characters, with newlines removed.
		tokenStr = GUI.TextField(new Rect(100f, y, originalWidth - 200f, h * 2), tokenStr, 128, "MyInputToken").Replace("\n"[0].ToString(), string.Empty);
		GUI.FocusControl("Token");
		y += h * 3;
		if (canPaste && GUI.Button(new Rect(x + 500, y, 200f, 50f), Language.Text("PASTE"), "MyConfirmButton"))
		{
			menuController.click();
			tokenStr = ClipboardHelper.clipBoard;
		}
		y += h;
		if (GUI.Button(new Rect(x + 500, y, 200f, 50f), Language.Text("CONFIRM"), "MyConfirmButton"))
		{
			menuController.click();
			// The token is not checked here; logState 1 makes the next screen try it.
			logState = 1;
			ChangeState(MS.OnlineProfilesFBLogingin);
		}
		y += h;
		if (GUI.Button(new Rect(x + 500, y, 200f, 50f), Language.Text("BACK"), "MyConfirmButton"))
		{
			menuController.click();
			if (prevState == MS.ShareFacebook)
				ChangeState(MS.GalleryStart);
			else
				ChangeState(MS.OnlineProfiles);
		}
	}

	public virtual void M_OnlineProfilesFBLogingin()
	{
		MenuController menuController = this;
		int y = yTop;
		int x = (int)((originalWidth - 700f) / 2f);
		y = (int)((originalHeight - h) / 2f);
		// At logState 1 this pass draws "LOGGING IN..." and becomes 2 only at the end of the pass.
		// The blocking UFacebook calls run on a later pass, so the label is already on screen
		// while they wait. Moving the logState == 1 check above the logState == 2 block would run
		// them in the same pass.
		if (logState == 4)
		{
			GUI.Label(new Rect((originalWidth - 600f) / 2f, y, 600f, h), Language.Text("Unable connecting to Facebook, Please Try Again!"), "MyCenterDialog");
			if (GUI.Button(new Rect(x + 500, originalHeight - 200f, 200f, 50f), Language.Text("BACK"), "MyConfirmButton"))
			{
				menuController.click();
				// Clearing both copies of the token means the next sign-in goes through the
				// explanation pages again.
				tokenStr = string.Empty;
				DreadOut.FB_LoggedIn = false;
				DreadOut.FB_MagicToken = string.Empty;
				ChangeState(MS.OnlineProfiles);
			}
		}
		else
			GUI.Label(new Rect((originalWidth - w) / 2f, y, w, h), Language.Text("LOGGING IN..."), "MyCenterDialog");
		if (logState == 2)
		{
			UFacebook.MagicToken = tokenStr;
			DreadOut.FBUserID = UFacebook.GetUserProperty("me", "id");
			// A null user id counts as failure. The token is not saved, and the failure message
			// shows from the next pass.
			if (DreadOut.FBUserID == null)
			{
				logState = 4;
				return;
			}
			// On success the token is stored for later sessions and the user name is read. LoadPic
			// then fetches the picture in the background.
			DreadOut.FB_MagicToken = tokenStr;
			PlayerPrefs.SetString("FB_MagicToken", tokenStr);
			PlayerPrefs.Save();
			DreadOut.FB_LoggedIn = true;
			DreadOut.FBUserName = UFacebook.GetUserProperty("me", "name");
			StartCoroutine_Auto(LoadPic());
			ChangeState(MS.OnlineProfilesFBLoginDone);
		}
		// This check comes last, so a pass that starts at 1 only draws the label.
		if (logState == 1)
			logState = 2;
	}

	public virtual void M_OnlineProfilesFBLoginDone()
	{
		MenuController menuController = this;
		int y = yTop;
		int centerX = (int)(originalWidth / 2f);
		y += h * 3;
		GUI.Label(new Rect((originalWidth - w) / 2f, y, w, h), Language.Text("DONE."), "MyTitleRed");
		y += h;
		GUI.Label(new Rect((originalWidth - w) / 2f, y, w, h), Language.Text("Congratulations, DreadOut is now connected to your Facebook account!"), "MyCenterDialogSmall");
		y += h;
		GUI.Label(new Rect((originalWidth - w) / 2f, y, w, h), Language.Text("Now you can post your pictures from Dreadout gallery to your Facebook page."), "MyCenterDialogSmall");
		y += 2 * h;
		if (GUI.Button(new Rect(centerX, y, 400f, h), "OK", "MyBackButton"))
		{
			menuController.click();
			// Returns by prevState, like the other pages of this flow.
			if (prevState == MS.ShareFacebook)
				ChangeState(MS.GalleryStart);
			else
				ChangeState(MS.OnlineProfiles);
		}
	}

	public virtual IEnumerator LoadPic()
	{
		string pic_url = UFacebook.GetPicture("me");
		WWW www = new WWW(pic_url);
		// Yielding the WWW object resumes the coroutine only once the download has finished, so
		// the texture is ready on the next line. createAlbum runs only after the picture arrives.
		yield return www;
		FBProfilePicture = www.texture;
		UFacebook.createAlbum();
	}

	public virtual void DOSignIn()
	{
	}

	public virtual void DOSignOut()
	{
		DreadOut.DO_LoggedIn = false;
	}

	public virtual IEnumerator DOlogin()
	{
		WWWForm form = new WWWForm();
		// Posts the hash, user name and password as form fields. M_OnlineProfilesDOLogingin starts
		// this coroutine once and watches logState for 3 or 4.
		form.AddField("myform_hash", DreadOut.hash);
		form.AddField("myform_nick", nameStr);
		form.AddField("myform_pass", passStr);
		www = new WWW(DreadOut.DO_URL, form);
		yield return www;
		// A transport error shows its own text and sets failure; otherwise the reply text decides
		// the result.
		if (www.error != null)
		{
			errorMessage = www.error;
			logState = 4;
		}
		else
		{
			if (www.text.IndexOf("SUCCESS - PASSWORD CORRECT") > 0)
			{
				DreadOut.DO_LoggedIn = true;
				logState = 3;
			}
			else
			{
				errorMessage = www.text;
				logState = 4;
			}
			www.Dispose();
		}
		// Name and password are cleared after every outcome, so a retry starts from empty fields.
		nameStr = string.Empty;
		passStr = string.Empty;
	}

	public virtual IEnumerator DOregister()
	{
		WWWForm form = new WWWForm();
		form.AddField("myform_hash", DreadOut.hash);
		form.AddField("myform_nick", nameStr);
		form.AddField("myform_pass", passStr);
		www = new WWW(DreadOut.DO_URLREGISTER, form);
		yield return www;
		if (www.error != null)
		{
			errorMessage = www.error;
			logState = 4;
		}
		else
		{
			// On success the account is also marked as registered in PlayerPrefs under
			// DO_Registered.
			if (www.text.IndexOf("SUCCESS") > 0)
			{
				DreadOut.DO_LoggedIn = true;
				DreadOut.DO_Registered = 1;
				PlayerPrefs.SetInt("DO_Registered", DreadOut.DO_Registered);
				PlayerPrefs.Save();
				logState = 3;
			}
			else
			{
				logState = 4;
			}
			www.Dispose();
		}
		nameStr = string.Empty;
		passStr = string.Empty;
	}

	public virtual void FBSignIn()
	{
		// A token saved by an earlier login skips the explanation and is tried at once with
		// logState 1. Without a saved token, the explanation starts at page 1.
		if (DreadOut.FB_MagicToken != string.Empty)
		{
			tokenStr = DreadOut.FB_MagicToken;
			logState = 1;
			ChangeState(MS.OnlineProfilesFBLogingin);
		}
		else
		{
			infoState = 1;
			ChangeState(MS.OnlineProfilesFBAsk);
		}
	}

	/// <summary>
	/// Clears only the logged-in flag. The saved token stays, so the next FBSignIn reuses it
	/// without asking.
	/// </summary>
	public virtual void FBSignOut()
	{
		DreadOut.FB_LoggedIn = false;
	}

	public virtual string FBPostPic(Texture pic, string remark)
	{
		string folder = "Shots/";
		// Posts by file name. The title buffer holds the selected picture's file name, and
		// UFacebook.PostImage takes it together with the folder "Shots/" and the remark. Coerce
		// converts an entry that is not a string. M_PicturePostFB checks the returned value for
		// null.
		object picTitle = titleBuffer[selectedPic];
		if (!(picTitle is string))
			picTitle = Boo.Lang.Runtime.RuntimeServices.Coerce(picTitle, typeof(string));
		return UFacebook.PostImage(folder, (string)picTitle, remark);
	}

	public virtual IEnumerator UploadFileCo(string localFileName, string uploadURL)
	{
		object entry = imageBuffer[selectedPic];
		if (!(entry is Texture2D))
			entry = Boo.Lang.Runtime.RuntimeServices.Coerce(entry, typeof(Texture2D));
		Texture2D image = (Texture2D)entry;
		// Encodes the selected picture as PNG and sends it as the form file theFile, named from
		// the Facebook user id followed by the picture's file name.
		byte[] bytes = image.EncodeToPNG();
		WWWForm postForm = new WWWForm();
		postForm.AddBinaryData("theFile", bytes, Boo.Lang.Runtime.RuntimeServices.op_Addition(DreadOut.FBUserID, titleBuffer[selectedPic]), "image/png");
		WWW upload = new WWW(uploadURL, postForm);
		yield return upload;
		// The outcome is only logged; nothing in the menu changes.
		if (upload.error == null)
			Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("upload done :", upload.text));
		else
		{
			Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("Error during upload: ", upload.error));
			yield break;
		}
	}

	public virtual void TWSignIn()
	{
	}

	public virtual void TWSignOut()
	{
		DreadOut.TW_LoggedIn = false;
	}

	public virtual void loginFB()
	{
	}

	public virtual void M_Credits()
	{
		MenuController menuController = this;
		int y = yTop + 80;
		int lineY = 0;
		y = (int)((originalHeight - w) / 2f);
		GUI.Label(new Rect((originalWidth - w) / 2f, y, w, h), Language.Text("DREADOUT DEVELOPMENT TEAM"), "MyBarMerahCenter");
		y += h;
		float lineWidth = originalWidth - 300f;
		// The content rectangle is 6000 high so that every credit line fits. lineY is measured from
		// the top of the scroll view, not from the screen.
		scrollPosition = GUI.BeginScrollView(new Rect(100f, y, originalWidth - 400f, 700f), scrollPosition, new Rect(0f, 0f, originalWidth - 450f, 6000f));
		// The list starts 15 rows down the content (750 units with h at 50), below the 700-high
		// view, so it scrolls into sight from the bottom. Each title or name advances one row, and
		// sections are two rows apart.
		lineY += h * 15;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Ixdenia", "MyCreditsTitle");
		lineY += h * 2;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Game Producer | Art Director", "MyCreditsTitle");
		lineY += h;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Adam Pratt", "MyCreditsName");
		lineY += h * 2;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Game Director | Creative Director | Lead 3d Animator | Lead Unity Programming", "MyCreditsTitle");
		lineY += h;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Ben Carter", "MyCreditsName");
		lineY += h * 2;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Game Co-Producer | 3d Artist | 3d Animator", "MyCreditsTitle");
		lineY += h;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Chris Dawson", "MyCreditsName");
		lineY += h * 2;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Game Co-Producer | 3d Artist | 3d Animator", "MyCreditsTitle");
		lineY += h;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Dan Ellis", "MyCreditsName");
		lineY += h * 2;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Lead Character Design | Interactive Design | Gameplay Design", "MyCreditsTitle");
		lineY += h;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Evan Foster", "MyCreditsName");
		lineY += h * 2;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Lead Engineering", "MyCreditsTitle");
		lineY += h;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Frank Gale", "MyCreditsName");
		lineY += h * 2;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Lead 3d Programming", "MyCreditsTitle");
		lineY += h;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Greg Hale", "MyCreditsName");
		lineY += h * 2;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Sound Director", "MyCreditsTitle");
		lineY += h;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Henry Irons", "MyCreditsName");
		lineY += h * 2;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Music Illustration", "MyCreditsTitle");
		lineY += h;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Ian Jones", "MyCreditsName");
		lineY += h * 2;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Lead 3d Character Modelling", "MyCreditsTitle");
		lineY += h;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Jack Kent", "MyCreditsName");
		lineY += h * 2;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "3d Modelling", "MyCreditsTitle");
		lineY += h;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Kyle Lane", "MyCreditsName");
		lineY += h;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Liam Moss", "MyCreditsName");
		lineY += h * 2;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Web Design", "MyCreditsTitle");
		lineY += h;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Mark Nash", "MyCreditsName");
		lineY += h * 2;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Documentation | Web Design ", "MyCreditsTitle");
		lineY += h;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Neil Owens", "MyCreditsName");
		lineY += h * 2;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "US Localization Director | Voice Talent Coordinator", "MyCreditsTitle");
		lineY += h;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Olivia Price", "MyCreditsName");
		lineY += h * 2;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "English Proof Reading Support", "MyCreditsTitle");
		lineY += h;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Paul Quinn", "MyCreditsName");
		lineY += h * 4;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Special Thanks", "MyCreditsTitle");
		lineY += h * 2;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Comic Manga Adaptations", "MyCreditsTitle");
		lineY += h;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Ray Stone", "MyCreditsName");
		lineY += h;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Mangaka", "MyCreditsName");
		lineY += h;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Tom Upton", "MyCreditsName");
		lineY += h * 2;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Voice Over & Mocap Artist", "MyCreditsTitle");
		lineY += h;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Victor Wade", "MyCreditsName");
		lineY += h;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Wendy York", "MyCreditsName");
		lineY += h;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Zoe Abbott", "MyCreditsName");
		lineY += h;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Amy Baker", "MyCreditsName");
		lineY += h * 2;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Script version zero", "MyCreditsTitle");
		lineY += h;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Carl Dean", "MyCreditsName");
		lineY += h * 2;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Music Illustration", "MyCreditsTitle");
		lineY += h;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Eric Ford", "MyCreditsName");
		lineY += h * 2;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Concept Art", "MyCreditsTitle");
		lineY += h;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Gary Hill", "MyCreditsName");
		lineY += h * 2;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Gloomy Sunday", "MyCreditsTitle");
		lineY += h;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Hungarian Original Song Lyrics & Composed by Rezső Seress & László Jávor", "MyCreditsName");
		lineY += h;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "English Song Lyrics by Sam M. Lewis", "MyCreditsName");
		lineY += h;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Performed by Sarasvati Featuring Trah Project", "MyCreditsName");
		lineY += h;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "copyright Sarasvati music", "MyCreditsName");
		lineY += h * 2;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Bilur", "MyCreditsTitle");
		lineY += h;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Original Song Lyrics & Composed by Risa Saraswati", "MyCreditsName");
		lineY += h;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Performed by Sarasvati", "MyCreditsName");
		lineY += h;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "copyright Sarasvati music", "MyCreditsName");
		lineY += 2 * h;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "www.sarasvatimusic.com", "MyCreditsName");
		lineY += h * 2;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Unity 3d Technology", "MyCreditsTitle");
		lineY += h;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "David Helgason", "MyCreditsName");
		lineY += h;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Brett Bibby", "MyCreditsName");
		lineY += h;
		GUI.Label(new Rect(50f, lineY, lineWidth, h), "Patrick Williamson ", "MyCreditsName");
		GUI.EndScrollView();
		// Credits scroll at 25 units per second, once per frame on the repaint pass. They wrap back
		// to the top once y reaches 5200, inside the 6000-high content.
		if (Event.current.type == EventType.Repaint) scrollPosition.y = scrollPosition.y + 25 * Time.deltaTime;
		if (!(scrollPosition.y < 5200f))
			scrollPosition.y = 0f;
		// BACK always goes to the main menu, including when Start opened the credits directly.
		if (GUI.Button(new Rect(originalWidth - 250f, originalHeight - 100f, 200f, 50f), Language.Text("BACK"), "MyBackButton"))
		{
			menuController.click();
			ChangeState(MS.MainMenu);
		}
	}

	public virtual void M_Exit()
	{
		MenuController menuController = this;
		int y = yTop + 80;
		y = (int)((originalHeight - h) / 2f);
		GUI.Label(new Rect((originalWidth - w) / 2f, y - 20, w, h), Language.Text("QUIT GAME"), "MyCenterDialog");
		y += h;
		GUI.Label(new Rect((originalWidth - w) / 2f, y, w, h), Language.Text("RETURN TO DESKTOP?"), "MyCenterDialogSmall");
		y += 2 * h;
		int centerX = (int)(originalWidth / 2f);
		if (GUI.Button(new Rect(centerX - 150, y, 150f, h), Language.Text("YES"), "MyBackButton"))
		{
			// YES does not quit yet. It shows the support page, whose QUIT button ends the
			// application.
			menuController.click();
			ChangeState(MS.Donate);
		}
		GUI.DrawTexture(new Rect(centerX, y, 5f, 50f), batas);
		if (GUI.Button(new Rect(centerX, y, 150f, h), Language.Text("NO"), "MyBackButton"))
		{
			menuController.click();
			// NO goes back to the pause menu only when prevState shows the dialog came from there.
			if (prevState == MS.PauseMenu)
				ChangeState(MS.PauseMenu);
			else
				ChangeState(MS.MainMenu);
		}
	}

	public virtual void M_Donate()
	{
		MenuController menuController = this;
		int y = yTop;
		int pageWidth = w + 100;
		int x = (int)((originalWidth - pageWidth) / 2f);
		y += h;
		GUI.Label(new Rect(x, y, pageWidth, h), Language.Text("SUPPORT THIS GAME BY:"), "MyBarMerahCenter");
		y += h * 2;
		int buttonOffset = 120;
		int buttonWidth = 250;
		// The Indonesian label is longer, so the button moves left (offset 20 instead of 120) and
		// widens (350 instead of 250).
		if (DreadOut.language == DreadOut.LANG_INDONESIA)
		{
			buttonOffset = 20;
			buttonWidth = 350;
		}
		// Opens the address held in DreadOut in the system browser, and the page stays open.
		if (GUI.Button(new Rect(x + buttonOffset, y, buttonWidth, h), Language.Text("FUND IT"), "MyDonateLabel"))
			Application.OpenURL(DreadOut.INDIEGOGO_URL);
		GUI.Label(new Rect(x + 370, y, pageWidth, h), Language.Text("via"), "MyViaLabel");
		GUI.DrawTexture(new Rect(x + 460, y, 84f, 91f), indiegogo);
		y += h * 2;
		GUI.Label(new Rect(x, y, pageWidth, h), Language.Text("We have some surprise for you in our next future release."), "MyDonateRed");
		y += h;
		GUI.Label(new Rect(x, y, pageWidth, h), Language.Text("Or"), "MyDonateRed");
		y += h;
		GUI.Label(new Rect(x, y, pageWidth, h), Language.Text("Head to our steam greenlight page and vote Yes!."), "MyDonateRed");
		y += h * 2;
		if (GUI.Button(new Rect(x + 50, y, 370f, h), Language.Text("GREENLIGHT"), "MyDonateLabel"))
			Application.OpenURL(DreadOut.GREENLIGHT_URL);
		GUI.DrawTexture(new Rect(x + 500, y - 20, 165f, 88f), greenlight);
		y += h * 2;
		GUI.Label(new Rect(x, y, pageWidth, h), Language.Text("Thank you for playing, hope you guys like our game. \rCheers!"), "MyDonateRed");
		if (GUI.Button(new Rect(originalWidth - 200f, originalHeight - 100f, 150f, 50f), Language.Text("QUIT"), "MyBackButton"))
		{
			menuController.click();
			// Application.Quit ends the built player; in the editor it has no effect.
			Application.Quit();
		}
	}

	/// <summary>
	/// Runs for one pass per visit. StartCoroutine executes loadEnum up to its first yield at once,
	/// so the buffers are already new empty lists before ChangeState moves to the gallery. The
	/// gallery then shows pictures as they arrive.
	/// </summary>
	public virtual void M_GalleryStart()
	{
		StartCoroutine(loadEnum());
		ChangeState(MS.Gallery);
	}

	public virtual IEnumerator loadEnum()
	{
		// CreateDirectory returns the folder whether or not it already existed, so GetFiles also
		// works on a first run with no captures.
		DirectoryInfo directoryInfo = Directory.CreateDirectory(DreadOut.CaptureFolder);
		FileInfo[] files = directoryInfo.GetFiles();
		imageBuffer = new UnityScript.Lang.Array();
		fileNameBuffer = new UnityScript.Lang.Array();
		titleBuffer = new UnityScript.Lang.Array();
		int i = 0;
		FileInfo[] array = files;
		int length = array.Length;
		while (i < length)
		{
			// The extension check is an exact, case-sensitive match, so only files ending in
			// lowercase .png are loaded.
			if (array[i].Extension == ".png")
			{
				// CaptureFolder is joined to the file name without a separator, so it must already
				// end with one.
				string filename = Boo.Lang.Runtime.RuntimeServices.op_Addition(DreadOut.CaptureFolder, array[i].Name);
				StartCoroutine_Auto(loadImage(filename, array[i].Name));
				// Starts one load per file and waits a frame before starting the next, so the
				// loads can finish in any order.
				yield return null;
			}
			i++;
		}
	}

	public virtual IEnumerator loadImage(string filename, string title)
	{
		WWW www = new WWW(Boo.Lang.Runtime.RuntimeServices.op_Addition("file://", filename));
		yield return www;
		Texture2D texTmp = new Texture2D(900, 400, TextureFormat.DXT1, false);
		www.LoadImageIntoTexture(texTmp);
		texTmp = www.texture;
		// The three buffers get their entries together, which keeps the indexes aligned. The order
		// follows completion, not the directory listing.
		imageBuffer.Add(texTmp);
		fileNameBuffer.Add(filename);
		titleBuffer.Add(title);
	}

	public virtual void M_ShareFacebook()
	{
		MenuController menuController = this;
		int y = yTop + 80;
		GUI.DrawTexture(new Rect((originalWidth - 495f) / 2f, y, 495f, 330f), fbsharepic);
		y += h + 350;
		GUI.Label(new Rect((originalWidth - w) / 2f, y, w, h), Language.Text("Note that you can share you pictures in the gallery to your Facebook account"), "MyCenterDialogSmall");
		y += h;
		GUI.Label(new Rect((originalWidth - w) / 2f, y, w, h), Language.Text("by clicking DreadOut's Facebook share button below the picture."), "MyCenterDialogSmall");
		y += 2 * h;
		int centerX = (int)(originalWidth / 2f);
		if (GUI.Button(new Rect(centerX - 400, y, 400f, h), Language.Text("NO THANKS"), "MyBackButton"))
		{
			menuController.click();
			ChangeState(MS.GalleryStart);
		}
		GUI.DrawTexture(new Rect(centerX, y, 5f, 50f), batas);
		if (GUI.Button(new Rect(centerX, y, 400f, h), Language.Text("ENABLE SHARING"), "MyBackButton"))
		{
			menuController.click();
			// Setting ShareFacebook as prevState makes every exit from the Facebook flow return to
			// the gallery.
			prevState = MS.ShareFacebook;
			FBSignIn();
		}
	}

	public virtual void M_Gallery()
	{
		MenuController menuController = this;
		int x = xLeft;
		int y = yTop;
		// margin is one eighth of the design width, and the view spans six margins, leaving one
		// margin free on each side.
		int margin = (int)(originalWidth / 8f);
		int viewWidth = margin * 6;
		GUI.Label(new Rect(margin, y, w, h), Language.Text("GALLERY"), "MyBarMerah");
		// lastColumn is the last column index, not the column count. Wrapping happens when column exceeds
		// it, so a row holds lastColumn+1 thumbnails. For example, a view width of 1440 gives lastColumn = 4,
		// which means 5 columns of 250px.
		int lastColumn = viewWidth / 250 - 1;
		// The content height is image count / lastColumn * 180, using integer division. A view narrower
		// than 500 makes lastColumn zero, and the division then throws.
		int contentHeight = imageBuffer.length / lastColumn * 180;
		y += h;
		// The view is half the design height tall; contentHeight decides how far it can scroll.
		scrollPosition = GUI.BeginScrollView(new Rect(x, y, viewWidth, originalHeight / 2f), scrollPosition, new Rect(0f, 0f, viewWidth - 20, contentHeight));
		int row = 0;
		int column = 0;
		int i = 0;
		while (i < imageBuffer.length)
		{
			// Each thumbnail is 240x180 inside a 250x190 cell. Clicking one selects its index and
			// opens the viewer.
			if (GUI.Button(new Rect(column * 250, row * 190, 240f, 180f), imageBuffer[i] as Texture2D, "MyGalleryThumb"))
			{
				menuController.click();
				menuClicked = true;
				selectedPic = i;
				ChangeState(MS.PictureViewer);
			}
			column++;
			if (column > lastColumn)
			{
				column = 0;
				row++;
			}
			i++;
		}
		GUI.EndScrollView();
		y += h;
		// BACK sits 20 units below the view, aligned with its right edge.
		if (GUI.Button(new Rect(x + viewWidth - 200, y + originalHeight / 2f + 20f, 200f, 50f), Language.Text("BACK"), "MyBackButton"))
		{
			menuController.click();
			ChangeState(MS.MainMenu);
		}
	}

	public virtual void M_PictureViewer()
	{
		MenuController menuController = this;
		int boxX = 200;
		int boxY = 100;
		Texture2D image = imageBuffer[selectedPic] as Texture2D;
		int boxWidth = (int)(originalWidth - 400f);
		int boxHeight = (int)(originalHeight - 200f);
		int x = 200;
		// The picture fills a box inset 200 units at the left and right and 100 at the top and
		// bottom.
		GUI.Box(new Rect(boxX, boxY, boxWidth, boxHeight), image, "MyPicBox");
		if (GUI.Button(new Rect(x + 650, boxHeight, 201f, 69f), fbsharebutton))
		{
			menuController.click();
			editStr = string.Empty;
			// When not logged in, FBSignIn starts the login flow. prevState is not set here, so
			// that flow returns by whatever value prevState already holds. When logged in,
			// infoState 100 opens the comment entry.
			if (!DreadOut.FB_LoggedIn)
			{
				FBSignIn();
			}
			else
			{
				infoState = 100;
				ChangeState(MS.PicturePostFB);
			}
		}
		if (GUI.Button(new Rect(x - 70, boxY + 100 + boxHeight / 2, 20f, 20f), string.Empty, "MyPanahKiri"))
		{
			menuController.click();
			selectedPic--;
			// The arrows step through the buffer and stop at the first and last picture.
			if (selectedPic < 0)
				selectedPic = 0;
		}
		if (GUI.Button(new Rect(x + boxWidth + 10, boxY + 100 + boxHeight / 2, 20f, 20f), string.Empty, "MyPanahKanan"))
		{
			menuController.click();
			selectedPic++;
			if (selectedPic >= imageBuffer.length)
				selectedPic = imageBuffer.length - 1;
		}
		boxY += h;
		if (GUI.Button(new Rect(x + boxWidth - 200, boxHeight, 200f, 50f), Language.Text("BACK"), "MyBackButton"))
		{
			menuController.click();
			ChangeState(MS.Gallery);
		}
	}

	public virtual void M_PicturePostFB()
	{
		MenuController menuController = this;
		int boxX = 200;
		int boxY = 100;
		Texture2D image = imageBuffer[selectedPic] as Texture2D;
		int boxWidth = (int)(originalWidth - 400f);
		int boxHeight = (int)(originalHeight - 200f);
		int x = 200;
		GUI.Box(new Rect(boxX, boxY, boxWidth, boxHeight), image, "MyPicBox");
		if (infoState == 100)
		{
			GUI.Label(new Rect((originalWidth - w) / 2f, boxHeight, w, h), Language.Text("Enter comments :"), "MyCenterDialogSmall");
			GUI.SetNextControlName("Text2");
			// Takes a comment of up to 64 characters with newlines removed. It reuses editStr,
			// which the viewer cleared before opening this screen.
			editStr = GUI.TextField(new Rect((originalWidth - w * 2) / 2f, boxHeight + 60, w * 2, h * 2), editStr, 64, "MyInputDialog").Replace("\n"[0].ToString(), string.Empty);
			GUI.FocusControl("Text2");
			boxY += h;
			if (GUI.Button(new Rect(x + boxWidth - 150, boxHeight, 150f, 50f), Language.Text("POST"), "MyBackButton"))
			{
				menuController.click();
				infoState = 101;
			}
		}
		else if (infoState == 101)
		{
			GUI.Label(new Rect((originalWidth - w) / 2f, boxHeight, w, h), Language.Text("Posting picture to facebook..."), "MyCenterDialogSmall");
			// Step 101 only shows the posting label and moves on. The blocking post runs in step
			// 102 on the next pass, so the label is visible while it waits.
			infoState = 102;
		}
		else if (infoState == 102)
		{
			GUI.Label(new Rect((originalWidth - w) / 2f, boxHeight, w, h), Language.Text("Posting picture to facebook..."), "MyCenterDialogSmall");
			string postId = FBPostPic(image, editStr);
			// A null result from FBPostPic is treated as a failure (103). Any other string counts
			// as success (104). Either page's OK goes back to the viewer.
			if (postId == null)
				infoState = 103;
			else
				infoState = 104;
		}
		else if (infoState == 103)
		{
			GUI.Label(new Rect((originalWidth - w) / 2f, boxHeight, w, h), Language.Text("Uploading failed!"), "MyCenterDialogSmallRed");
			if (GUI.Button(new Rect(x + boxWidth - 150, boxHeight, 150f, 50f), Language.Text("OK"), "MyBackButton"))
			{
				menuController.click();
				ChangeState(MS.PictureViewer);
			}
		}
		else if (infoState == 104)
		{
			GUI.Label(new Rect((originalWidth - w) / 2f, boxHeight, w, h), Language.Text("Uploading successfull."), "MyCenterDialogSmall");
			if (GUI.Button(new Rect(x + boxWidth - 150, boxHeight, 150f, 50f), Language.Text("OK"), "MyBackButton"))
			{
				menuController.click();
				ChangeState(MS.PictureViewer);
			}
		}
	}

	public virtual void M_OnlineProfilesDO()
	{
	}

	public virtual void M_OnlineProfilesDORegister()
	{
		MenuController menuController = this;
		int y = yTop;
		int x = (int)((originalWidth - 700f) / 2f);
		GUI.Label(new Rect((originalWidth - w) / 2f, y + 20, w, h), Language.Text("REGISTER DREADOUT ACCOUNT"), "MyBarMerah");
		y += 3 * h;
		GUI.Label(new Rect(x, y, w, h), Boo.Lang.Runtime.RuntimeServices.op_Addition(Language.Text("USER NAME"), " :"));
		GUI.SetNextControlName("UserName");
		nameStr = GUI.TextField(new Rect(x + 280, y, 350f, h), nameStr, 64, "MyInputName").Replace("\n"[0].ToString(), string.Empty);
		// Focus is forced only while the name is empty, so once typing starts the player can move
		// to the password field.
		if (nameStr == string.Empty)
			GUI.FocusControl("UserName");
		y += 2 * h;
		GUI.Label(new Rect(x, y, w, h), Boo.Lang.Runtime.RuntimeServices.op_Addition(Language.Text("PASSWORD"), " :"));
		GUI.SetNextControlName("Password");
		// Masks the password with '*' and limits it to 64 characters.
		passStr = GUI.PasswordField(new Rect(x + 280, y, 350f, h), passStr, "*"[0], 64, "MyInputName");
		y += 4 * h;
		y += 3 * h;
		if (GUI.Button(new Rect(x + 500, y, 200f, 50f), Language.Text("CONFIRM"), "MyConfirmButton"))
		{
			menuController.click();
			logState = 1;
			ChangeState(MS.OnlineProfilesDORegistering);
		}
		y += h;
		if (GUI.Button(new Rect(x + 500, y, 200f, 50f), Language.Text("CANCEL"), "MyConfirmButton"))
		{
			menuController.click();
			ChangeState(MS.OnlineProfiles);
		}
	}

	public virtual void M_OnlineProfilesDORegistering()
	{
		MenuController menuController = this;
		int y = yTop;
		GUI.Label(new Rect((originalWidth - w) / 2f, y, w, h), Language.Text("DREADOUT ACCOUNT CONNECT"), "MyBarMerah");
		// Switching to 2 before starting the coroutine ensures DOregister starts only once. The
		// coroutine later sets 3 or 4, and the matching block appears.
		if (logState == 1)
		{
			logState = 2;
			StartCoroutine_Auto(DOregister());
		}
		if (logState == 2)
		{
			y = (int)((originalHeight - h) / 2f);
			GUI.Label(new Rect((originalWidth - w) / 2f, y, w, h), Language.Text("REGISTERING USER..."), "MyCenterDialog");
		}
		// A failure shows the message left in errorMessage in a label three rows high.
		if (logState == 4)
		{
			y = (int)((originalHeight - h) / 2f);
			GUI.Label(new Rect((originalWidth - w) / 2f, y, w, h), Language.Text("Registration Failed!"), "MyCenterDialog");
			y += h;
			GUI.Label(new Rect((originalWidth - w) / 2f, y, w, h * 3), errorMessage, "MyCenterDialog");
			y += h * 3;
			if (GUI.Button(new Rect(originalWidth - 250f, originalHeight - 200f, 200f, 50f), Language.Text("BACK"), "MyBackButton"))
			{
				menuController.click();
				ChangeState(MS.OnlineProfiles);
				// Leaving resets logState to 0, so a later visit does not show the old result.
				logState = 0;
			}
		}
		if (logState == 3)
		{
			y = (int)((originalHeight - h) / 2f);
			GUI.Label(new Rect((originalWidth - w) / 2f, y, w, h), Language.Text("Registration Success!"), "MyCenterDialog");
			y += h * 3;
			if (GUI.Button(new Rect(originalWidth - 250f, originalHeight - 200f, 200f, 50f), Language.Text("BACK"), "MyBackButton"))
			{
				menuController.click();
				ChangeState(MS.OnlineProfiles);
				logState = 0;
			}
		}
	}

	public virtual void M_OnlineProfilesDOLogin()
	{
		MenuController menuController = this;
		int y = yTop;
		int x = (int)((originalWidth - 700f) / 2f);
		GUI.Label(new Rect((originalWidth - w) / 2f, y + 20, w, h), Language.Text("DREADOUT ACCOUNT LOGIN"), "MyBarMerah");
		y += 3 * h;
		GUI.Label(new Rect(x, y, w, h), Boo.Lang.Runtime.RuntimeServices.op_Addition(Language.Text("USER NAME"), " :"));
		GUI.SetNextControlName("UserName");
		nameStr = GUI.TextField(new Rect(x + 280, y, 350f, h), nameStr, 64, "MyInputName").Replace("\n"[0].ToString(), string.Empty);
		if (nameStr == string.Empty)
			GUI.FocusControl("UserName");
		y += 2 * h;
		GUI.Label(new Rect(x, y, w, h), Boo.Lang.Runtime.RuntimeServices.op_Addition(Language.Text("PASSWORD"), " :"));
		GUI.SetNextControlName("Password");
		passStr = GUI.PasswordField(new Rect(x + 280, y, 350f, h), passStr, "*"[0], 64, "MyInputName");
		y += 4 * h;
		y += 3 * h;
		if (GUI.Button(new Rect(x + 500, y, 200f, 50f), Language.Text("CONFIRM"), "MyConfirmButton"))
		{
			menuController.click();
			logState = 1;
			ChangeState(MS.OnlineProfilesDOLogingin);
		}
		y += h;
		if (GUI.Button(new Rect(x + 500, y, 200f, 50f), Language.Text("CANCEL"), "MyConfirmButton"))
		{
			menuController.click();
			ChangeState(MS.OnlineProfiles);
		}
	}

	public virtual void M_OnlineProfilesDOLogingin()
	{
		MenuController menuController = this;
		int y = yTop;
		GUI.Label(new Rect((originalWidth - w) / 2f, y + 20, w, h), Language.Text("DREADOUT ACCOUNT LOGIN"), "MyBarMerah");
		// Same start-once pattern as registration, here driving DOlogin.
		if (logState == 1)
		{
			logState = 2;
			StartCoroutine_Auto(DOlogin());
		}
		if (logState == 2)
		{
			y = (int)((originalHeight - h) / 2f);
			GUI.Label(new Rect((originalWidth - w) / 2f, y, w, h), Language.Text("LOGGING IN..."), "MyCenterDialog");
		}
		if (logState == 3)
		{
			y = (int)((originalHeight - h) / 2f);
			GUI.Label(new Rect((originalWidth - w) / 2f, y, w, h), Language.Text("Login Success!"), "MyCenterDialog");
			y += h * 3;
			if (GUI.Button(new Rect(originalWidth - 200f, originalHeight - 200f, 150f, 50f), Language.Text("OK"), "MyBackButton"))
			{
				menuController.click();
				ChangeState(MS.OnlineProfiles);
				logState = 0;
			}
		}
		// The failure block shows errorMessage as set by DOlogin, either the transport error or
		// the server reply.
		if (logState == 4)
		{
			y = (int)((originalHeight - h) / 2f);
			GUI.Label(new Rect((originalWidth - w) / 2f, y, w, h), Language.Text("Login Failed!"), "MyCenterDialog");
			y += h;
			GUI.Label(new Rect((originalWidth - w) / 2f, y, w, h * 3), errorMessage, "MyCenterDialog");
			y += h * 3;
			if (GUI.Button(new Rect(originalWidth - 200f, originalHeight - 200f, 150f, 50f), Language.Text("OK"), "MyBackButton"))
			{
				menuController.click();
				ChangeState(MS.OnlineProfiles);
				logState = 0;
			}
		}
	}

	/// <summary>
	/// Static, so it only needs the Level_Status passed in. It copies the progress fields into a
	/// new SaveData and writes it through SaveLoad.
	/// </summary>
	public static void DoSaveGame(Level_Status level)
	{
		SaveData saveData = new SaveData();
		saveData.NamaPlayer = level.NamaPlayer;
		saveData.PunyaHape = level.PunyaHape;
		saveData.PunyaSLR = level.PunyaSLR;
		saveData.PunyaHandycam = level.PunyaHandycam;
		saveData.PakeTas = level.PakeTas;
		saveData.BisaJongkok = level.BisaJongkok;
		saveData.CutScene = level.CutScene;
		saveData.mainCameraFOV = level.mainCameraFOV;
		saveData.Level = level.Level;
		saveData.subLevel = level.subLevel;
		saveData.LIMBO = level.LIMBO;
		saveData.SideEventStatus = level.SideEventStatus;
		saveData.KostumSMA = level.KostumSMA;
		saveData.KostumKebaya = level.KostumKebaya;
		saveData.KostumHotPants = level.KostumHotPants;
		saveData.KostumJeans = level.KostumJeans;
		saveData.LimboCounter = level.LimboCounter;
		// The player's position and heading are recorded only when LINDA_Player is in the scene.
		GameObject gameObject = GameObject.Find("LINDA_Player");
		if (gameObject)
		{
			saveData.Linda_pos_x = gameObject.transform.position.x;
			saveData.Linda_pos_y = gameObject.transform.position.y;
			saveData.Linda_pos_z = gameObject.transform.position.z;
			// The heading in radians, as the level reads it back.
			saveData.Linda_rot_y = gameObject.transform.eulerAngles.y * Mathf.Deg2Rad;
		}
		SaveLoad.data = saveData;
		// The file path is SaveGameFolder, then "/", then the current slot, then ".savegame"; slot
		// Slot2 gives SaveGameFolder/Slot2.savegame.
		SaveLoad.Save(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(DreadOut.SaveGameFolder, "/"), DreadOut.gameSlot), ".savegame"));
	}

	public virtual void DoLoadGame()
	{
		GameObject gameObject = GameObject.Find("@Level_Status");
		Level_Status level_Status = (Level_Status)(gameObject.GetComponent(typeof(Level_Status)));
		// Reads the file named the same way as in DoSaveGame for DreadOut.gameSlot, so gameSlot
		// must be set first, as M_ContinueGame does.
		SaveLoad.Load(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(DreadOut.SaveGameFolder, "/"), DreadOut.gameSlot), ".savegame"));
		SaveData data = SaveLoad.data;
		level_Status.NamaPlayer = data.NamaPlayer;
		level_Status.PunyaHape = data.PunyaHape;
		level_Status.PunyaSLR = data.PunyaSLR;
		level_Status.PunyaHandycam = data.PunyaHandycam;
		level_Status.PakeTas = data.PakeTas;
		level_Status.BisaJongkok = data.BisaJongkok;
		level_Status.CutScene = data.CutScene;
		// The int cast drops any fraction of the stored field of view.
		level_Status.mainCameraFOV = (int)data.mainCameraFOV;
		level_Status.Level = data.Level;
		level_Status.subLevel = data.subLevel;
		level_Status.LIMBO = data.LIMBO;
		level_Status.SideEventStatus = data.SideEventStatus;
		level_Status.KostumSMA = data.KostumSMA;
		level_Status.KostumKebaya = data.KostumKebaya;
		level_Status.KostumHotPants = data.KostumHotPants;
		level_Status.KostumJeans = data.KostumJeans;
		level_Status.LimboCounter = data.LimboCounter;
		// This method only stores the position and heading on Level_Status; it does not move any
		// object.
		level_Status.Linda_pos_x = data.Linda_pos_x;
		level_Status.Linda_pos_y = data.Linda_pos_y;
		level_Status.Linda_pos_z = data.Linda_pos_z;
		level_Status.Linda_rot_y = data.Linda_rot_y;
	}

	private void drawShade()
	{
		// Skipped on the brightness screen. LogoDH is shown there, so drawBackground's black
		// backdrop is skipped as well, and nothing but the dialog covers the screen.
		if (menuState != MS.BrightnessSetting)
		{
			Rect position = new Rect(0f, 0f, (float)Screen.width, (float)Screen.height);
			// Uses Screen.width and Screen.height, because OnGUI calls this before startMatrix,
			// when no scaling is in effect.
			GUI.DrawTexture(position, shader);
		}
	}

	private void drawBackground()
	{
		Rect position = new Rect(0f, 0f, originalWidth, originalHeight);
		// While LogoDH exists but is hidden, the design area is filled with black first.
		if (LogoDH && !LogoDH.renderer.enabled)
			GUI.DrawTexture(position, shader, ScaleMode.ScaleAndCrop);
		if (background)
		{
			GUI.DrawTexture(position, background);
			// A stopped movie restarts only under the menu or pause status, so once StartGame
			// marks the game as running the movie stays stopped.
			if (!background.isPlaying && (Level_Status.GameStatus == Level_Status.STATUS_MENU || Level_Status.GameStatus == Level_Status.STATUS_PAUSEGAME))
				background.Play();
		}
		// Set here on every pass, before the screen delegate runs, so the screens can use these
		// values without any setup of their own.
		xLeft = (int)(originalWidth / 8f);
		yTop = 230;
		if (background)
			GUI.Label(new Rect(originalWidth - 300f, originalHeight - 30f, 300f, 18f), "COPYRIGHT IXDENIA 2013", "MyCornerLabel");
		// demoPic is read without a check, so the Menu/DEMO texture must load for any screen to
		// draw. The version text sits in the lower half of its area.
		GUI.DrawTexture(new Rect(30f, originalHeight - 30f - (float)demoPic.height, demoPic.width, demoPic.height), demoPic);
		GUI.Label(new Rect(30f, originalHeight - 30f - (float)(demoPic.height / 2), 150f, demoPic.height / 2), Level_Status.DREADOUT_VERSION, "MyVersionLabel");
		if (DreadOut.FB_LoggedIn)
		{
			GUI.DrawTexture(new Rect(60f, 50f, 79f, 79f), signedin);
			GUI.Label(new Rect(160f, 55f, 400f, 10f), Language.Text("You are connected to facebook as :"), "MySignedInLabel");
			GUI.Label(new Rect(160f, 90f, 400f, 10f), DreadOut.FBUserName, "MySignedInLabelRed");
			// Once loaded, the profile picture is drawn over the signed-in badge in the same
			// rectangle.
			if (FBProfilePicture)
				GUI.DrawTexture(new Rect(60f, 50f, 79f, 79f), FBProfilePicture);
		}
		else
		{
			GUI.DrawTexture(new Rect(60f, 50f, 79f, 79f), signedout);
			GUI.Label(new Rect(160f, 55f, 400f, 10f), Language.Text("You are not signed in."), "MySignedInLabel");
		}
	}

	/// <summary>
	/// Finds the object named _Camera_3rd_person and disables its Camera component. It throws if
	/// that object is absent.
	/// </summary>
	private void turnOnGameCameras()
	{
		GameObject gameObject = GameObject.Find("_Camera_3rd_person");
		Camera camera = (Camera)gameObject.GetComponent(typeof(Camera));
		camera.enabled = false;
	}

	/// <summary>
	/// Plays the click clip through the clickSound object's AudioSource at Level.MasterVolume, so
	/// both objects found in Start must exist.
	/// </summary>
	private void click()
	{
		ClickSound.audio.clip = SoundClick;
		ClickSound.audio.volume = Level.MasterVolume;
		ClickSound.audio.Play();
	}

	public virtual void Main()
	{
	}
}
