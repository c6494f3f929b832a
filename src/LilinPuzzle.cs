/*
 * Runs one candle in a puzzle where hit candles add to a shared count on the tutorial manager. Hit
 * turns a lit candle's lights off and plays its particles. Each frame, Update starts LightOff
 * whenever the count is anything but 0 or 3. LightOff waits half a second and, unless the count
 * has reached 3, relights the candle and sets the count back to 0.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LilinPuzzle : MonoBehaviour{

	public GameObject lights;
	public GameObject LevelManager;
 	public Level_0_Tutorial_Manager LevelManagerScript;
	public bool hit;
	public bool lightOff; 	
	public int lightPoint = 1;
 	public bool isOn;
 	
 	public GameObject HitParticle;
 	
 	public GameObject clue_detector;
 	
 	
	// Use this for initialization
	public virtual  void  Start (){
		LevelManager = GameObject.Find("@Level_0_Tutorial_Manager");
		LevelManagerScript = (Level_0_Tutorial_Manager)LevelManager.GetComponent(typeof(Level_0_Tutorial_Manager));
		
		HitParticle.GetComponent<ParticleSystem>().Stop(true);
	}
	
	// Update is called once per frame
	public virtual  void  Update (){
		//Check if Candle is ON
		if (isOn ){		
			if (hit == false){
				lights.SetActive(true);
				clue_detector.SetActive(true);
				
			}
			else
				clue_detector.SetActive(false);
			
			// For example, one hit with lightPoint 1 gives a count of 1, so a reset is queued
			// unless other hits bring the count to exactly 3.
			if (LevelManagerScript.candle < 3 && LevelManagerScript.candle > 0)
				StartCoroutine(LightOff());
			
			if (LevelManagerScript.candle > 3)
				StartCoroutine(LightOff());
				
			
			if (LevelManagerScript.candle == 3)
				LevelManagerScript.candle = 3;
		}
				
		if (isOn == false){
			lights.SetActive(false);
			clue_detector.SetActive(false);
		}
		
	}
	
	
	public virtual  void  Hit (){
		if (isOn ){
			if (hit == false){
				// This re-arms LightOff, which stays inert after a reset until the next hit.
				lightOff = false;
			
				lights.SetActive(false);
				HitParticle.GetComponent<ParticleSystem>().Play(true);
				// The count lives on the manager, so every candle that writes to it adds to the
				// same total.
				LevelManagerScript.candle = LevelManagerScript.candle + lightPoint;
				hit = true;
			
			}
		}
	}
	
	public virtual  IEnumerator  LightOff (){
		if (isOn ){
			if (lightOff == false){
				yield return new WaitForSeconds(0.5f);
				// A total that reached three in the meantime is the solved combination; it stays.
				if (LevelManagerScript.candle == 3) yield break;

				lights.SetActive(true);
 				// Zeroing the shared count restarts the whole combination, not just this candle.
 				LevelManagerScript.candle = 0;
 				lightOff = true;
 				hit = false;
 				
 				HitParticle.GetComponent<ParticleSystem>().Stop(true);
 			}
		}
	}
	
	public void Main () {}
}
