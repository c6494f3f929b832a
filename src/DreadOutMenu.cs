/*
 * A persistent controller that hosts one scene controller component at a time on its own
 * GameObject. Static helpers request a scene by writing nextSceneName on mainController, and some
 * also store data for that scene. Update steps the scene delegate through Run, Unload and Load, so
 * each switch takes three frames, and it also keeps the music volume in step. OnGUI runs the GUI
 * delegate with the default skin.
 */
using System;
using UnityEngine;

[Serializable]
public class DreadOutMenu : MonoBehaviour
{
    public GUISkin defaultGuiSkin;
    public string StartScene;
    public int Language;
    /// <summary>
    /// Set in the first instance's Awake; every static helper dereferences it, so they must not be
    /// called before the first Awake.
    /// </summary>
    [NonSerialized] public static DreadOutMenu mainController;
    /// <summary>
    /// Only the first Awake sees true; it claims mainController and persists, and any later
    /// instance destroys itself.
    /// </summary>
    [NonSerialized] private static bool firstInstance = true;
    private string currentSceneName;
    private string nextSceneName;
    private Level_Status Level;
    [NonSerialized] public static float originalWidth = 1920f;
    [NonSerialized] public static float originalHeight = 1080f;
    private Component sceneController;
    /// <summary>
    /// Holds whichever of UpdateSceneRun, UpdateSceneUnload or UpdateSceneLoad should run this
    /// frame; each one picks the next.
    /// </summary>
    private Action updateSceneDelegate;
    private Action updateGuiDelegate;
    private Texture2D background;
    private double timer;
    private int convId;
    private Boo.Lang.ICallable callback;
    private string callbackParam;
    [NonSerialized] public static string param;
    private GameObject CameraMenu;
    public AudioSource CameraMenu_audio;
    public GameObject CameraAudioListener;

    public static GUISkin GuiSkin()
    {
        return mainController.defaultGuiSkin;
    }

    public static void SwitchScene(string newScene)
    {
        mainController.nextSceneName = newScene;
    }

    public static Rect GetCenterScreen(Texture2D tex)
    {
        // Integer division runs before the float cast: a 101-pixel-wide texture on a 1920-wide
        // screen starts at x = 909.
        return new Rect(
            (float)((Screen.width - tex.width) / 2),
            (float)((Screen.height - tex.height) / 2),
            (float)tex.width,
            (float)tex.height);
    }

    public static Rect GetScreenRect()
    {
        return new Rect(0, 0, Screen.width, Screen.height);
    }

    public static void StartMenu()
    {
        mainController.nextSceneName = "Title";
    }

    public static void StartMainMenu()
    {
        // The three menu starters all load the Menu scene and differ only in the static param they
        // leave for it.
        param = "Main";
        mainController.nextSceneName = "Menu";
    }

    public static void StartPauseMenu()
    {
        param = "Pause";
        mainController.nextSceneName = "Menu";
    }

    public static void StartCreditMenu()
    {
        param = "Credit";
        mainController.nextSceneName = "Menu";
    }

    public static ConvoController StartConvo(int convId, Boo.Lang.ICallable callback, string param)
    {
        // Stored on the main controller because the ConvoController does not exist yet;
        // UpdateSceneLoad copies these into it.
        mainController.convId = convId;
        mainController.callback = callback;
        mainController.callbackParam = param;
        mainController.nextSceneName = "Convo";
        return null;
    }

    public static ConvoController ContinueConvo(int convId, Boo.Lang.ICallable callback, string param)
    {
        // Hands the new convo to the live controller with no scene switch, so it needs the Convo
        // scene to be the one loaded.
        ConvoController convo = mainController.sceneController as ConvoController;
        convo.ContinueConvo(convId, callback, param);
        return null;
    }

    public static void CloseConvo()
    {
        ConvoController.Close();
    }

    public static void StartTutorial(int menuId, Boo.Lang.ICallable callback, string param)
    {
        // Unlike convos, tutorial and subtitle data go to static fields, so they are in place
        // before the component is added.
        TutorialController.menuId = menuId;
        TutorialController.callback = callback;
        TutorialController.callbackParam = param;
        mainController.nextSceneName = "Tutorial";
    }

    public static void CloseTutorial()
    {
        mainController.nextSceneName = "None";
    }

    public static void StartSubtitles(int subId, Boo.Lang.ICallable callback, string param)
    {
        SubsController.subId = subId;
        SubsController.callback = callback;
        SubsController.callbackParam = param;
        mainController.nextSceneName = "Subs";
    }

