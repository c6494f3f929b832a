/*
 * Drives a ghost enemy that turns and walks toward target on the horizontal plane, attacks the
 * player through its trigger, and reacts to hits until it dies. ghostStatus picks the walk and
 * idle clips, the attack, the hit reaction and the head-look limit. Coroutines share the flags
 * CanMove, isHit, isAttacking, postAttack, randomTeleport, damaged and dead: each reaction locks
 * movement and a later step releases it. Main registers the clips under the names CrossFade uses.
 * target must be assigned before the first Update, which reads its position.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Kunti_AI : MonoBehaviour
{
    public int health = 100;
    public bool hostile;
    public bool inRange;
    public bool CanMove = true;
    public bool postAttack;
    public Vector3 targetPostition;
    public float walkAnimationSpeed = 1f;
    public float runAnimationSpeed = 1f;
    public float rotateSpeed = 1f;
    public float speed = 1f;
    public float minDistance = 1f;
    public int ghostStatus;
    public bool isHit;
    public AnimationClip idle_Anim;
    public AnimationClip idle4_Anim;
    public AnimationClip walk_Anim;
    public AnimationClip walk2_Anim;
    public AnimationClip walk3_Anim;
    public AnimationClip attack_Anim;
    public Vector3 newPosition;
    private Linda_Script Linda;
    private Level_Status Level;
    public GameObject LindaGameObject;
    public GameObject LevelObject;
    public bool running;
    public float runMultiplier = 2f;
    public float horizontalSpeed;
    public Vector3 horizontalVelocity;
    public Transform target;
    public GameObject GhostFace;
    public GameObject GhostMesh;
    public bool isAttacking;
    public LayerMask mask;
    public bool randomTeleport;
    public Vector3 destination;
    public HeadLookController Kunti_headLook;
    public GameObject KuntiObject;
    public float distance;
    public bool damaged;
    public float dissolveAmmount;
    public Material ghostMat;
    public Material deathMat;
    public GameObject Body;
    public bool dead;
    public GameObject VoiceSource;
    public AudioClip Scream;
    public AudioClip laugh;
    public AudioClip walk;
    public AudioClip walk2;
    public AudioClip Hurt;

    public void Start()
    {
        LindaGameObject = GameObject.FindWithTag("Player");
        LevelObject = GameObject.Find("@Level_Status");
        Linda = LindaGameObject.GetComponent<Linda_Script>();
        Level = LevelObject.GetComponent<Level_Status>();
        // Turns off collisions between this object's layer and layers 18 and 10 for every object
        // on those layers, not only this one.
        Physics.IgnoreLayerCollision(gameObject.layer, 18, true);
        Physics.IgnoreLayerCollision(gameObject.layer, 10, true);
        Kunti_headLook = KuntiObject.GetComponent<HeadLookController>();
        Body.renderer.material = ghostMat;
    }

    public void Update()
    {
        CharacterController controller = GetComponent<CharacterController>();
        HeadlookManager();
        if (dead)
            deathMaterial();

        // Replacing y with this object's height keeps both the rotation and the distance
        // horizontal.
        Vector3 flatTarget = new Vector3(target.position.x, transform.position.y, target.position.z);
        Quaternion targetRotation = Quaternion.LookRotation(flatTarget - transform.position);
        Vector3 forward = transform.TransformDirection(Vector3.forward);
        distance = Vector3.Distance(flatTarget, transform.position);
        Vector3 toTarget = flatTarget - transform.position;

        if (!dead && CanMove)
        {
            // Rotation stops within 5 degrees of facing the target. With the default runMultiplier
            // of 2, running turns at the same rate as walking.
            if (Vector3.Angle(forward, toTarget) > 5)
            {
                if (!running)
                    transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * rotateSpeed);
                else if (running)
                    transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * rotateSpeed * runMultiplier * 0.5f);
            }
            if (distance > minDistance)
            {
                inRange = false;
                if (!running)
                {
                    // Moves along the current facing, not straight at the target, so the ghost
                    // curves in while turning. SimpleMove takes a speed per second and applies
                    // gravity.
                    controller.SimpleMove(forward * speed * 1f);
                    if (ghostStatus == 0)
                        animation.CrossFade("walk_2");
                    if (ghostStatus == 1 || ghostStatus == 6)
                    {
                        animation.CrossFade("walk_3");
                        VoiceSource.audio.clip = walk;
                        if (!VoiceSource.audio.isPlaying)
                            VoiceSource.audio.Play();
                    }
                    if (ghostStatus == 7)
                    {
                        animation.CrossFade("walk_1");
                        VoiceSource.audio.clip = walk2;
                        if (!VoiceSource.audio.isPlaying)
                            VoiceSource.audio.Play();
                    }
                }
                else if (running)
                {
                    controller.SimpleMove(forward * speed * runMultiplier);
                    animation.CrossFade("walk");
                }
            }
        }
        // At a distance exactly equal to minDistance neither branch runs, so inRange keeps its
        // previous value.
        if (distance < minDistance)
        {
            inRange = true;
            if (!hostile)
                idleAnimation();
        }
        if (!CanMove && !isHit)
            idleAnimation();
        // Holds the position at destination every frame until a PostAttack coroutine clears
        // randomTeleport.
        if (randomTeleport)
        {
            transform.position = destination;
        }
    }

    public void idleAnimation()
    {
        // Statuses with no case here, such as 2, leave the current animation playing.
        if (ghostStatus == 0)
            animation.CrossFade("idle");
        if (ghostStatus == 1 || ghostStatus == 6)
        {
            animation.CrossFade("idle_4");
            if (Level.subLevel >= 9)
            {
                VoiceSource.audio.clip = laugh;
                if (!VoiceSource.audio.isPlaying)
                    VoiceSource.audio.Play();
            }
        }
        if (ghostStatus == 3)
            animation.CrossFade("duduk");
        if (ghostStatus == 4)
            animation.CrossFade("jilat");
        if (ghostStatus == 5)
            animation.CrossFade("jilat-scream");
        if (ghostStatus == 7)
            animation.CrossFade("idle_3");
    }

    public void HeadlookManager()
    {
        if (ghostStatus == 4 || ghostStatus == 5)
            Kunti_headLook.maxBendingAngleX = 0;
        else
            Kunti_headLook.maxBendingAngleX = 1;
    }

    public void OnTriggerStay(Collider other)
    {
        // Runs every physics step while a collider overlaps. Each call starts a coroutine, but
        // Attack and Attack2 do nothing while isAttacking is set. Statuses other than 0, 1, 6 and
        // 7 never attack.
        if (CanMove && !Linda.death && inRange && Linda.Pose != 3)
        {
            if (ghostStatus == 0)
                StartCoroutine_Auto(Attack());
            else if (ghostStatus == 1)
                StartCoroutine_Auto(Attack2());
            else if (ghostStatus == 6)
                StartCoroutine_Auto(Attack());
            if (ghostStatus == 7)
                StartCoroutine_Auto(Attack());
        }
    }

    public void Hit()
    {
        // Example: at health 60 the first branch runs, and damage may drop health to 40. The next
        // Hit then takes the second branch, and once health is 0 or less only death starts.
        if (health > 40)
        {
            damage();
            if (ghostStatus == 0)
                StartCoroutine_Auto(Hit_1());
            if (ghostStatus == 1)
                StartCoroutine_Auto(Hit_2());
            if (ghostStatus == 3)
                StartCoroutine_Auto(Hit_3());
            if (ghostStatus == 6)
                StartCoroutine_Auto(Hit_4());
        }
        else if (health <= 40 && health > 0)
        {
            damage();
            StartCoroutine_Auto(Hit_5());
        }
        else if (health <= 0)
        {
            StartCoroutine_Auto(death());
        }
        // isHit is set only after the branch above, so damage in this call acts on the isHit left
        // by an earlier hit. The hurt sound plays only above subLevel 7.
        isHit = true;
        if (isHit && Level.subLevel > 7)
        {
            VoiceSource.audio.clip = Hurt;
            if (!VoiceSource.audio.isPlaying)
                VoiceSource.audio.Play();
        }
    }

    public IEnumerator death()
    {
        dead = true;
        CanMove = false;
        animation.CrossFade("death");
        // Waits out the death clip before marking side event 7 and saving.
        yield return new WaitForSeconds(animation["death"].length);
        // Remove then Insert replaces the character at index 7, so SideEventStatus needs at least
        // 8 characters or Remove throws.
        Level.SideEventStatus = Level.SideEventStatus.Remove(7, 1);
        Level.SideEventStatus = Level.SideEventStatus.Insert(7, "-");
        DreadOutMenu.SaveGame(Level);
        print("saved");
    }

    public void deathMaterial()
    {
        Material[] materials = Body.renderer.materials;
        Body.renderer.materials = materials;
        // dissolveAmmount grows by 0.2 per second from when dead is set. After 2 seconds the slice
        // is 0.05 + 0.4 = 0.45. The renderer needs at least two materials for index 1.
        dissolveAmmount += Time.deltaTime * 0.2f;
        Body.renderer.material = deathMat;
        Body.renderer.material.SetFloat("_SliceAmount", 0.05f + dissolveAmmount);
        Body.renderer.materials[1].SetFloat("_SliceAmount", 0.05f + dissolveAmmount);
    }

    public IEnumerator Hit_1()
    {
        if (!dead)
        {
            CanMove = false;
            animation.CrossFade("hit_1");
            // A fixed 1.6-second wait rather than the clip length. The object is then deactivated
            // and subLevel forced to 7.
            yield return new WaitForSeconds(1.6f);
            isHit = false;
            gameObject.SetActive(false);
            Level.subLevel = 7;
        }
    }

    public IEnumerator Hit_2()
    {
        if (!dead)
        {
            CanMove = false;
            animation.CrossFade("hit_3");
            yield return new WaitForSeconds(animation["hit_3"].length);
            CanMove = true;
            isHit = false;
        }
    }

    public IEnumerator Hit_3()
    {
        // Unlike the other reactions, this one plays no clip and leaves CanMove false.
        CanMove = false;
        yield return new WaitForSeconds(1.5f);
        isHit = false;
        // Marks side event 0 by replacing the first character with "-", then saves.
        Level.SideEventStatus = Level.SideEventStatus.Remove(0, 1);
        Level.SideEventStatus = Level.SideEventStatus.Insert(0, "-");
        DreadOutMenu.SaveGame(Level);
        print("saved");
    }

    public IEnumerator Hit_4()
    {
        if (!dead)
        {
            CanMove = false;
            animation.CrossFade("hit_3");
            yield return new WaitForSeconds(animation["hit_3"].length);
            // Jumps to a random nearby point, hides the mesh, and starts PostAttack3. Its
            // 0.1-second wait lets Update apply the jump before randomTeleport is cleared.
            // Clearing damaged lets the next hit subtract health again.
            RandomTeleport();
            damaged = false;
            inVisible();
            StartCoroutine_Auto(PostAttack3());
            CanMove = true;
            isHit = false;
        }
    }

    public IEnumerator Hit_5()
    {
        if (!dead)
        {
            CanMove = false;
            animation.CrossFade("hit_2");
            yield return new WaitForSeconds(animation["hit_2"].length);
            RandomTeleport();
            // Status 7 switches the ghost to walk_1 and idle_3, and to Attack for later contact.
            ghostStatus = 7;
            damaged = false;
            inVisible();
            StartCoroutine_Auto(PostAttack3());
            CanMove = true;
            isHit = false;
        }
    }

    public void damage()
    {
        // Subtracts 20 at most once until Hit_4 or Hit_5 clears damaged, and only while isHit is
        // already true.
        if (!damaged && isHit)
        {
            damaged = true;
            health -= 20;
        }
    }

    public IEnumerator PostAttack()
    {
        postAttack = true;
        yield return new WaitForSeconds(5f);
        isAttacking = false;
        postAttack = false;
        randomTeleport = false;
    }

    public IEnumerator PostAttack2()
    {
        // Plays idle_4 during the wait and does not touch randomTeleport.
        animation.CrossFade("idle_4");
        postAttack = true;
        yield return new WaitForSeconds(5f);
        isAttacking = false;
        postAttack = false;
    }

    public IEnumerator PostAttack3()
    {
        // A 0.1-second version of PostAttack, used after hit reactions.
        postAttack = true;
        yield return new WaitForSeconds(0.1f);
        isAttacking = false;
        postAttack = false;
        randomTeleport = false;
    }

    /// <summary>
    /// isAttacking is set as the attack starts, so a repeat call does nothing until the PostAttack
    /// started first clears isAttacking and randomTeleport 5 seconds after the attack began.
    /// </summary>
    public IEnumerator Attack()
    {
        if (!isAttacking)
        {
            isAttacking = true;
            animation.CrossFade("attack");
            VoiceSource.audio.clip = Scream;
            if (!VoiceSource.audio.isPlaying)
                VoiceSource.audio.Play();
            Linda.currentEnemy = GhostFace.transform;
            if (ghostStatus == 6)
                Linda.HealthDamage(30f);
            else
                Linda.HealthDamage(60f);
            Visible();
            Linda.Attacked();
            StartCoroutine_Auto(PostAttack());
            // The mesh stays on layer 0 for one second, then the ghost jumps and moves to layer 9.
            // The second PostAttack, started here, clears the same flags again 6 seconds after the
            // attack began.
            yield return new WaitForSeconds(1f);
            RandomTeleport();
            inVisible();
            StartCoroutine_Auto(PostAttack());
            isAttacking = true;
        }
    }

    public IEnumerator Attack2()
    {
        if (!isAttacking)
        {
            isAttacking = true;
            animation.CrossFade("attack");
            VoiceSource.audio.clip = Scream;
            if (!VoiceSource.audio.isPlaying)
                VoiceSource.audio.Play();
            Linda.currentEnemy = GhostFace.transform;
            Linda.HealthDamage(150f);
            Visible();
            Linda.Attacked();
            StartCoroutine_Auto(PostAttack());
            // Attack2 hits for 150 and does not jump or hide. After 2 seconds, PostAttack2 replays
            // idle_4 and clears isAttacking again at 7 seconds.
            yield return new WaitForSeconds(2f);
            StartCoroutine_Auto(PostAttack2());
            isAttacking = true;
        }
    }

    public void RandomTeleport()
    {
        if (!dead)
        {
            // insideUnitSphere times 5 with y zeroed gives a horizontal offset of at most 5 units.
            Vector3 offset = UnityEngine.Random.insideUnitSphere * 5f;
            offset.y = 0;
            destination = transform.position + offset;
            randomTeleport = true;
        }
    }

    public void Visible()
    {
        // Layer 0 is Unity's Default layer. Only the GhostMesh object itself changes, not its
        // children.
        GhostMesh.layer = 0;
    }

    public void inVisible()
    {
        GhostMesh.layer = 9;
    }

    public void Main()
    {
        animation.AddClip(idle_Anim, "idle");
        animation.AddClip(idle4_Anim, "idle_4");
        animation.AddClip(walk_Anim, "walk");
        animation.AddClip(walk2_Anim, "walk_2");
        animation.AddClip(walk3_Anim, "walk_3");
        animation.AddClip(attack_Anim, "attack");
        // Only walk gets a speed here; the other clips play at their own speed.
        animation["walk"].speed = walkAnimationSpeed;
    }
}
