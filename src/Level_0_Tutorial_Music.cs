/*
 * Chooses and blends the tutorial level's music each frame from Level.subLevel, using the first
 * two AudioSource components on MusicSource as two channels. Start waits half a second before
 * Update begins working. Each frame Update re-reads both sources and takes maxVolume from
 * Level.MusicVolume. Fades are per-frame steps of rate × Time.deltaTime × maxVolume, so FadeTime
 * 0.2 takes a channel from 0 to maxVolume in about 5 seconds. Some sublevels also depend on single
 * characters of Level.SideEventStatus.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Level_0_Tutorial_Music : MonoBehaviour
{
    public AudioClip	Music01;
    public AudioClip	Music02;
    public AudioClip	KuntiBaa;
    public AudioClip	PocongSong;
    public AudioClip	cut_3;
    public GameObject	MusicSource;
    public Level_0_Tutorial_Manager LevelManager;
    public Level_Status		Level;
    
    public GameObject	levelStatus;
    
    public float 		FadeTime 		;
    private float		maxVolume;
    
    public bool			KuntiBaastard;
    public bool 		GameStart;
    
    private AudioSource	music1;
    private AudioSource	music2;
    
    public Level_0_Tutorial_Music() {
        FadeTime 		= 0.2f;
    }
	
	public virtual IEnumerator Start () 
	{
		levelStatus = GameObject.Find("@Level_Status");
		
		LevelManager = (Level_0_Tutorial_Manager) gameObject.GetComponent(typeof(Level_0_Tutorial_Manager));
		Level		= (Level_Status) levelStatus.GetComponent(typeof(Level_Status));
		GameStart 	= false;
		yield return new WaitForSeconds(0.5f);
		GameStart	= true;
	}
	
	public virtual void Update () 
	{
		if (GameStart == true && Time.timeScale != 0)
		{
			Component[] sources;
			// Needs at least two AudioSource components; their order on MusicSource decides which
			// one is music1.
			sources = MusicSource.GetComponents(typeof(AudioSource));
			music1	= (AudioSource)sources[0];
			music2	= (AudioSource)sources[1];
			
			maxVolume = Level.MusicVolume;
			
			if (Level.subLevel == 1)			sublevel1();
			else if (Level.subLevel == 2) 
			{
				music1.clip = Music01;
				music2.clip = Music02;
				
				Fade1();
				PlayBoth();
			}
			else if (Level.subLevel == 3) 		StartCoroutine(sublevel3());
			else if (Level.subLevel == 4)
			{
				music1.clip = Music01;
				music2.clip = Music02;
				
				FadeOff();
			}
			else if (Level.subLevel == 5)		sublevel5();
			else if (Level.subLevel == 10 || Level.subLevel == 11) 
			{	
				// An eighth character of "A" stops both channels on every frame it holds, before
				// music1 is raised and restarted below.
				if (Level.SideEventStatus.Substring(7,1) == "A")
				{
					music1.Stop();
					music2.Stop();
				}
					
				music1.clip 	= Music01;
				music2.clip 	= Music02;
				
				// Music1 rises while music2 drops at 0.2 × maxVolume per second, independent of
				// FadeTime.
				music1.volume = music1.volume + (Time.deltaTime * 0.2f * maxVolume);
				music2.volume = music2.volume - (Time.deltaTime * 0.2f * maxVolume);
				
				if (! music1.isPlaying )
				{
					music1.Play();
					music2.Stop();
				}				
			}
			else if (Level.subLevel == 12) 
			{
				music1.Stop();
				music2.Stop();
				music1.volume = 0;
				music2.volume = 0;
			}
			else if (Level.subLevel == 13) 		sublevel13();
			else if (Level.subLevel == 14)
			{
				// When the sixth and seventh characters are both "P", both channels fade out.
				// Otherwise the song keeps fading in as in sublevel 13.
				if (Level.SideEventStatus.Substring(5,1) == "P" && Level.SideEventStatus.Substring(6,1) == "P")
					pocongEnd();
				else
					sublevel13();
			}
		}
	}
	
	/// <summary>
	/// Waits one second, then plays KuntiBaa once on music1 over whatever is playing and sets
	/// KuntiBaastard.
	/// </summary>
	public virtual IEnumerator kuntiBaa()
	{
		yield return new WaitForSeconds(1);
		
		music1.PlayOneShot(KuntiBaa);
		KuntiBaastard = true;
	}
	
	public virtual void Fade1()
	{
		music1.volume = music1.volume + (Time.deltaTime * FadeTime * maxVolume);
		music2.volume = music2.volume - (Time.deltaTime * FadeTime * maxVolume);
	}
	
	public virtual void Fade2()
	{
		music1.volume = music1.volume - (Time.deltaTime * FadeTime * maxVolume);
		music2.volume = music2.volume + (Time.deltaTime * FadeTime * maxVolume);
	}
	
	public virtual void FadeOff()
	{
		music1.volume = music1.volume - (Time.deltaTime * FadeTime * maxVolume);
		music2.volume = music2.volume - (Time.deltaTime * FadeTime * maxVolume);
	}
	
	public virtual void PlayBoth()
	{
		// Starts the channels only when neither is playing, so the two clips begin together and
		// stay aligned for crossfades.
		if (! music1.isPlaying && ! music2.isPlaying) 
		{
			music1.Play();
			music2.Play();
		}
	}
	
	//***************** Sublevels *******************************
	public virtual void sublevel1()
	{
		// Music01 starts silent and Music02 at full level; in sublevel 2, Fade1 then crossfades
		// toward Music01.
		music1.clip 	= Music01;
		music2.clip 	= Music02;
		
		music1.volume 	= 0;
		music2.volume 	= maxVolume;
		
		
		PlayBoth();
	}
	
	/// <summary>
	/// Update starts a new run every frame while subLevel stays 3. Each run lowers music1 by one
	/// step at once. After 9 seconds it sets music2 to cut_3, without looping, at maxVolume plus a
	/// small step.
	/// </summary>
	public virtual IEnumerator sublevel3()
	{
		music1.volume = music1.volume - (Time.deltaTime * FadeTime * maxVolume);
		yield return new WaitForSeconds(9);
		music1.clip = Music01;
		music2.clip = cut_3;
		music2.loop = false;
		music2.volume = maxVolume + (Time.deltaTime * 0.05f);
	}
	
	public virtual void sublevel5()
	{
		// Both channels get Music01. Music1 fades at FadeTime while music2, not looping, rises at
		// 0.1 × maxVolume per second. Both restart only once music2 has finished.
		PlayBoth();
		music1.volume = music1.volume - (Time.deltaTime * FadeTime * maxVolume);
		music1.clip = Music01;
		music2.clip = Music01;
		music2.loop = false;
		music2.volume = music2.volume + (Time.deltaTime * 0.1f * maxVolume);
		
		if (! music2.isPlaying)
		{
			music1.Play();
			music2.Play();
		}		
	}
	
	public virtual void sublevel13()
	{
		music1.clip = PocongSong;
		music2.clip = PocongSong;
		
		// At 0.05 × maxVolume per second, a full crossfade takes about 20 seconds.
		music1.volume = music1.volume + (Time.deltaTime * 0.05f * maxVolume);
		music2.volume = music2.volume - (Time.deltaTime * 0.05f * maxVolume);
		
		music1.loop = true;
		
		if (! music1.isPlaying)
		{
			music1.Play();
			music2.Stop();
		}
	}
	
	public virtual void pocongEnd()
	{
		music1.clip = PocongSong;
		music2.clip = PocongSong;
		
		music1.volume = music1.volume - (Time.deltaTime * 0.05f * maxVolume);
		music2.volume = music2.volume - (Time.deltaTime * 0.05f * maxVolume);		
	}
	
	public virtual void Main () {}
}