    public static void CloseSubtitles()
    {
        SubsController.Close();
    }

    public static void SaveGame(Level_Status level)
    {
        MenuController.DoSaveGame(level);
    }

    public static Texture2D CreateShader(Color color)
    {
        // Builds a 2x2 single-color texture; the SetPixel writes only reach the GPU copy after
        // Apply.
        Texture2D tex = new Texture2D(2, 2, TextureFormat.ARGB32, false);
        tex.SetPixel(0, 0, color);
        tex.SetPixel(1, 0, color);
        tex.SetPixel(0, 1, color);
        tex.SetPixel(1, 1, color);
        tex.Apply();
        return tex;
    }

    public virtual void Awake()
    {
        DreadOut.DO_INIT();
        if (firstInstance) mainController = this;
        currentSceneName = string.Empty;
        // With currentSceneName empty and nextSceneName set, the first UpdateSceneRun sees a
        // pending switch, so StartScene loads after three frames.
        nextSceneName = StartScene;
        if (firstInstance)
        {
            DontDestroyOnLoad(this.transform.gameObject);
            // The persistent object survives this load; if its scene is loaded again, the new copy
            // sees firstInstance false and destroys itself.
            Application.LoadLevel(1);
            firstInstance = false;
        }
        else
        {
            GameObject.Destroy(this.transform.gameObject);
        }
    }

    public virtual void OnGUI()
    {
        // UpdateSceneLoad clears background on each switch, so the GUI delegate only runs once
        // background is assigned again.
        if (background != null && updateGuiDelegate != null)
        {
            if (defaultGuiSkin != null)
                GUI.skin = defaultGuiSkin;
            updateGuiDelegate();
        }
    }

    public virtual void Start()
    {
        // The scene must contain an object named @Level_Status; Update reads its MusicVolume every
        // frame.
        GameObject LevelObject = GameObject.Find("@Level_Status");
        Level = (Level_Status)LevelObject.GetComponent(typeof(Level_Status));
        Level_Status.GameStatus = Level_Status.STATUS_MENU;
        updateGuiDelegate = new Action(this.UpdateGuiNormal);
        updateSceneDelegate = new Action(this.UpdateSceneRun);
        CameraMenu = GameObject.Find("MainCameraMenu");
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && Level_Status.GameStatus == Level_Status.STATUS_INGAME && Level_Status.GameStatus != Level_Status.STATUS_FMV)
            StartPauseMenu();
        if (updateSceneDelegate != null)
            updateSceneDelegate();
        ((AudioSource)gameObject.GetComponent(typeof(AudioSource))).volume = Level.MusicVolume;
        // In menu status the global listener volume is forced back to full.
        if (Level_Status.GameStatus == Level_Status.STATUS_MENU)
            AudioListener.volume = 1.0f;
    }

    public virtual void UpdateGuiNormal()
    {
    }

    public virtual void UpdateSceneLoad()
    {
        if (nextSceneName != string.Empty)
        {
            // The scene name picks the type by suffix: Convo adds ConvoController, and Tutorial
            // adds TutorialController.
            sceneController = gameObject.AddComponent(nextSceneName + "Controller");
            if (sceneController == null)
                Debug.Log("Could not add component " + nextSceneName + "Controller");
        }
        if (nextSceneName == "Convo")
        {
            ConvoController convo = sceneController as ConvoController;
            convo.convId = mainController.convId;
            convo.callback = mainController.callback;
            convo.callbackParam = mainController.callbackParam;
        }
        // After this, current equals next, so UpdateSceneRun idles until a helper writes a new
        // nextSceneName.
        currentSceneName = nextSceneName;
        background = null;
        updateSceneDelegate = new Action(this.UpdateSceneRun);
        updateGuiDelegate = new Action(this.UpdateGuiNormal);
    }

    public virtual void UpdateSceneRun()
    {
        if (currentSceneName != nextSceneName)
        {
            updateGuiDelegate = new Action(this.UpdateGuiNormal);
            updateSceneDelegate = new Action(this.UpdateSceneUnload);
        }
    }

    public virtual void UpdateSceneUnload()
    {
        if (sceneController != null)
        {
            UnityEngine.Object.Destroy(sceneController);
            sceneController = null;
        }
        currentSceneName = string.Empty;
        updateSceneDelegate = new Action(this.UpdateSceneLoad);
    }
}
