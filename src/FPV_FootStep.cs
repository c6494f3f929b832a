/*
 * Plays footstep sounds from trigger contacts. While it moves through a collider carrying surface
 * sound data, it picks a random walk clip, applies the surface volume factor and starts
 * PlayStepSounds, which plays the clip only in first-person view.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FPV_FootStep : MonoBehaviour 
{
	 public int stamina = 1000;
	 public float audioStepLength = 0.3f;
	 public float baseFootAudioVolume = 1f;
	 public bool isMoving;
	 public GameObject Player;
	 public Linda_Script linda;
	 private Vad_CharacterController controller;
	 /// <summary>
	 /// 2 lets a step play and 1 marks one sounding. The default 0 plays nothing until it is set to
	 /// 2.
	 /// </summary>
	 public int state;
	 public AudioClip StepSound;

    public virtual void Awake()
    {
		Player = GameObject.Find("LINDA_Player");
		linda = (Linda_Script) Player.GetComponent(typeof(Linda_Script));
		controller = (Vad_CharacterController) Player.GetComponent(typeof(Vad_CharacterController));
		
        StartCoroutine(PlayStepSounds());
    }
    
    public virtual void Update()
    {
    }
	
		public virtual void OnTriggerStay ( Collider other  )
	{
		CollisionSoundEffect c = (CollisionSoundEffect) other.GetComponent(typeof(CollisionSoundEffect));
        // Steps only sound above 0.1 horizontal speed.
        if ((bool) c && !(controller.horizontalSpeed <= 0.1f))
		{   
            StepSound = c.WalkSound[Random.Range(0, c.WalkSound.Length)];
            this.audio.volume = (c.volumeModifier * baseFootAudioVolume);
		    StartCoroutine("PlayStepSounds");
		}
	}
	
	public virtual System.Collections.IEnumerator PlayStepSounds (){
	    if ( linda.Cam1stPerson && state == 2 ) 
	    {
	        state = 1;
	        this.audio.PlayOneShot(StepSound);
	        // Holding state at 1 for the step length makes calls in that window skip, which spaces
	        // the steps apart.
	        yield return new WaitForSeconds(audioStepLength);
	        state = 2;
	    }
	}

	public virtual void Reset(){
		this.transform.rigidbody.isKinematic = true;
		this.transform.collider.isTrigger = true;
		
	}
	
	public virtual void Main(){}
}
