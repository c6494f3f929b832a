/*
 * Pauses or resumes the game each frame from the static Level_Status.GameStatus: pause sets
 * Time.timeScale to 0 and raises the global AudioListener.pause flag, any other status restores
 * both.
 */
using UnityEngine;

public class TimeScaleManager : MonoBehaviour {
	
	public AudioListener[] allAudioListeners;
	public Level_Status Level;

	// Use this for initialization
	void Start () {
		
		GameObject levelStatus = GameObject.Find("@Level_Status");
		Level = levelStatus.GetComponent(typeof(Level_Status)) as Level_Status;
	
	}
	
	// Update is called once per frame
	void Update () {
	
		allAudioListeners = FindObjectsOfType(typeof(AudioListener)) as AudioListener[];

		if(Level_Status.GameStatus == Level_Status.STATUS_PAUSEGAME)
		{
			PauseAllAudio();
			Time.timeScale = 0;
		}
		else
		{
			PlayAllAudio();
			Time.timeScale = 1;
		}
		
		
	}
	
    public virtual void PauseAllAudio()
    {
        AudioListener[] listeners = allAudioListeners;

        // The same static flag is set once per listener found, so with no listeners the pause
        // state stays unchanged.
        foreach (AudioListener listener in listeners)
        {
            AudioListener.pause = true;
        }
     }
	
   public virtual void PlayAllAudio()
	{
		AudioListener[] listeners = allAudioListeners;

		foreach (AudioListener listener in listeners)
		{
			AudioListener.pause = false;
		}
     }
}
