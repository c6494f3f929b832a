/*
 * Steers the Player transform toward a target on the ground plane using this object's
 * CharacterController, and switches among the walk, run and idle clips. Each frame Update turns
 * the Player when its heading is off and moves it forward while it is beyond minDistance.
 * Otherwise it falls back to idleAnimation. The Talking coroutine plays scripted dialogue lines
 * and sets the shared talking flag, which freezes all of that until the line ends. HeadlookManager
 * maps headlook onto the head-look controller every frame, and voice clips are chosen by
 * DreadOut.language.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MoveToTarget : MonoBehaviour {
    public float speed = 3.0f;
    public float rotateSpeed = 3.0f;
    /// <summary>
    /// Movement is applied to the Player transform, not to this object's own transform. Only
    /// target's x and z are used.
    /// </summary>
    public Transform target;
    public float distance;
    public float minDistance = 0.5f;
    public int rotateSpeedR;
    public int speedM;
    public Transform Player;
    public Vector3 targetPostition;
    public float walkAnimationSpeed = 1.0f;
    public float runAnimationSpeed = 1.0f;
    public bool talking = false;
    public AnimationClip idle_Anim;
    public AnimationClip walk_Anim;
    public AnimationClip run_Anim;

    /// <summary>
    /// When CanMove is false, turning and walking stop and the idle clip plays. When talking is
    /// true, Update skips movement and the crying voice entirely.
    /// </summary>
    public bool CanMove = true ;
    public bool running = false;
    public float runMultiplier = 2.0f;

    public GameObject IraVoice;

    public AudioClip conv1_audio;
    public AudioClip conv2_audio;
    public AudioClip conv3_audio;
    public AudioClip conv4_audio;
    public AudioClip conv5_audio;
    public AudioClip conv6_audio;
    public AudioClip IRAceurik_bule;


    public AudioClip conv1_audio_Indo;
    public AudioClip conv2_audio_Indo;
    public AudioClip conv3_audio_Indo;
    public AudioClip conv4_audio_Indo;
    public AudioClip conv5_audio_Indo;
    public AudioClip conv6_audio_Indo;
    public AudioClip IRAceurik_indo;


    /// <summary>
    /// Chooses the clip in idleAnimation: 1 plays "idle" and 2 plays "nangis_idle". Any other value
    /// leaves the current animation running.
    /// </summary>
    public int IraStatus = 1;

    public HeadLookController Ira_headLook;
    public bool headlook = true;



   
    // Use this for initialization
    public virtual void Start () {
        Ira_headLook = (HeadLookController)gameObject.GetComponent(typeof(HeadLookController));
        IraVoice = GameObject.Find("IRA_Voice");
	}

    // Update is called once per frame
    public virtual void Update() {
        HeadlookManager();
        CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));

        // Flattens the target to the Player's height so that the distance and angle ignore any
        // vertical offset.
        targetPostition = new Vector3(target.position.x, Player.position.y, target.position.z);
        Quaternion Rotasi = Quaternion.LookRotation(targetPostition - Player.position);  
        Vector3 dirforward = Player.TransformDirection(Vector3.forward);
        distance = Vector3.Distance(targetPostition, Player.position);


        Vector3 dirtotarget = targetPostition - Player.position;
        float angle = Vector3.Angle(dirforward, dirtotarget);

        if(!talking)
        {
            // Turns only when the heading is off by more than 5 degrees. Slerp with t = deltaTime
            // × rotateSpeed eases toward the target each frame. Running uses rotateSpeed ×
            // runMultiplier × 0.5, which with the defaults 3 × 2 × 0.5 = 3 matches the walking
            // rate.
            if (CanMove)
            if (angle > 5)
            {
                if(!running)
                    Player.rotation = Quaternion.Slerp(Player.rotation, Rotasi, Time.deltaTime * rotateSpeed);
                else if (running)
                    Player.rotation = Quaternion.Slerp(Player.rotation, Rotasi, Time.deltaTime * rotateSpeed * runMultiplier * 0.5f);
            }
            
            // Moves along the Player's current forward direction rather than straight at the
            // target, so the path curves while turning. SimpleMove takes units per second and adds
            // gravity: with the defaults, walking is 3 and running is 3 × 2 = 6. Each else pairs
            // with the nearest if. The first idles once within minDistance, and the second idles
            // when CanMove is false.
            if (CanMove)
            if (distance > minDistance)
            {
                if (!running)
                {
                    controller.SimpleMove(dirforward * speed * 1 * (1));
                    animation.CrossFade("walk");
                }
                else if (running)
                {
                    controller.SimpleMove(dirforward * speed * runMultiplier);
                    animation.CrossFade("run");
                }
            }
            else
                idleAnimation();
            
            else
                idleAnimation();

            // While the crying idle plays, picks the clip for the current language and starts it
            // only when the source is silent, so the clip is not restarted every frame.
            if (IraVoice != null )
            {
                if (animation.IsPlaying("nangis_idle"))
                {
                    if (DreadOut.language == DreadOut.LANG_ENGLISH)
                        IraVoice.audio.clip = IRAceurik_bule;
                    else
                        IraVoice.audio.clip = IRAceurik_indo;
                    if (!IraVoice.audio.isPlaying)
                        IraVoice.audio.Play();
                }
            }
        }
    }

    public virtual void idleAnimation()
    {
        if(IraStatus == 1)
            animation.CrossFade("idle");
        else if (IraStatus == 2)
            animation.CrossFade("nangis_idle");


    }

    /// <summary>
    /// Runs every frame from Update, so changing headlook takes effect on the next frame and limits
    /// X bending to 1 or 0.
    /// </summary>
    public virtual void HeadlookManager()
    {
       if(headlook)
        {
            Ira_headLook.maxBendingAngleX = 1;
        }else if(!headlook)
        {
            Ira_headLook.maxBendingAngleX = 0;
        }
    }
    /// <summary>
    /// Coroutine for dialogue line i. The talking flag blocks overlapping calls and pauses Update's
    /// movement until the line ends. For i from 1 to 6 it plays IRA_Conv animation i, the matching
    /// conv_0i clip and the voice in the current language. It then waits a fixed time, plays
    /// IRA_Conv animation 7 and clears talking.
    /// </summary>
    public virtual IEnumerator Talking(int i) {
        float waitTime = 0;
        if (talking)
            yield break;
        talking = true;

        if (DreadOut.language == DreadOut.LANG_ENGLISH) {
            // For i = 0 it only plays IRA_Conv animation 7 and leaves waitTime at 0, so the check
            // below clears talking straight away.
            if (i==0)
                IRA_Conv.PlayConvAnim(7);
            else if (i == 1) {
                IRA_Conv.PlayConvAnim(1);
                animation.CrossFade("conv_01");
                IraVoice.audio.PlayOneShot(conv1_audio);
                waitTime = 6.4f;
            } else if (i == 2) {
                IRA_Conv.PlayConvAnim(2);
                animation.CrossFade("conv_02");
				IraVoice.audio.PlayOneShot(conv2_audio);
                waitTime = 4.8f;
            } else if (i == 3) {
                IRA_Conv.PlayConvAnim(3);
                animation.CrossFade("conv_03");
                IraVoice.audio.PlayOneShot(conv3_audio);
                waitTime = 3.9f;
            } else if (i == 4) {
                IRA_Conv.PlayConvAnim(4);
                animation.CrossFade("conv_04");
                IraVoice.audio.PlayOneShot(conv4_audio);
                waitTime = 9.2f;
            } else if (i == 5) {
                IRA_Conv.PlayConvAnim(5);
                animation.CrossFade("conv_05");
                IraVoice.audio.PlayOneShot(conv5_audio);
                waitTime = 17.8f;
            } else if (i == 6) {
                IRA_Conv.PlayConvAnim(6);
                animation.CrossFade("conv_06");
                // Stops whatever the voice source is playing before the last line starts.
                IraVoice.audio.Stop();
                IraVoice.audio.PlayOneShot(conv6_audio);
                waitTime = 17.7f;
            } else {
                talking = false;
                yield break;
            }
        } else {
            // Other languages use the _Indo clips with the same animations and wait times.
            if (i == 0)
				IRA_Conv.PlayConvAnim(7);
			else if (i == 1) {
				IRA_Conv.PlayConvAnim(1);
				animation.CrossFade("conv_01");
				IraVoice.audio.PlayOneShot(conv1_audio_Indo);
                waitTime = 6.4f;
			} else if (i == 2) {
				IRA_Conv.PlayConvAnim(2);
				animation.CrossFade("conv_02");
				IraVoice.audio.PlayOneShot(conv2_audio_Indo);
                waitTime = 4.8f;
			} else if (i == 3) {
				IRA_Conv.PlayConvAnim(3);
				animation.CrossFade("conv_03");
				IraVoice.audio.PlayOneShot(conv3_audio_Indo);
                waitTime = 3.9f;
			} else if (i == 4) {
				IRA_Conv.PlayConvAnim(4);
				animation.CrossFade("conv_04");
				IraVoice.audio.PlayOneShot(conv4_audio_Indo);
                waitTime = 9.2f;
			} else if (i == 5) {
				IRA_Conv.PlayConvAnim(5);
				animation.CrossFade("conv_05");
				IraVoice.audio.PlayOneShot(conv5_audio_Indo);
                waitTime = 17.8f;
			} else if (i == 6) {
				IRA_Conv.PlayConvAnim(6);
				animation.CrossFade("conv_06");
				IraVoice.audio.Stop();
				IraVoice.audio.PlayOneShot(conv6_audio_Indo);
                waitTime = 17.7f;
			} else {
				talking = false;
				yield break;
			}
        }

        if (waitTime == 0) {
            talking = false;
            yield break;
        }
        
        // For example, i = 5 keeps talking set for 17.8 seconds.
        yield return new WaitForSeconds(waitTime);

        IRA_Conv.PlayConvAnim(7);
        talking = false;
    }
    
    
    /// <summary>
    /// Registers the idle, walk and run clips under the names that Update and idleAnimation
    /// cross-fade to, and sets the walk and run playback speeds. Indexing "walk" and "run" needs
    /// those clips assigned.
    /// </summary>
    public virtual void Main () {
        animation.AddClip(idle_Anim, "idle");
        animation.AddClip(walk_Anim, "walk");
        animation.AddClip(run_Anim, "run");
        animation["walk"].speed = walkAnimationSpeed;
        animation["run"].speed = runAnimationSpeed;
    }



}
