/*
 * Overlays a tutorial or prompt page, chosen by the static menuId, on a darkened screen. It fades
 * in, waits for the player's answer, then fades out and moves to the Game scene. Start finds the
 * Level_Status component, builds a black texture and calls StartTutorial, which loads the key and
 * mouse icons and begins the fade. Page 1 offers Yes and No buttons, while pages 2 to 9 wait for a
 * left click. The static callback receives "yes", "no" or "click", and StopTutorial starts the
 * fade-out. iTween drives the fades and calls FadeScreen and FadeEnd back by name.
 */
using UnityEngine;
using Boo.Lang;

/*
* Tutorial Controller
*/

[System.Serializable]
public class TutorialController : MonoBehaviour {
 
 [System.NonSerialized]
 public static int menuId = 0;
 [System.NonSerialized]
 public static ICallable callback = null;
 [System.NonSerialized]
 public static string callbackParam = null;
 
 [System.NonSerialized]
 static TutorialController tutorialController = null;
 
 private Texture2D shader;
 
 private Texture2D currentImage;
 private Rect screenRect;
 private double alphaScreen;
 
 private Texture KeyW;
 private Texture KeyS;
 private Texture KeyA;
 private Texture KeyD;
 private Texture KeyE;
 private Texture KeyCTRL;
 private Texture KeySPACE;
 private Texture mouseLeft;
 private Texture mouseRight;
 private Texture mouseUnclick;
 /// <summary>
 /// Click handshake shared by Update and waitForClick: 0 is idle, 1 is armed while a click page is
 /// shown, and 2 means a left click arrived while armed.
 /// </summary>
 private int popupid;
 private int waitClick;
 /// <summary>
 /// Start of the current mouse-icon blink cycle, truncated to a whole second by DrawMiniMouse.
 /// </summary>
 private int curTime;
 
 private Vector3 scale;
 private object svMat;
 private float originalWidth;
 private float originalHeight;
 
 private TUTS state;
 private int prevGameStatus;
 private Level_Status Level;

    public TutorialController()
    {
        originalWidth = DreadOutMenu.originalWidth;
        originalHeight = DreadOutMenu.originalHeight;
    }

 public static void Close() {
  tutorialController.StopTutorial();
 }

 public virtual void Start()
 {
  // Start expects an object named @Level_Status to exist in the scene.
  GameObject levelStatusObject = GameObject.Find("@Level_Status");
  Level = (Level_Status) levelStatusObject.GetComponent(typeof(Level_Status));
  shader = DreadOutMenu.CreateShader(Color.black);
  StartTutorial();
 }

 public virtual void Awake() {
  tutorialController = this;
 }

 public virtual void StartTutorial() {
  KeyW = Resources.Load("Menu/Materials/W") as Texture2D;
  KeyS = Resources.Load("Menu/Materials/S") as Texture2D;
  KeyA = Resources.Load("Menu/Materials/A") as Texture2D;
  KeyD = Resources.Load("Menu/Materials/D") as Texture2D;
  KeyE = Resources.Load("Menu/Materials/E") as Texture2D;
  KeyCTRL = Resources.Load("Menu/Materials/Ctrl") as Texture2D;
  KeySPACE = Resources.Load("Menu/Materials/Space") as Texture2D;
  mouseLeft = Resources.Load("Menu/Materials/Mouse Left Click") as Texture2D;
  mouseRight = Resources.Load("Menu/Materials/Mouse Right Click") as Texture2D;
  mouseUnclick = Resources.Load("Menu/Materials/mouse unclick") as Texture2D;
  
  state = TUTS.OPEN;
  FadeEnd("");
  
  // Only page 1 switches the game into dialog status here; other pages leave GameStatus as it is.
  if (menuId == 1)
  	Level_Status.GameStatus = Level_Status.STATUS_DIALOG;
  	
 }

 public virtual void StopTutorial() {
  state = TUTS.CLOSE;
  FadeEnd("Game");
 }

 public virtual void FadeScreen(double size) {
  alphaScreen = size;
 }
 
 /// <summary>
 /// A small state machine that iTween's oncomplete re-enters. OPEN starts a 0.5 second fade of
 /// alphaScreen from 0 to 0.8 and moves to WAIT. CLOSE starts the reverse fade, carrying toScreen,
 /// and moves to EXIT. When that fade completes, EXIT switches scene, sets in-game status and ends
 /// in NONE. In WAIT or NONE a call does nothing, which absorbs the fade-in's completion.
 /// </summary>
 public virtual void FadeEnd(string toScreen) {
  if ( state == TUTS.OPEN ) {
   iTween.ValueTo(gameObject,iTween.Hash("from", 0.0f, "to", 0.8f
    , "easetype", iTween.EaseType.linear, "oncomplete", "FadeEnd"
    , "oncompleteparams", "", "onupdate", "FadeScreen", "time", 0.5f));
   state = TUTS.WAIT;
  } else if ( state == TUTS.CLOSE ) {
   iTween.ValueTo(gameObject,iTween.Hash("from", 0.8f, "to", 0.0f
    , "easetype", iTween.EaseType.linear, "oncomplete", "FadeEnd"
    , "oncompleteparams", toScreen, "onupdate", "FadeScreen", "time", 0.5f));
   state = TUTS.EXIT;
  } else if ( state == TUTS.EXIT ) {
   DreadOutMenu.SwitchScene(toScreen);
   Level_Status.GameStatus = Level_Status.STATUS_INGAME;
   state = TUTS.NONE;
  }
 }

