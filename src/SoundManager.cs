/*
 * Fades the global listener volume in and out and keeps sources tagged "audio_sfx" at the level's
 * master volume. Start collects those sources, the cameras, the player script and the level
 * status. It keeps everything silent for half a second and then begins a fade in. Update copies
 * the master volume to the sources, applies SoundVolume to AudioListener.volume, enables the
 * listener of the active camera and steps the fade. Separate fade-outs run on death and when
 * Level.tamat is set.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SoundManager : MonoBehaviour {
 
    private GameObject Camera3rdPerson;
    private GameObject Camera1stPerson;
    private GameObject linda;
    private Linda_Script lindaScript;
    public float SoundVolume = 0;
    private bool soundOn;
    private bool soundOff;
    public float fadeSpeed = 0.4f;
    public float Master_volume = 1.0f;

    public AudioListener TPV_audio;
    public AudioListener FPV_audio;
    public GameObject[] SFX_sources;

    
    public GameObject LevelStatus;
    public Level_Status Level;

    public bool GameStart;
    public float testVolume;


	// Use this for initialization
	public virtual IEnumerator Start () {
        // Sources are collected only here, so objects tagged later are not adjusted.
        SFX_sources = GameObject.FindGameObjectsWithTag("audio_sfx");
            
        if(!Camera3rdPerson)
            Camera3rdPerson = GameObject.Find("_Camera_3rd_person");
         if (!Camera1stPerson)
            Camera1stPerson = GameObject.Find("_Camera_1st_person");

         if (!linda)
            linda = GameObject.Find("LINDA_Player");

        LevelStatus = GameObject.Find("@Level_Status");
       

        if (!lindaScript && linda)
            lindaScript = (Linda_Script)linda.GetComponent(typeof(Linda_Script));
        Level = (Level_Status)LevelStatus.GetComponent(typeof(Level_Status));

        if (Camera3rdPerson)
            TPV_audio = (AudioListener)Camera3rdPerson.GetComponent(typeof(AudioListener));
        if (Camera1stPerson)
            FPV_audio = (AudioListener)Camera1stPerson.GetComponent(typeof(AudioListener));
        

        // Until GameStart turns true after 0.5 seconds, Update forces the master and listener
        // volume to 0. SoundOn then starts the fade in.
        Master_volume = 0;
        GameStart = false;
        yield return new WaitForSeconds(0.5f);
        GameStart = true;
        SoundOn();

	}

	// Update is called once per frame
	public virtual void Update () {
        

        // Sources get Master_volume before it is refreshed below, so they trail Level.MasterVolume
        // by one frame.
        foreach(GameObject SFX_source in SFX_sources )
        {
            AudioSource SFX = (AudioSource)SFX_source.GetComponent(typeof(AudioSource));
            SFX.volume = Master_volume; 
        }

        if (GameStart)
        {
            Master_volume = Level.MasterVolume;
            AudioListener.volume = (SoundVolume);
            AudioListener.volume = (SoundVolume);
        }
        else
        {
            Master_volume = 0;
            AudioListener.volume = 0;
            AudioListener.volume = 0;
        }

        // All listener switching and fading is skipped when no player script was found.
        if (lindaScript != null)
        {
            // Enables the first-person or third-person listener to match Cam1stPerson and disables
            // the other one.
            if (lindaScript.Cam1stPerson)
            {
                if (TPV_audio != null)
                    TPV_audio.enabled = false;

                if (FPV_audio != null)
                    FPV_audio.enabled = true;

            }
            else if (!lindaScript.Cam1stPerson)
            {
                if (TPV_audio != null)
                    TPV_audio.enabled = true;

                if (FPV_audio != null)
                    FPV_audio.enabled = false;
            }


            if (lindaScript.death == false)
            {
                // The fade rate scales with Master_volume, so a full fade in always lasts 1 /
                // fadeSpeed seconds. With fadeSpeed 0.4 and a master of 0.5, the rate is 0.2 per
                // second and reaches 0.5 in 2.5 seconds. With a master of 0 the rate is 0, and the
                // clamp below ends the fade at once.
                if (soundOn)
                    SoundVolume += Time.deltaTime * fadeSpeed * Master_volume;
                else if (soundOff)
                    SoundVolume -= Time.deltaTime * fadeSpeed * Master_volume;

                // Clamping ends each fade by clearing its flag. These checks run every frame, so
                // SoundVolume stays between 0 and Master_volume while the player is alive.
                if (SoundVolume <= 0)
                {
                    SoundVolume = 0;
                    soundOff = false;
                }
                if (SoundVolume >= Master_volume)
                {
                    SoundVolume = Master_volume;
                    soundOn = false;
                }
            }
            else if (lindaScript.death)
                SoundVolume -= Time.deltaTime * 0.2f;

            // Level.tamat adds a faster fade of 1 per second on top of either branch.
            if (Level.tamat)
                SoundVolume -= Time.deltaTime * 1;
        }
	}

    /// <summary>
    /// Restarts from silence only when no fade in is running. If both flags are set, the fade in
    /// wins in Update.
    /// </summary>
    public virtual void SoundOn() {
        if (!soundOn) {
            SoundVolume = 0;
            soundOn = true;
        }
    }

    /// <summary>
    /// Starts a fade out from the full master volume. The call is ignored while a fade out is
    /// already running.
    /// </summary>
    public virtual void SoundOff() {
        if (!soundOff) {
            SoundVolume = Master_volume;
            soundOff = true;
        }
    }


}
