/*
 * Shows a timed phone-call subtitle sequence, then moves to the Game scene. Start chooses
 * IRaCall_bule when DreadOut.language is LANG_ENGLISH and IRaCall_indo otherwise, and runs it as a
 * coroutine that swaps currentDialog on a timer. Each OnGUI pass draws whatever currentDialog
 * holds, scaled from the reference canvas to the screen. When the script ends, or the static Close
 * is called, StopSubs runs the static callback and switches scene. Close reaches the instance that
 * Awake stored, so it needs a component that has already woken.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang;

/*
* Intro Subtitle
* - Functions:
*	: IRaCall_bule & IRaCall_indo, it will call one of them inside StartCoroutine, depending on the language.
*/

[System.Serializable]
public class SubsController : MonoBehaviour {

    [System.NonSerialized]
 public static int subId = 0;
    /// <summary>
    /// Optional hook that StopSubs calls with callbackParam as its single argument. When it is
    /// null, no call is made.
    /// </summary>
    [System.NonSerialized]
 public static ICallable callback = null;
    [System.NonSerialized]
 public static string callbackParam = null;

    [System.NonSerialized]
 static SubsController subsController;

 private Vector3 scale;
 private object svMat;
 private float originalWidth;
 private float originalHeight;

 private string currentDialog;
 private Rect screenRect;
 private double alphaScreen;

 private SS state;

    /// <summary>
    /// The reference resolution is copied when the component is constructed. The values
    /// DreadOutMenu holds at that moment fix this instance's layout.
    /// </summary>
    public SubsController()
    {
        originalWidth = DreadOutMenu.originalWidth;
        originalHeight = DreadOutMenu.originalHeight;
    }

 public static void Close() {
		subsController.StopSubs();
	}

    public virtual void Start()
    {
        if (DreadOut.language == DreadOut.LANG_ENGLISH)
            StartCoroutine_Auto(IRaCall_bule());
        else
            StartCoroutine_Auto(IRaCall_indo());
    }

    /// <summary>
    /// Four lines of 2 seconds each and a last line of 5 seconds, so StopSubs runs 13 seconds after
    /// Start.
    /// </summary>
    public virtual IEnumerator IRaCall_bule()
    {
        currentDialog = "Thanks God Linda, what took you so long to pick up?";
        yield return new WaitForSeconds(2);

        currentDialog = "Where are you? Are you alright? ";
        yield return new WaitForSeconds(2);

        currentDialog = "We are all dying waiting for you to get here";
        yield return new WaitForSeconds(2);

        currentDialog = "Thanks God LindA...wHa...WhAT tOok..PicK uP?";
        yield return new WaitForSeconds(2);

        currentDialog = "we'Re all DYING...we'Re all DYING...we'Re all DYING...";
        yield return new WaitForSeconds(5);

        StopSubs();
    }

    /// <summary>
    /// Same timing as IRaCall_bule: 13 seconds in all, then StopSubs.
    /// </summary>
    public virtual IEnumerator IRaCall_indo()
    {
        currentDialog = "Linda lama banget sih angkatnya? kamu dimana?";
        yield return new WaitForSeconds(2);

        currentDialog = "Kamu nggak apa-apa kan? ";
        yield return new WaitForSeconds(2);

        currentDialog = "Kita dah pada mati gaya nih nungguin lu";
        yield return new WaitForSeconds(2);

        currentDialog = "...LiNda Lama banget sih angkatnya..kamu nggak apa-apakan?";
        yield return new WaitForSeconds(2);

        currentDialog = "Kita dah pada Mati..MATI...MATI...MATI";
        yield return new WaitForSeconds(5);

        StopSubs();
    }

    public virtual void Awake()
    {
        subsController = this;
    }

 /// <summary>
 /// The callback runs before the scene switch, whether the coroutine finished or Close was called.
 /// </summary>
 public virtual void StopSubs() {
		if(callback != null)
			callback.Call(new object[] { callbackParam });

		DreadOutMenu.SwitchScene("Game");
	}

	public virtual void Update ()
	{
	
	}

	public virtual void OnGUI () {
		GUISkin skin = DreadOutMenu.GuiSkin();
		if (skin != null) GUI.skin = skin;
		startMatrix();
		// The label is anchored near the bottom centre of the reference canvas. For example, a
		// reference width of 1000 gives middle = (1000 - 100) / 2 = 450, and top sits 150 units
		// above the bottom edge.
		int middle = (int) ( ( originalWidth - 100 ) /2 );
		int top = (int) ( originalHeight - 150 );
		Color temp = GUI.color;
		
		// The label is drawn only while DreadOut.subTitle is on; the coroutine keeps advancing
		// either way. The style name resolves against GUI.skin, which is why the skin is set
		// first.
		if( DreadOut.subTitle )
			DrawOutline(new Rect(middle, top, 50, 100), currentDialog, "MyConvoLabel", Color.black, Color.white, 8);
		
			
		GUI.color = temp;
		endMatrix();
	}
    
 public virtual void startMatrix() {
		// Taking the smaller axis ratio keeps the canvas undistorted and fully on screen.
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
		
		// The previous GUI matrix is saved for endMatrix, so the two calls must bracket the
		// drawing in the same OnGUI pass.
		svMat= GUI.matrix;
		GUI.matrix = Matrix4x4.TRS (offset, Quaternion.identity, scale);
		
	}
	
 public virtual void endMatrix() {
		GUI.matrix = (Matrix4x4) svMat;
	}
    
 /// <summary>
 /// Draws the text four times in outColor, shifted by half of size left, right, up and down, then
 /// once in inColor at the original spot. With size 8, x moves -4, +8, -4 and y moves -4, +8, -4,
 /// so the final label lands back on the caller's rect. GUI.color is restored before that last
 /// draw.
 /// </summary>
 public virtual void DrawOutline(Rect rect, string text, GUIStyle style, Color outColor, Color inColor, float size) {
		float halfSize = size*0.5f;
		Color backupTextColor = style.normal.textColor;
		Color backupColor = GUI.color;
		
		style.normal.textColor = outColor;
		GUI.color = outColor;
		rect.x -= halfSize;
		GUI.Label(rect, text, style);
		
		rect.x += size;
		GUI.Label(rect, text, style);
		
		rect.x -= halfSize;
		rect.y -= halfSize;
		GUI.Label(rect, text, style);
		
		//greater size bottom
		rect.y += size;
		GUI.Label(rect, text, style);
		
		//lower size bottom to init
		rect.y -= halfSize;
		
		style.normal.textColor = inColor;
		GUI.color = backupColor;
		GUI.Label(rect, text, style);
		// The caller's style gets its own text colour back.
		style.normal.textColor = backupTextColor;
	}
	
 public virtual void Main() {
		
	}

}
