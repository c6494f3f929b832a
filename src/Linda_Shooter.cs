using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Linda_Shooter : MonoBehaviour
{
	public GameObject[] ParaHantu;
	public GameObject[] Puzzle;
	float[] distanceToEnemy;
	bool[] EnemyInRange;
	float[] distanceToPuzzle;
	public bool[] PuzzleInRange;
	public bool[] Enemy_visible;
	public bool[] Puzzle_visible;
	public bool[] EnemyTidakTerhalang;
	public bool[] PuzzleTidakTerhalang;
	Vector3[] rayDirection;
	Vector3[] screenPos;
	Vector3[] screenPosPuzzle;
	GameObject Linda_Camera;
	public float MinimumRange = 5f;
	RaycastHit[] hit;
	public LayerMask mask;
	public Linda_Script LindaScript;
	public GameObject LindaFPS;
	public GameObject LindaPlayer;
	public Light Hp_Light;
	public bool Capture=false;
	
	public GameObject HP_cam;
	public HP_Image_Capture HPcamScript;
	
	
	public bool captureEffect = false;
	public bool captureEffectEnd = false;
	public float timer = 0.0f;
	public GlowEffect GlowSuck;
	public Color SuckColor;
	
	public GameObject ShutterSoundSource;
	public AudioClip HpShutterSound;

	public Vad_CharacterController controller;


	public virtual void Start ()
	{
		//Get linda camera
		Linda_Camera = GameObject.Find("_Camera_1st_person");
		//get linda 3rd person
		LindaPlayer = GameObject.Find("LINDA_Player");
		//get linda fps
		LindaFPS = GameObject.Find("LINDA-FPS");
		//get character controller
		controller = LindaPlayer.GetComponent(typeof(Vad_CharacterController)) as Vad_CharacterController;
		//get linda script
		LindaScript = LindaPlayer.GetComponent(typeof(Linda_Script)) as Linda_Script;
		
		HP_cam = GameObject.Find("HPCamera");
		HPcamScript = HP_cam.GetComponent(typeof(HP_Image_Capture)) as HP_Image_Capture;
		
		//get calm hp suction effect
		GlowSuck = Linda_Camera.GetComponent(typeof(GlowEffect)) as GlowEffect;
		GlowSuck.glowIntensity = 0;
		GlowSuck.glowTint = Color.black;
		
	}

	public virtual void Update ()
	{		
		//camera shoot 

		if(controller.canMove){
			 //left click of mouse
			if(Input.GetKeyDown(KeyCode.Mouse0)){
				//check first person mode
				if(LindaScript.Cam1stPerson){
					//check currently not shooting
					if(LindaFPS.animation.IsPlaying("FPS_HP_shoot")==false)
					StartCoroutine(shoot());
				}
			}
		}

		
		//object
		
		if(ParaHantu != null){
			// Re-found every frame, so arrays are rebuilt each Update; a null array is never
			// refreshed and the loops below would then throw.
			ParaHantu = GameObject.FindGameObjectsWithTag("GhostHead");
		}
		
		if(Puzzle != null){
			Puzzle = GameObject.FindGameObjectsWithTag("Puzzle");
		}
		
		
		// All per-target arrays are sized from the current tag search, so indices match ParaHantu
		// and Puzzle only within this frame.
		distanceToEnemy = new float[ParaHantu.Length];
		distanceToPuzzle = new float[Puzzle.Length];
		EnemyInRange = new bool[ParaHantu.Length];
		PuzzleInRange = new bool[Puzzle.Length];
		EnemyTidakTerhalang = new bool[ParaHantu.Length];
		PuzzleTidakTerhalang = new bool[Puzzle.Length];
		Enemy_visible = new bool[ParaHantu.Length];
		Puzzle_visible = new bool[Puzzle.Length];
		rayDirection = new Vector3[ParaHantu.Length];
		Vector3[] rayDirection2 = new Vector3[Puzzle.Length];
		screenPos = new Vector3[ParaHantu.Length];
		screenPosPuzzle = new Vector3[Puzzle.Length];
		hit = new RaycastHit[ParaHantu.Length];
		RaycastHit[] hit2 = new RaycastHit[Puzzle.Length];
		
		// Set before the loops so the puzzle loop uses the same bounds, also with no ghosts.
		float outerX = 0, innerX = 0, outerY = 0, innerY = 0;
		//width height screen
		outerX = Linda_Camera.camera.pixelWidth * 0.75f;
		// Central box is the middle half of the screen, e.g. 1280 wide gives x from 320 to
		// 960.
		innerX = Linda_Camera.camera.pixelWidth * 0.25f;
		outerY = Linda_Camera.camera.pixelHeight * 0.75f;
		innerY = Linda_Camera.camera.pixelHeight * 0.25f;
		
		for(int i=0;i<ParaHantu.Length;i++){
			//distance
			distanceToEnemy[i] = Vector3.Distance(ParaHantu[i].transform.position,transform.position);
			// Range is measured from this object; the line-of-sight ray runs from the camera to the
			// target.
			if(distanceToEnemy[i] < MinimumRange)
				EnemyInRange[i] = true;
			else
				EnemyInRange[i] = false;
			//rayDirection
			rayDirection[i] = ParaHantu[i].transform.position - Linda_Camera.transform.position;

			//raycast cameraToEnemy
			if (Physics.Raycast(Linda_Camera.transform.position,rayDirection[i], out hit[i],rayDirection[i].magnitude,mask))
				EnemyTidakTerhalang[i] = false;
			else
				EnemyTidakTerhalang[i] = true; 

			//cek box detected
			screenPos[i] = Linda_Camera.camera.WorldToScreenPoint(ParaHantu[i].transform.position);
			
			// Visible only when in front of the camera, inside the box, unblocked on the mask
			// layers, and within MinimumRange.
			if(screenPos[i].z <= 0 || screenPos[i].x > outerX || screenPos[i].x < innerX || screenPos[i].y > outerY || screenPos[i].y < innerY
				|| EnemyTidakTerhalang[i]==false || EnemyInRange[i]==false){
				//atur untuk target yg gak visible
				Enemy_visible[i] = false;
			}
			else{
				//atur untuk target yang visible
				Enemy_visible[i] = true;		
			}

			//Hit when in camera
			if(Enemy_visible[i]){
				// Capture stays true for the rest of the shot coroutine, so Hit is sent every
				// frame until it resets.
				if(Capture){					
					// DontRequireReceiver lets targets without a Hit handler pass silently.
					ParaHantu[i].SendMessageUpwards("Hit",SendMessageOptions.DontRequireReceiver);
					print ("diiie");
					
					// Only ghosts start the glow; puzzle captures do not.
					CaptureEffect();
				}
			}
			
		}
		
		for(int i=0; i<Puzzle.Length;i++){
				//distance
			distanceToPuzzle[i] = Vector3.Distance(Puzzle[i].transform.position,transform.position);
				if(distanceToPuzzle[i] < MinimumRange)
					PuzzleInRange[i] = true;
				else
					PuzzleInRange[i] = false;
			
				rayDirection2[i] = Puzzle[i].transform.position - Linda_Camera.transform.position;
							
				//raycast
				if (Physics.Raycast(Linda_Camera.transform.position,rayDirection2[i], out hit2[i],rayDirection2[i].magnitude,mask))
					PuzzleTidakTerhalang[i] = false;
				else
					PuzzleTidakTerhalang[i] = true; 
				
				//cek box detect
				screenPosPuzzle[i] = Linda_Camera.camera.WorldToScreenPoint(Puzzle[i].transform.position);
				
				if(screenPosPuzzle[i].z <= 0 || screenPosPuzzle[i].x > outerX || screenPosPuzzle[i].x < innerX || screenPosPuzzle[i].y > outerY || screenPosPuzzle[i].y < innerY
					|| PuzzleTidakTerhalang[i]==false || PuzzleInRange[i]==false){
					//atur untuk target yg gak visible
					Puzzle_visible[i] = false;					
				}
				else{
					//atur untuk target yang visible
					Puzzle_visible[i] = true;		
				}
				
				if(Puzzle_visible[i]){
					if(Capture){						
						Puzzle[i].SendMessageUpwards("Hit",SendMessageOptions.DontRequireReceiver);
						print ("pzzlee");
					}
				}			
			}
		
	
		    
			if(captureEffect && captureEffectEnd==false)
	    	{
	    		// Ramp up takes about 1.67 s (1 / 0.6) to reach timer 1.
	    		timer += 0.6f * Time.deltaTime;
	    		GlowSuck.glowIntensity = Mathf.Lerp(0,1, timer);
	    		GlowSuck.glowTint = Color.Lerp(Color.black, SuckColor, timer);
	    	}
	    	else if(captureEffectEnd && captureEffect)
	    	{
	    		// Fade down runs three times faster, about 0.56 s, and intensity lerps toward 2,
	    		// so it starts dimmer than the peak.
	    		timer -= 1.8f * Time.deltaTime;
	    		GlowSuck.glowIntensity = Mathf.Lerp(0,2, timer);
	    		GlowSuck.glowTint = Color.Lerp(Color.black, SuckColor, timer);
	    	}
	    	
	    	// Reaching the peak clamps and starts the end phase; this runs every frame timer
	    	// exceeds 1, each time launching another end coroutine.
	    	if(timer > 1)
	    	{
	    		timer = 1;
	    		
	    		endCaptureEffect();
	    	}
	    	
	    	if(timer < 0)
	    	{
	    		timer = 0; 
	    	}
        
	}
	public virtual IEnumerator shoot()
	{
		// No new shot while the glow effect is running.
		if(captureEffect==false){
		ShutterSoundSource.audio.PlayOneShot(HpShutterSound);
		LindaScript.FPSshooting = true;
		StartCoroutine(HP_Flash());
		LindaFPS.animation.CrossFade("FPS_HP_shoot");
		// Capture is set true 0.9 s in by blitz (0.3 + 0.6), so the capture window lasts about 0.4
		// s before this reset.
		yield return new WaitForSeconds(1.3f);
		Capture = false;
		LindaScript.FPSshooting = false;
		}
		
	}
	public virtual IEnumerator HP_Flash()
	{
		yield return new WaitForSeconds(0.3f);
		StartCoroutine(blitz());
	}
	public virtual IEnumerator blitz()
	{
		Hp_Light.intensity = 0.5f;
		yield return new WaitForSeconds(0.6f);
		Hp_Light.intensity = 1;
		print ("booom");
		// Static flag read by HP_Image_Capture.
		HP_Image_Capture.shoot = true;
		Capture = true;
	}
	public virtual void Main()
	{
	}

	public virtual void CaptureEffect()
	{
		LindaScript.isCapturing = true;
		captureEffect = true;
	}
	public virtual void endCaptureEffect()
	{
		captureEffectEnd = true;
		StartCoroutine(endCaptureEffectAgain());
	}
	/// <summary>
	/// Holds the fading phase 0.5 s, then clears both flags and turns the glow off, though the
	/// fade has not quite reached 0.
	/// </summary>
	public virtual IEnumerator endCaptureEffectAgain()
	{
		yield return new WaitForSeconds(0.5f);
		GlowSuck.glowIntensity = 0;
		GlowSuck.glowTint = Color.black;
		captureEffect = false;
		captureEffectEnd = false;
		LindaScript.isCapturing = false;
	}
}