 public virtual void Update()
 {
  // A click counts only once waitForClick has armed the handshake, so a click made before a click
  // page is drawn is ignored.
  if (Input.GetMouseButtonDown (0)){
  	if (waitClick == 1) {
   	waitClick = 2;
  	}
  }
 }

 public virtual void OnGUI()
 {
 	GUISkin skin = DreadOutMenu.GuiSkin();
	if (skin != null) GUI.skin = skin;
  
  startMatrix();

  // GUI.color is not reset afterwards, so the labels and icons take this alpha too and fade
  // together with the black backdrop.
  GUI.color = new Color(1, 1, 1, (float) alphaScreen);
  GUI.DrawTexture(new Rect(0, 0, originalWidth, originalHeight), shader);

  // text area
  int w;
  int h = 50;
  // The text block starts 100 units above the vertical centre; for example, a reference height of
  // 720 gives y = 260.
  int y = (int) (originalHeight/2 - 100);
  
  if (menuId == 1){
  	// Page text comes from the key "#" plus menuId, such as "#1". Pages with a second text use the
  	// same key with "b" appended.
  	GUI.Label(new Rect((originalWidth - 500) /2, y, 500, 100), Language.Text("#" + menuId), "MyTutorialLabel");
  	// The buttons sit 150 units below the text top. Together they span 200 units centred on the
  	// canvas, with Yes in the left half and No in the right.
  	y += 3 * h;
  	// Yes sends "yes" and No sends "no" to the callback.
  	if(GUI.Button(new Rect((originalWidth - 200) /2, y, 100, h), Language.Text("Yes"), "MyTutorialButton")) {
  		callback.Call(new object[] { "yes" });
  		StopTutorial();
  	}
  	if(GUI.Button(new Rect((originalWidth - 200) /2 + 100, y, 100, h), Language.Text("No"), "MyTutorialButton")){
  		callback.Call(new object[] { "no" });
  		StopTutorial();
  	}
  } else if (menuId == 2){
  
  	// Centres a row about 440 units wide: the label, then four 32-unit key icons spaced 40 apart
  	// from 120 in, then the second text from 280 in.
  	w = (int) ((originalWidth - 440) /2);
  	GUI.Label(new Rect(w, y, 100, h * 2), Language.Text("#" + menuId), "MyTutorialLabel");
  	GUI.DrawTexture (new Rect (w + 120, y + 35, 32, 32), KeyW, ScaleMode.ScaleToFit, true, 0);
  	GUI.DrawTexture (new Rect (w + 160, y + 35, 32, 32), KeyA, ScaleMode.ScaleToFit, true, 0);
  	GUI.DrawTexture (new Rect (w + 200, y + 35, 32, 32), KeyS, ScaleMode.ScaleToFit, true, 0);
  	GUI.DrawTexture (new Rect (w + 240, y + 35, 32, 32), KeyD, ScaleMode.ScaleToFit, true, 0);
  	GUI.Label(new Rect(w + 280, y, 250, h * 2), Language.Text("#" + menuId + "b"), "MyTutorialLabelLeft");
  	DrawMiniMouse(w + 400, y + 100, 1);
  	waitForClick();
  } else if (menuId == 3){
  
  	w = (int) ((originalWidth - 600) /2);
  	GUI.Label(new Rect(w, y, 600, h * 2), Language.Text("#" + menuId ), "MyTutorialLabel");
  	DrawMiniMouse(w + 600, y + 100, 1);
  	waitForClick();
  } else if (menuId == 4){
  
  	w = (int) ((originalWidth - 300) /2);
  	GUI.Label(new Rect(w, y, 100, h * 2), Language.Text("#" + menuId), "MyTutorialLabel");
  	GUI.DrawTexture (new Rect (w + 110, y + 35, 32, 32), KeyE, ScaleMode.ScaleToFit, true, 0);
  	GUI.Label(new Rect(w + 160, y, 500, h * 2), Language.Text("#" + menuId + "b"), "MyTutorialLabelLeft");
  	DrawMiniMouse(w + 500, y + h * 2, 1);
  	waitForClick();
  } else if (menuId == 5){
  
  	w = (int) ((originalWidth - 600) /2);
  	GUI.Label(new Rect(w, y, 100, h * 2), Language.Text("#" + menuId), "MyTutorialLabel");
  	GUI.DrawTexture (new Rect (w + 110, y + 35, 32, 32), KeyE, ScaleMode.ScaleToFit, true, 0);
  	GUI.Label(new Rect(w + 240, y, 400, h * 2), Language.Text("#" + menuId + "b"), "MyTutorialLabelLeft");
  	DrawMiniMouse(w + 600, y + h * 2, 1);
  	waitForClick();
  }  else if (menuId == 6){
  
  	// Page 6 shows only text across the middle three quarters of the canvas, with no mouse hint.
  	GUI.Label(new Rect(originalWidth/8, y, originalWidth - originalWidth/4, h * 2), Language.Text("#" + menuId), "MyTutorialLabel");
  	waitForClick();
  } else if (menuId == 7){
  
  	w = (int) (originalWidth /8);
  	GUI.Label(new Rect(w, y, originalWidth - originalWidth/4, h * 2), Language.Text("#" + menuId), "MyTutorialLabel");
  	// Page 7 passes tipe 2, so its blinking hint shows the right button; the other pages show the
  	// left.
  	DrawMiniMouse((int) (originalWidth/2 + 400), y + 100, 2);
  	waitForClick();
  }  else if (menuId == 8){
  
  	w = (int) (originalWidth/8);
  	GUI.Label(new Rect(w, y, originalWidth - originalWidth/4, h * 2), Language.Text("#" + menuId ), "MyTutorialLabel");
  	DrawMiniMouse((int) (originalWidth/2 + 200), y + 100, 1);
  	waitForClick();
  }  else if (menuId == 9){
  
  	w = (int) (originalWidth/8);
  	GUI.Label(new Rect(w, y, originalWidth - originalWidth/4, h * 2), Language.Text("#" + menuId), "MyTutorialLabel");
  	DrawMiniMouse((int) (originalWidth/2 + 300), y + h * 3, 1);
  	waitForClick();
  }
  endMatrix();
 }
 
