/*
 * Plays the title movie across the screen, then moves to the menu. Start loads the movie and
 * several textures from Resources, makes a black texture, and starts both the movie and the audio
 * on the object named DH-Logo-Music. Each OnGUI pass draws the current movie frame over the whole
 * reference canvas, scaled to the screen. Once the movie is no longer playing, it sets the game
 * status to menu and switches to the Menu scene.
 */
using UnityEngine;
using Boo.Lang;

/*
* Title
*/

[System.Serializable]
public class TitleController : MonoBehaviour {

 //textures
 Texture2D image1;
 Texture2D image2;
 Texture2D image3;
 Texture2D shader;
 
 //movies
 MovieTexture movTexture;
 
 //current main content
 Texture2D currentImage;

 Rect screenRect;
 double alphaScreen;
 TS state;
 
 ICallable DelegateGUI;
 
 GameObject LogoDH;
 
 private Vector3 scale;
 private object svMat;
 private float originalWidth;
 private float originalHeight;

  public TitleController()
    {
        originalWidth = DreadOutMenu.originalWidth;
        originalHeight = DreadOutMenu.originalHeight;
    }

 public virtual void Awake ()
 {
 }
 
 public virtual void Start()
 {
  // Start expects the movie resource and the DH-Logo-Music object to exist, because both are used
  // without a check.
  movTexture = Resources.Load("Menu/vid_titling") as MovieTexture;
 	GameObject logoMusic = GameObject.Find("DH-Logo-Music");
 	image1 = Resources.Load("Menu/ixdenia") as Texture2D;
 	image2 = Resources.Load("Menu/presents") as Texture2D;
 	image3 = Resources.Load("Menu/do") as Texture2D;
 	shader = DreadOutMenu.CreateShader(Color.black);
 	
 	state = TS.DEVTITLE;
 	
 	movTexture.Play();
 	logoMusic.audio.Play();
 	
 }

 /// <summary>
 /// Uses the smaller of the two axis ratios as one uniform scale. It centres the canvas only on an
 /// axis where the screen is smaller than the reference and spare room is left.
 /// </summary>
 public virtual void startMatrix() {
		float ratio = Screen.width/originalWidth;
		if (Screen.height/originalHeight < ratio) ratio = Screen.height/originalHeight;
		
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
		
		// endMatrix puts this saved matrix back.
		svMat= GUI.matrix;
		GUI.matrix = Matrix4x4.TRS (offset, Quaternion.identity, scale);
		
	}
	
 public virtual void endMatrix() {
		GUI.matrix = (Matrix4x4) svMat;
	}

 public virtual void OnGUI()
 {
  startMatrix();
  GUI.DrawTexture(new Rect(0,0,originalWidth, originalHeight), movTexture);
  endMatrix();

 		// The end check follows the draw, so the final frame is still shown on the pass that
 		// triggers the switch.
 		if (!movTexture.isPlaying)
 		{
 				Level_Status.GameStatus = Level_Status.STATUS_MENU;
 		    DreadOutMenu.SwitchScene("Menu");
 		}
 }
 
 public virtual void Main() {
 
 }
}
