/*
 * Drives a blade enemy that turns toward target, walks until closer than minDistance, then idles
 * or attacks depending on hostile. Update handles steering, range checks and blade contact damage,
 * while coroutines sequence each attack: Attack or Attack2 locks movement, BladeHazard opens a
 * damage window and PostAttack returns to idle. CanMove, attacking, isHit and death are the flags
 * these routines share, and PocongType 1 or 2 selects the animation set.
 */
using UnityEngine;
using System.Collections;

public class Pocong_Golok_AI : MonoBehaviour
{
	public Transform target;
	public float distance;
	public int health = 100;
	public bool hostile;
	public bool inRange;
	
	//Main target to move
	public bool CanMove = true;
	public float rotateSpeed = 1.0f;
	public float speed = 1.0f;
	public float minDistance = 1.0f;
	
	//attack distance
	public bool attacking;
	public Transform hand;

	private Linda_Script Linda;
	public GameObject LindaGameObject;
	public float Attackdistance;
	public Transform GhostFace;
	
	//HIT FX
	public bool isHit;
	public int PocongType = 1;
	public GameObject HitParticle;
	public GameObject HitParticle2;
	
	public GameObject Body;
	public GameObject Weapon;
	
	//hilang efek hantu	
	public Material ghostMat;
	public Material deathMat;
	public float dissolveAmmount;
	
	public GameObject tembok;
	
	//DEATH
	public bool death;
	
	public GameObject levelStatus;
	public Level_Status Level;
	public Transform Respawn_1;
	
	public bool defeated;
	public bool bladeHazard;
	public GameObject bladeTrail;
	
	//audio
	public AudioClip walkSound,idleSound,attackSound,hitSound,deathSound;
	public AudioClip LindaHitSound;
	public AudioSource audioSource;
	private bool lindaHitSoundPlayed;
	
	void Start ()
	{
		Physics.IgnoreLayerCollision(gameObject.layer, 0);
		Physics.IgnoreLayerCollision(gameObject.layer, 18);
		
		LindaGameObject = GameObject.FindWithTag("Player");//find target gameobject
		Linda = LindaGameObject.GetComponent(typeof(Linda_Script)) as Linda_Script;
		
		HitParticle.GetComponent<ParticleSystem>().Stop();
		HitParticle.GetComponent<Light>().enabled = false;
		HitParticle2.GetComponent<ParticleSystem>().Stop();
		HitParticle2.GetComponent<Light>().enabled = false;
	
		Body.renderer.material = ghostMat;
	
		levelStatus = GameObject.Find ("@Level_Status");
		Level = levelStatus.GetComponent(typeof(Level_Status)) as Level_Status;
		
		bladeTrail.SetActive(false);
		
		// Once subLevel is past 13, the enemy starts at Respawn_1 instead of its placed position.
		if(Level.subLevel > 13) transform.position = Respawn_1.position;
	}
	
	void Update () 
	{	
		// PostAttack always returns to idle, so clearing this flag lets the hit sound play once
		// per attack.
		if (animation.IsPlaying("idle") || animation.IsPlaying("idle2")) lindaHitSoundPlayed = false;
		
		if (!death)
		{
			if (!audioSource.audio.isPlaying) audioSource.audio.Play();
			if (!animation.IsPlaying("hit"))
			{
				if (animation.IsPlaying("walk2") || animation.IsPlaying("walk"))audioSource.audio.clip = walkSound;
				if (animation.IsPlaying("idle2") || animation.IsPlaying("idle"))audioSource.audio.clip = idleSound;
				if (animation.IsPlaying("attack2") || animation.IsPlaying("attack"))audioSource.audio.clip = attackSound;
			}
		}
		
		CharacterController controller = (CharacterController) GetComponent(typeof(CharacterController)); 
		// Holding the target at the enemy's own height keeps the rotation and distance horizontal,
		// so it only turns about the vertical axis.
		Vector3 targetPos = new Vector3(target.position.x, transform.position.y, target.position.z); // fix target position

		Quaternion rotation = Quaternion.LookRotation(targetPos - transform.position);
		Vector3 forward = transform.TransformDirection(Vector3.forward);	
		distance = Vector3.Distance(targetPos, transform.position);
		Vector3 targetDir = targetPos - transform.position;
		
		Attackdistance = Vector3.Distance(target.position, hand.position);

		if(CanMove == true)//cek kalo karakter sedang hit atau menyerang
		{
			// Turning stops within 5 degrees of the target direction; otherwise Slerp covers
			// deltaTime*rotateSpeed of the remaining turn each frame.
			if (!(Vector3.Angle(forward, targetDir) <= 5)) 
				transform.rotation = Quaternion.Slerp(transform.rotation, rotation,  Time.deltaTime * rotateSpeed);

			// At exactly minDistance neither this walk branch nor the attack branch below, which
			// needs distance < minDistance, runs.
			if (!(distance <= minDistance))
			{
				inRange = false;
				controller.SimpleMove(forward * speed * 1);
				if(PocongType == 1)animation.CrossFade("walk");
				else if(PocongType == 2)animation.CrossFade("walk2");
			}
		}
		
		if (!animation.IsPlaying("attack2") && !animation.IsPlaying("attack"))
		{
			// An attack coroutine is started every frame while in range; the attacking guard makes
			// the extra starts end at once.
			if(distance < minDistance)
			{
				inRange = true;
				if(!hostile) idleAnimation();
				else if (hostile == true)
				{
					if(PocongType == 1)StartCoroutine(Attack());
					else if(PocongType == 2)StartCoroutine(Attack2());
				}
			}
		}
		
		// Called on every frame the hand stays within 1.5 units while the blade is live;
		// HealthDamage takes the damage once per hit sequence, and the sound is limited to once.
		if (Attackdistance <= 1.5f && bladeHazard == true)
		{
			Linda.HealthDamage(50);
			Linda.NormalAttacked();
			
			if(lindaHitSoundPlayed == false)
			{
				bladeTrail.audio.PlayOneShot(LindaHitSound);
				print("XXXXXXXXXXXXX");
				lindaHitSoundPlayed = true;
			}
		}
		
		if(isHit == true)
		{
			HitParticle.GetComponent<Light>().enabled = true;
			HitParticle2.GetComponent<Light>().enabled = true;
		}
		else if (isHit == false)
		{
			HitParticle.GetComponent<Light>().enabled = false;
			HitParticle2.GetComponent<Light>().enabled = false;
		}

		// While health is 0 or below, a new Death coroutine starts every frame until the object is
		// deactivated.
		if(health <= 0) StartCoroutine(Death());
	}
	