 /// <summary>
 /// Called on every GUI pass while a click page is shown. On the first pass it arms the handshake.
 /// Once Update has recorded a click, it resets the handshake, sends "click" to the callback and
 /// starts the close. The reaction comes on the GUI pass after the click.
 /// </summary>
 public virtual void waitForClick(){
  if (waitClick == 0) {
  	waitClick = 1;
  }
  
  if (waitClick == 2) {
  	waitClick = 0;
  	callback.Call(new object[] { "click" });
  	StopTutorial();
  }
 }
 
 /// <summary>
 /// Blinks a mouse icon on a one-second cycle measured from curTime. The first half second shows
 /// the pressed button, the second half shows the plain mouse, and after that one pass draws
 /// nothing while curTime moves to the current whole second. For example, with curTime 10: time
 /// 10.3 shows the button, 10.7 the plain mouse, and 11.2 resets curTime to 11. Icons are drawn at
 /// their textures' own size.
 /// </summary>
 public virtual void DrawMiniMouse(int x, int y, int tipe){
  float time = Time.time;
  
  if ((time - curTime) < .5f){
  	if (tipe == 1)
   	GUI.DrawTexture (new Rect (x, y, mouseLeft.width, mouseLeft.height), mouseLeft, ScaleMode.ScaleToFit, true, 0);
    else
     GUI.DrawTexture (new Rect (x, y, mouseRight.width, mouseRight.height), mouseRight, ScaleMode.ScaleToFit, true, 0);
  }
  else if ((time - curTime) < 1)
   GUI.DrawTexture (new Rect (x, y, mouseUnclick.width, mouseUnclick.height), mouseUnclick, ScaleMode.ScaleToFit, true, 0);
  else
   curTime = (int) time;
 }
 
 /// <summary>
 /// Fits the reference canvas with one uniform scale. For example, a 1024x600 screen against a
 /// 1280x720 reference gives min(0.8, 0.833) = 0.8. The width fills exactly, so x gets no offset.
 /// The height is smaller and 0.8 × 720 = 576 &lt; 600, so y is shifted down by 12.
 /// </summary>
 public virtual void startMatrix() {
  float ratio = Screen.width/originalWidth;
  if (Screen.height/originalHeight < ratio)
   ratio = Screen.height/originalHeight;

  scale.x = ratio;
  scale.y = ratio;
  scale.z = 1;
  
  Vector3 offset = Vector3.zero;
  if (ratio!=1.0f) {
   //body width
   if (Screen.width < originalWidth && ratio*originalWidth < Screen.width)
    offset.x = 0.5f*(Screen.width-ratio*originalWidth);
    
   //body height
   if (Screen.height < originalHeight && ratio*originalHeight < Screen.height)
    offset.y = 0.5f*(Screen.height-ratio*originalHeight);
   }
  
  // The saved matrix lets endMatrix restore the previous state, so the two calls must bracket each
  // pass's drawing.
  svMat= GUI.matrix;
  GUI.matrix = Matrix4x4.TRS (offset, Quaternion.identity, scale);
 }
 public virtual void endMatrix() {
  GUI.matrix = (Matrix4x4) svMat;
 }
    
 public virtual void Main() {
 }
}
