/*
 * Plays an intro movie scaled into a fixed reference resolution, then shows a "TO BE CONTINUED"
 * label and returns to the menu. Start waits 3 seconds and launches MovieStart, which moves state
 * from 0 to 1 after the movie's duration. Start also sets the game status and a 10-second timer.
 * OnGUI draws by state inside a scaling matrix set by startMatrix and restored by endMatrix, so
 * the two calls must stay paired.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class begining_movie : MonoBehaviour 
{
    public MovieTexture movie;
    public int state;
    private float originalWidth;
    private float originalHeight;
    private Vector3 scale;
    private object svMat;
    private float timer;
    public begining_movie()
	{
		originalWidth = DreadOutMenu.originalWidth;
		originalHeight = DreadOutMenu.originalHeight;
		// Stays -1 until Start sets it to 10, which happens before the movie wait can end.
		timer = -1;
	}
	
	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(3);
		StartCoroutine(MovieStart());
		if (! audio.isPlaying ) audio.Play();
		
		GameObject levelStatus;
		Level_Status Level;
		levelStatus = GameObject.Find("@Level_Status");
		Level		= (Level_Status) levelStatus.GetComponent(typeof(Level_Status));
		
		Level_Status.GameStatus = Level_Status.STATUS_FMV;
		
		timer = 10;
	}
	
	public virtual void Update()
	{
		
	}
	
	public virtual void OnGUI()
	{
		//DreadOutMenu GUIStyle here
		GUISkin temp = DreadOutMenu.GuiSkin();
		if (temp != null)
			GUI.skin = temp;
		
		startMatrix();
		
		float labelWidth = 900;
		float labelHeight = 50;
		
		if (state == 0)GUI.DrawTexture(new Rect(0, 0, originalWidth, originalHeight), movie, ScaleMode.ScaleToFit);
		if (state == 1)
		{
			GUI.Label(new Rect((originalWidth - labelWidth) / 2, (originalHeight- labelHeight)/ 2, labelWidth, labelHeight), Language.Text("TO BE CONTINUED"),  "MyToBeContinued");
			// OnGUI runs several times per frame, so time is subtracted only on the Repaint event.
			if (Event.current.type == EventType.Repaint) timer = timer - Time.deltaTime;
			if (!(timer > 0))
			{
				GameObject levelStatus;
				Level_Status Level;
				levelStatus = GameObject.Find("@Level_Status");
				Level		= (Level_Status) levelStatus.GetComponent(typeof(Level_Status));
				Level_Status.GameStatus = Level_Status.STATUS_MENU;
				
				Application.LoadLevel(1);
				DreadOutMenu.StartCreditMenu();
				// State 2 draws nothing and keeps the menu load from repeating.
				state = 2;
			}
		}
		
		endMatrix();
	}
	
	public virtual void startMatrix() 
	{
		float scaleX = Screen.width / originalWidth;
		float scaleY = Screen.height / originalHeight;
		float offsetX = 0;
		float offsetY = 0;
		// Uses the smaller of the two ratios as a uniform scale so the layout fits both axes.
		if (scaleY < scaleX) scaleX = scaleY;
		
		scale.x = scaleX;
		scale.y = scaleX;
		scale.z = 1;
		
		// Offsets centre only an axis where the screen is smaller than the reference. For example,
		// a 1280×720 reference on an 800×600 screen gives scale 0.625, offsetX 0, and offsetY (600
		// − 450) / 2 = 75.
		if (scaleX != 1.0f)
		{
			if ((Screen.width < originalWidth) && ((scaleX * originalWidth) < Screen.width))
				offsetX = 0.5f * (Screen.width - (scaleX * originalWidth));
			if ((Screen.height < originalHeight) && ((scaleX * originalHeight) < Screen.height))
				offsetY = 0.5f * (Screen.height - (scaleX * originalHeight));
		}
		
		Vector3 offset = new Vector3(offsetX, offsetY, 0.0f);

		svMat = GUI.matrix; // save current matrix
		GUI.matrix = Matrix4x4.TRS(offset, Quaternion.identity, scale);
	}

	public virtual void endMatrix()
	{
		GUI.matrix = (Matrix4x4) svMat; // restore matrix
	}
	
	public virtual IEnumerator MovieStart()
	{
		
		movie.Play ();
		// The label state begins only after the full movie duration has passed.
		yield return new WaitForSeconds(movie.duration);
		movie.Stop ();
		state = 1;
	}
	
	
	public virtual void Main () {}
}