	public virtual void idleAnimation()
	{
		if(PocongType == 1)animation.CrossFade("idle", 2);
		else if(PocongType == 2)animation.CrossFade("idle2");
	}
	
	/// <summary>
	/// Keeps movement locked for the clip's length, then PostAttack holds it one more second.
	/// </summary>
	public virtual IEnumerator Attack()
	{
		if(attacking == false && death == false)
		{
			CanMove = false;
			attacking = true;
			animation.CrossFade("attack");
			StartCoroutine(BladeHazard());
			yield return new WaitForSeconds(animation["attack"].length);
			StartCoroutine(PostAttack());
		}
	}
	
	public virtual IEnumerator Attack2()
	{
		if(attacking == false && death == false)
		{
			CanMove = false;
			attacking = true;
			animation.CrossFade("attack2");
			StartCoroutine(BladeHazard());
			yield return new WaitForSeconds(animation["attack2"].length);
			StartCoroutine(PostAttack());
		}
	}
	
	public virtual IEnumerator BladeHazard()
	{
		// The damage window opens after 32% of the attack2 clip and closes 45% of that length
		// later; a 2 s clip gives 0.64 s to 1.54 s.
		yield return new WaitForSeconds(animation["attack2"].length * 0.32f);
		bladeHazard = true;
		bladeTrail.SetActive(true);
		bladeTrail.audio.Play();
		
		StartCoroutine(BladeOff());
	}
	
	public virtual IEnumerator BladeOff()
	{
		yield return new WaitForSeconds(animation["attack2"].length * 0.45f);
		bladeHazard = false;
		
	}
	
	public virtual IEnumerator PostAttack()
	{
		idleAnimation();
		yield return new WaitForSeconds(1);
		bladeTrail.SetActive(false);
		CanMove = true;
		attacking = false;
	}
	
	/// <summary>
	/// Ignored while dying or while an earlier hit is still in progress, so overlapping hits call
	/// damage() only once. Movement unlocks after the hit clip minus 1.5 s or 0.5 s; a 3 s "hit"
	/// clip unlocks after 1.5 s.
	/// </summary>
	public virtual IEnumerator Hit()
	{
		if(death == false)
		{
			if(PocongType == 1)
			{
				if(isHit == false)
				{
					CanMove = false;
					damage();
					HitParticle.GetComponent<ParticleSystem>().Play();
					HitParticle2.GetComponent<ParticleSystem>().Play();
					isHit = true;
					animation.CrossFade("hit");
					yield return new WaitForSeconds(animation["hit"].length - 1.5f);
					HitParticle.GetComponent<ParticleSystem>().Stop();
					HitParticle2.GetComponent<ParticleSystem>().Stop();
					CanMove = true;
					isHit = false;
				}
			}
			else if(PocongType == 2)
			{
				if(isHit == false)
				{
					CanMove = false;
					damage();
					HitParticle.GetComponent<ParticleSystem>().Play();
					HitParticle2.GetComponent<ParticleSystem>().Play();
					isHit = true;
					animation.CrossFade("hit2");
					yield return new WaitForSeconds(animation["hit2"].length - 0.5f);
					HitParticle.GetComponent<ParticleSystem>().Stop();
					HitParticle2.GetComponent<ParticleSystem>().Stop();
					CanMove = true;
					isHit = false;
				}
			}
		}
	}

	public virtual void damage()
	{
		// From the starting 100, ten hits reach 0 and start Death.
		health = health - 10;
		if(death == false) audioSource.audio.PlayOneShot(hitSound);
	}

	public virtual IEnumerator Death()
	{
		if(death == false) audioSource.audio.PlayOneShot(deathSound);
		audioSource.audio.loop = false;
		gameObject.tag  = "Untagged";
		death = true;
		// Because Death restarts every frame, each start adds deltaTime*0.1, so the dissolve grows
		// about 0.1 per second.
		dissolveAmmount += Time.deltaTime * .1f;;
		CanMove = false;
		animation.CrossFade("death");
		
		Body.renderer.material = deathMat;
		Body.renderer.material.SetFloat("_SliceAmount", 0.05f + dissolveAmmount);
		Weapon.renderer.material.SetFloat("_SliceAmount", dissolveAmmount);
		
		// The first run to finish this 10 s wait deactivates the object, which ends Update and its
		// running coroutines.
		yield return new WaitForSeconds(10);
		defeated = true;
		print("saved");
		gameObject.SetActive(false);
	}
	
}
