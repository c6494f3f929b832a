/*
 * Keeps game-wide status and player progress across scene loads. The first instance survives
 * loads, while each later one copies the menu settings into the scene's cameras and player and
 * then destroys itself. The static GameStatus is shared with other classes. Update turns it into
 * cursor locking, mirrors the DreadOut settings into fields, clamps progress values and tracks
 * whether the view is first-person. OnGUI draws interaction and key icons from flags set by the
 * TurnOn and TurnOff methods.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Level_Status : MonoBehaviour 
{
    [System.NonSerialized]
    public static string DREADOUT_VERSION = "1.0.107";
    [System.NonSerialized]
    private static bool firstInstance = true;
    [System.NonSerialized]
    public static int STATUS_MENU;
    [System.NonSerialized]
    public static int STATUS_INGAME = 1;
    [System.NonSerialized]
    public static int STATUS_PAUSEGAME = 2;
    [System.NonSerialized]
    public static int STATUS_CUTSCENE = 3;
    [System.NonSerialized]
    public static int STATUS_CONVERSATION = 4;
    [System.NonSerialized]
    public static int STATUS_DIALOG = 5;
    [System.NonSerialized]
    public static int STATUS_FMV = 6;
    /// <summary>
    /// Last status seen by printGameStatus. It starts at -1, so the first call prints for any
    /// listed status.
    /// </summary>
    [System.NonSerialized]
    public static int prevGameStatus = -1;
     public string textAreaString = " "; // for debugging purpose
     public string NamaPlayer = string.Empty;
     public bool PunyaHape = false; //if linda have the hp
     public bool PunyaSLR = false; //if linda have the slr
     public bool PunyaHandycam = false; //if linda have a handycam
     public bool PakeTas = true; //if linda bag removed in limbo
     public bool BisaJongkok = false; 
     public bool CutScene = false;
     public int mainCameraFOV = 40;
     public int Level = 0;
     public int subLevel = 0;
     public string SideEventStatus = string.Empty;
     public bool LIMBO = false; //if linda in limbo
     public bool KostumSMA = true;
     public bool KostumKebaya = false;
     public bool KostumHotPants = false;
     public bool KostumJeans = false;
     public int LimboCounter = 0;
     public bool Cursor;
     public float Linda_pos_x;
     public float Linda_pos_y;
     public float Linda_pos_z;
     public float Linda_rot_y;
     public float MasterVolume = 1.0f;
     public float MusicVolume = 1.0f;
     public bool DOF_effect = true;
     public bool SSAO_effect = true;
     public bool Noise_effect = true;
     public bool AntiAlias = true;
     public bool ColorCorrection_effect = true;
     public bool Vignette_effect = true;
     public bool VolumeLight_effect = true;
     public float mouseSensitivity = 100;
     private bool debugging = false;
     public bool loadLindaPos = true;
     float Master_volume = 1.0f;
	
     public bool pause;
     public int GameStatusSementara;
     [System.NonSerialized]
     public static int GameStatus;
     public bool tamat;
     public bool ExitDoorScriptisOpen;

     Texture2D texIndikator;
     Texture2D texIndikatorLock;
     bool isIndikator = false;
     bool isIndikatorLock = false;
     bool isIndikatorKey = false;
     Texture2D texicon_kunci;
     bool haveDoorKey = false;
     bool isFirstCam = false;

     int lastCursor = -1;
     public GameObject lindaPlayer;
     int currCursor = 0;

     Linda_Script LindaScript;

     public virtual void Awake()
     {
         // Every Awake, including one on a duplicate about to be destroyed, resets the shared
         // status to in-game.
         GameStatus = STATUS_INGAME;
         currCursor = 0;
         

         // The static flag outlives scene loads, so only the first instance is kept.
         if (firstInstance)
         {
             //first instance, DontDestroy
             DontDestroyOnLoad(transform.gameObject);
             firstInstance = false;
         }
         else //not first instance
         {
             GameObject thirdPersonCamera = GameObject.Find("_Camera_3rd_person");
             //set MouseLooker speed for camera scripts
             if (thirdPersonCamera)
             {
                 Camera3rdPersonScript cameraScript = thirdPersonCamera.GetComponent("Camera3rdPersonScript") as Camera3rdPersonScript;
                 // Aiming speed grows linearly with sensitivity; 100 gives 50 + 200 = 250.
                 cameraScript.horizontalAimingSpeed = 50 + DreadOut.mouseSensitivity * 2;
                 cameraScript.verticalAimingSpeed = 50 + DreadOut.mouseSensitivity * 2;

                 Tonemapping colorCorrect = (Tonemapping)thirdPersonCamera.GetComponent(typeof(Tonemapping));
                 // A brightness of 20 gives an exposure adjustment of 1.
                 colorCorrect.exposureAdjustment = DreadOut.brightness / 20f;
             }

             lindaPlayer = GameObject.Find("LINDA_Player");
             if (lindaPlayer)
             {
                 LindaScript = lindaPlayer.GetComponent("Linda_Script") as Linda_Script;
                 // A sensitivity of 100 gives 0.1 + 5 = 5.1 on both axes.
                 LindaScript.sensitivityX = 0.1f + DreadOut.mouseSensitivity * 0.05f;
                 LindaScript.sensitivityY = 0.1f + DreadOut.mouseSensitivity * 0.05f;
             }

             GameObject firstPersonCamera = GameObject.Find("_Camera_1st_person");
             if (firstPersonCamera)
             {
                 Tonemapping colorCorrect = (Tonemapping)firstPersonCamera.GetComponent(typeof(Tonemapping));
                 colorCorrect.exposureAdjustment = DreadOut.brightness / 20f;
             }

             //not first instance, destroy the new instance so no duplication.
             Destroy(transform.gameObject);
         }
     }

     public virtual void Save ()
     {
         // Hands this whole object to DreadOutMenu.SaveGame.
         DreadOutMenu.SaveGame(this);
     }

     public virtual void printGameStatus()
     {
         // Prints only when the status has changed since the last call.
         if (GameStatus != prevGameStatus)
         {
             if (GameStatus == STATUS_MENU) print("STATUS_MENU");
             else if (GameStatus == STATUS_INGAME) print("STATUS_INGAME");
             else if (GameStatus == STATUS_PAUSEGAME) print("STATUS_PAUSEGAME");
             else if (GameStatus == STATUS_CUTSCENE) print("STATUS_CUTSCENE");
             else if (GameStatus == STATUS_CONVERSATION) print("STATUS_CONVERSATION");
             else if (GameStatus == STATUS_DIALOG) print("STATUS_DIALOG");
             else if (GameStatus == STATUS_FMV) print("STATUS_FMV");
             else print("UNKNOWN");
         }

         prevGameStatus = GameStatus;
     }

     public virtual void Start ()
     {
         texIndikator = Resources.Load("Menu/indikator") as Texture2D;
         texIndikatorLock = Resources.Load("Menu/indikator_kunci") as Texture2D;
         texicon_kunci = Resources.Load("Menu/icon_kunci") as Texture2D;
     }
	
     public virtual void Update ()
     {
         debuger();

         // Only in-game and cutscene lock and hide the cursor. Every other value, including the
         // video status and unknown codes, frees and shows it.
         if (GameStatus == STATUS_MENU) currCursor = 1;
         else if (GameStatus == STATUS_INGAME) currCursor = 0;
         else if (GameStatus == STATUS_PAUSEGAME) currCursor = 1;
         else if (GameStatus == STATUS_CUTSCENE) currCursor = 0;
         else if (GameStatus == STATUS_CONVERSATION) currCursor = 1;
         else if (GameStatus == STATUS_DIALOG) currCursor = 1;
         else currCursor = 1;

         if (currCursor == 0)
         {
             Screen.lockCursor = true;
             Screen.showCursor = false;
         }
         else
         {
             Screen.lockCursor = false;
             Screen.showCursor = true;
         }
         
         // Settings are percentages, so 75 becomes 0.75.
         MasterVolume = DreadOut.sfxVolume * (0.01f);
         MusicVolume = DreadOut.musicVolume * (0.01f);
     
         DOF_effect = DreadOut.DOF_effect;
         SSAO_effect = DreadOut.SSAO_effect;
         Noise_effect = DreadOut.Noise_effect;
         AntiAlias = DreadOut.AntiAlias;
         ColorCorrection_effect = DreadOut.ColorCorrection_effect;
         Vignette_effect = DreadOut.Vignette_effect;
         VolumeLight_effect = DreadOut.VolumeLight_effect;
         mouseSensitivity = DreadOut.mouseSensitivity;
     
         // In LIMBO, PakeTas is forced false on every frame, and LimboCounter is capped at 10.
         if (LIMBO) { PakeTas = false; }
         if (LimboCounter >= 10) { LimboCounter = 10; }

         // The K key saves whatever the current status.
         if (Input.GetKeyDown("k"))
         {
             Save();
         }

         // The player is looked up by name each frame. If it or its script is missing, isFirstCam
         // keeps its last value.
         lindaPlayer = GameObject.Find("LINDA_Player");
         if (lindaPlayer)
         {
             LindaScript = lindaPlayer.GetComponent("Linda_Script") as Linda_Script;
             if (LindaScript)
                 if (LindaScript.Cam1stPerson)
                     isFirstCam = true;
                 else isFirstCam = false;
         }
     }

     public virtual void StartGame()
     {
         TurnOffIndicator();
         TurnOffIndicatorLock();
         tamat = false;
     }

     /// <summary>
     /// Resets progress and outfit flags. subLevel starts at 1 here rather than the field default
     /// 0, and the status becomes cutscene, which locks the cursor.
     /// </summary>
     public virtual void NewGame()
     {
         LimboCounter = 0;
         PunyaHape = false;
         PunyaSLR = false;
         PunyaHandycam = false;
         PakeTas = true;
         BisaJongkok = false;
         mainCameraFOV = 40;
         Level = 0;
         subLevel = 1;
         SideEventStatus = "00000000";
         LIMBO = false;
         KostumSMA = true;
         KostumKebaya = false;
         KostumHotPants = false;
         KostumJeans = false;

         GameStatus = STATUS_CUTSCENE;
     }

     public virtual void debuger ()
     {
     }

     public virtual void OnGUI()
     {
         GUISkin skin = DreadOutMenu.GuiSkin();
         if (skin != null)
             GUI.skin = skin;

         if (debugging)
         {
             // The text area's result is overwritten straight away with a summary, so edits in it
             // do not persist.
             textAreaString = GUI.TextArea(new Rect(0, 0, 500, 500), textAreaString);
             textAreaString = 
                 "Nama Player=" + NamaPlayer +
                 "\nCutScene=" + CutScene +
                 "\nsubLevel=" + subLevel +
                 "\nSideEventStatus=" + SideEventStatus +
                 "\nLIMBO=" + LIMBO +
                 "\nLimboCounter=" + LimboCounter;
         }

         // Icons show only outside menu and pause, and never in LIMBO, during a level load or in
         // first-person view.
         if ((GameStatus != STATUS_MENU)&&(GameStatus != STATUS_PAUSEGAME))
             if ((!LIMBO) && (!Application.isLoadingLevel) && (!isFirstCam))
             {

                 // The plain and lock indicators share one 42-pixel square near the bottom centre.
                 // The TurnOn and TurnOff methods keep at most one of them set.
                 if (isIndikator) GUI.DrawTexture(new Rect((Screen.width - 60) / 2, Screen.height - 90, 42, 42), texIndikator);
                 if (isIndikatorLock) GUI.DrawTexture(new Rect((Screen.width - 60) / 2, Screen.height - 90, 42, 42), texIndikatorLock);
                 // The key icon is drawn at its own size, 30 pixels from the right edge and from
                 // the top.
                 if (isIndikatorKey) GUI.DrawTexture(new Rect((Screen.width - 30) - texicon_kunci.width, 30, texicon_kunci.width, texicon_kunci.height), texicon_kunci);

             }
     }
     /// <summary>
     /// The key icon flag is independent of the other two indicators.
     /// </summary>
     public virtual void TurnOnIndicatorKey() { isIndikatorKey = true;}
     public virtual void TurnOffIndicatorKey() { isIndikatorKey = false;}
     public virtual void TurnOnIndicator(){isIndikator = true; isIndikatorLock = false;}
     public virtual void TurnOffIndicator() { isIndikator = false; isIndikatorLock = false; }
     public virtual void TurnOnIndicatorLock() { isIndikatorLock = true; isIndikator = false; }
     public virtual void TurnOffIndicatorLock() { isIndikatorLock = false; isIndikator = false; }

    public virtual void Main(){}
}
