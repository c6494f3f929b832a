/*
 * Runs a limbo scene whose exit lies farther away the higher Level.LimboCounter is, fading the
 * screen to white as the player approaches it. Awake reads the counter. Start saves, wires up the
 * player, HUD and controller, wakes the player through WakeUp, places the exit, and shows kucing
 * only for counter 2 and kunti only for counter 4. Update keeps music1 rising over music2 and
 * turns the distance to the exit into alphaAmount, which OnGUI draws as a full-screen white
 * overlay. WhiteFade switches to the exit sequence.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

[Serializable]
public class Limbo_manager : MonoBehaviour 
{
    
    public GameObject	levelStatus;
    public GameObject	Player;
    public GameObject	LindaTPS;
    public Level_Status		Level;
    public Linda_Script 	linda; 
    public Vad_CharacterController controller;
    public Transform	SpawnPoint;
    public GameObject	ExitPosition;
    public float 		exitDistance 	;
    
    //for distance check
    public Texture 		whiteTexture	;
    public float			alphaAmount		;
    public float			distance 		;
    
    public HUD			HUDscript;
    
    public AudioClip	Music01;
    public AudioClip	Music02;
    private AudioSource	music1;
    private AudioSource	music2;
    private float		maxVolume;
    public GameObject	MusicSource;
    public float 		FadeTime 		;
    
    public bool			limboExit;
    public SoundManager	soundManager;
    
    public GameObject	kucing;
    public GameObject	kunti;
    
    public Limbo_manager() {
        FadeTime 		= 0.2f;
    }
	
	public virtual void Awake () 
	{
		levelStatus = GameObject.Find("@Level_Status");
		Level 		 = (Level_Status) levelStatus.GetComponent(typeof(Level_Status));	
		
		// 50 units per count; for example, counter 3 puts the exit 150 units away.
		exitDistance = Level.LimboCounter * 50;
	}
	
	public virtual void Start()
	{	
		//For quicksave use
		DreadOutMenu.SaveGame(Level);
		
		
		Player 		= GameObject.Find("LINDA_Player");
		HUDscript   = (HUD) Player.GetComponent(typeof(HUD));	
		LindaTPS	= GameObject.Find("LINDA");
		HUDscript.BlackOff();
		HUDscript.fadeSpeed = 0.1f;
		linda		= (Linda_Script) Player.GetComponent(typeof(Linda_Script));
		controller  = (Vad_CharacterController) Player.GetComponent(typeof(Vad_CharacterController));
		StartCoroutine(WakeUp());
		
		
		
		// The exit goes straight back along -Z from the player at height 0, and the exit object
		// follows SpawnPoint.
		SpawnPoint.position = new Vector3(Player.transform.position.x, 0, Player.transform.position.z - exitDistance);
		
		ExitPosition.transform.position = SpawnPoint.position;
		
		
		
		//For Limbo Event
		if (Level.LimboCounter == 2)
			kucing.SetActive(true);
		else
			kucing.SetActive(false);
		
		if (Level.LimboCounter == 4)
			kunti.SetActive(true);
		else
			kunti.SetActive(false);
	}
	
	public virtual void Update()
	{
		Component[] sources;
		sources = MusicSource.GetComponents(typeof(AudioSource));
		music1	= (AudioSource)sources[0];
		music2	= (AudioSource)sources[1];
		
		maxVolume = Level.MusicVolume;
		
		// Fade1 always runs. Before exit, the extra step below makes music1 rise at 0.4 ×
		// maxVolume per second; after exit, only at FadeTime.
		Fade1();
		
		music1.clip 	= Music01;
		music2.clip 	= Music02;
		if (!limboExit)
		{
			music1.volume = music1.volume + (Time.deltaTime * 0.2f * maxVolume);
			music2.volume = music2.volume - (Time.deltaTime * 0.2f * maxVolume);
		}
		if (! music1.isPlaying ) 
		{
			music1.Play();
			music2.Stop();
		}	
		
		distance = Vector3.Distance(Player.transform.position, ExitPosition.transform.position);
		
		if (!limboExit)
		{
			// Linear from 0 at 45 units to 1 at the exit; for example, 9 units gives 0.8. Anything
			// farther than 45 units clamps to 0.
			alphaAmount		= (45 - distance) / 45.0f;
			if (alphaAmount < 0) alphaAmount = 0;
		}
		else
			alphaAmount += Time.deltaTime * 0.5f;
	}
	
	/// <summary>
	/// Holds Linda in Pose 9 with movement off for the length of the third-person limbo_wakeup
	/// clip, while LimboWakeUp runs on Linda's own component.
	/// </summary>
	public virtual IEnumerator WakeUp()
	{
		linda.Pose					= 9;
		linda.StartCoroutine(linda.LimboWakeUp());
		controller.canMove			= false;
		LindaTPS.animation.Play("limbo_wakeup");
		yield return new WaitForSeconds(LindaTPS.animation["limbo_wakeup"].length);
		linda.Pose					= 0;
		controller.canMove			= true;
	}
	
	public virtual void OnGUI()
	{
		// Depth 3 and this alpha tint apply to the white texture drawn over the whole screen.
		GUI.depth			= 3;
		Color tempColor 	= GUI.color;
		tempColor.a         = alphaAmount;
		GUI.color			= tempColor;
		
		//Fading
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), whiteTexture);	
	}
	
	public virtual void Fade1()
	{
		music1.volume = music1.volume + (Time.deltaTime * FadeTime * maxVolume);
		music2.volume = music2.volume - (Time.deltaTime * FadeTime * maxVolume);
	}
	
	public virtual IEnumerator WhiteFade()
	{
		// Setting limboExit makes Update raise alphaAmount by 0.5 per second instead of deriving
		// it from distance. After 3 seconds the HUD fades to black at speed 0.5.
		limboExit				= true;
		music1.volume = music1.volume - (Time.deltaTime * 0.5f );
		music2.volume = music2.volume - (Time.deltaTime * 0.5f );
			
		soundManager.SoundOff();
		alphaAmount 			= alphaAmount + (Time.deltaTime * 0.3f);
		yield return new WaitForSeconds(3);
		HUDscript.BlackOn();
		HUDscript.fadeSpeed 	= 0.5f;
	}
	public virtual void Main () {}
}
