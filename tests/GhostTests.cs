/*
 * Drives the two ghost scripts, Kunti_AI and Pocong_Golok_AI, through the host's frames and clock.
 * Each test builds an in-game status with LevelStatus and the player with Player, then a ghost.
 * The ghost's fields are filled while its object is inactive, so they are in place when the script
 * wakes. The test then steps frames or seconds and sends OnTriggerStay and Hit messages as physics
 * and the camera would. Its assertions cover walking, attack range, health, death and saving, and
 * NoErrors at the end fails the test if a script threw inside an engine call.
 */
using System.IO;
using StandIn;
using UnityEngine;
using Xunit;

public class GhostTests : GameTest
{
	/// <summary>
	/// Loop wrap mode keeps a clip assigned to a walk or idle field playing instead of ending after
	/// its length in seconds.
	/// </summary>
	static AnimationClip Clip(float length) { return new AnimationClip { length = length, wrapMode = WrapMode.Loop }; }

	/// <summary>A Kunti with its head, mesh, body and voice, placed at this point facing -z.</summary>
	static Kunti_AI Kunti(Vector3 at, Transform target)
	{
		// The object stays inactive until every field is set, and SetActive(true) at the end wakes
		// the script with them. The 180 degree turn about y swings forward from +z to -z, so a
		// Kunti placed at positive z faces the player at the origin.
		GameObject go = new GameObject("Kunti", typeof(CharacterController), typeof(Animation));
		go.SetActive(false);
		go.transform.position = at;
		go.transform.rotation = Quaternion.Euler(0, 180, 0);
		foreach (string clip in new[] { "hit_2", "hit_3", "death" }) Host.AddClip(go.animation, clip, 1);
		Kunti_AI kunti = go.AddComponent<Kunti_AI>();
		kunti.target = target;
		kunti.speed = 3;
		kunti.minDistance = 1.5f;
		// The head is tagged GhostHead and doubles as GhostFace; the attack test expects the
		// player's currentEnemy to become this transform.
		kunti.KuntiObject = new GameObject("Kunti head", typeof(HeadLookController));
		kunti.KuntiObject.transform.parent = go.transform;
		kunti.KuntiObject.tag = "GhostHead";
		kunti.GhostFace = kunti.KuntiObject;
		kunti.GhostMesh = new GameObject("Kunti mesh");
		kunti.Body = new GameObject("Kunti body", typeof(Renderer));
		kunti.Body.renderer.materials = new[] { new Material(), new Material() };
		kunti.ghostMat = new Material();
		kunti.deathMat = new Material();
		kunti.VoiceSource = new GameObject("Kunti voice", typeof(AudioSource));
		// One one-second clip fills every sound field and one looping clip every animation field,
		// so none of them is null.
		kunti.walk = kunti.walk2 = kunti.laugh = kunti.Scream = kunti.Hurt = new AudioClip { length = 1 };
		kunti.idle_Anim = kunti.idle4_Anim = kunti.walk_Anim = kunti.walk2_Anim = kunti.walk3_Anim = kunti.attack_Anim = Clip(1);
		// walk_3 is also registered by name on the Animation, because the first test checks
		// IsPlaying("walk_3").
		Host.AddClip(go.animation, "walk_3", 1, WrapMode.Loop);
		go.SetActive(true);
		return kunti;
	}

	/// <summary>
	/// Stage 10. The Kunti starts at (4,0,10), sqrt(16+100) ≈ 10.77 from the player at the origin,
	/// so a distance under 10.7 after ten frames shows it moved toward her.
	/// </summary>
	[Fact]
	public void KuntiWalksAtThePlayerAndAttacksOnlyInRange()
	{
		LevelStatus(10);
		Linda_Script linda = Player();
		Kunti_AI kunti = Kunti(new Vector3(4, 0, 10), linda.transform);
		kunti.ghostStatus = 6;
		Collider player = linda.GetComponent<CharacterController>();
		Host.Frames(10);
		Assert.True(kunti.distance < 10.7f && kunti.animation.IsPlaying("walk_3") && kunti.VoiceSource.audio.isPlaying);
		// A stay while still out of range leaves health at 100; damage waits for inRange.
		kunti.SendMessage("OnTriggerStay", player);
		Assert.Equal(100, linda.Health);

		// Up to 300 frames to close in. The next stay takes 30 health, marks her attacked and
		// points currentEnemy at the head.
		Assert.True(Host.RunUntil(() => kunti.inRange, 300));
		kunti.SendMessage("OnTriggerStay", player);
		Assert.Equal(70, linda.Health);
		Assert.True(linda.attacked);
		Assert.Same(kunti.GhostFace.transform, linda.currentEnemy);
		Assert.Equal(0, kunti.GhostMesh.layer);
		// Staying in the trigger through the attack starts no other: one teleport away.
		for (int frame = 0; frame < 29; frame++)
		{
			Host.Frame();
			kunti.SendMessage("OnTriggerStay", player);
		}
		// The mesh moves from layer 0 to layer 9 once the attack time has passed.
		Host.Seconds(0.1f);
		Assert.True(kunti.isAttacking);
		Assert.Equal(9, kunti.GhostMesh.layer);
		// The teleport destination read here must be unchanged half a second later, which shows
		// that the 29 repeated stays started no second attack.
		Vector3 away = kunti.destination;
		Host.Seconds(0.5f);
		Assert.Equal(away, kunti.destination);
		NoErrors();
	}

	[Fact]
	public void PhotographedKuntiDiesAndTheGameIsSaved()
	{
		// Stage 11, side-event index 7 set to K, save slot Slot1. CanMove false keeps the Kunti at
		// (0,0,20), so only photo hits act on it.
		Level_Status level = LevelStatus(11);
		level.SideEventStatus = "0000000K";
		DreadOut.gameSlot = "Slot1";
		Linda_Script linda = Player();
		Kunti_AI kunti = Kunti(new Vector3(0, 0, 20), linda.transform);
		kunti.ghostStatus = 6;
		kunti.CanMove = false;
		Host.Frame();
		int photos = 0;
		// Each round sends Hit for five frames, then waits 1.5 seconds. The loop stops on death or
		// after ten rounds, and the assertion below needs exactly five, so four rounds must leave
		// it alive.
		while (!kunti.dead && photos < 10)
		{
			photos++;
			for (int frame = 0; frame < 5; frame++)
			{
				// Sent upwards from the child head, the message reaches Kunti_AI on the parent;
				// DontRequireReceiver raises no error on objects without a handler.
				kunti.KuntiObject.SendMessageUpwards("Hit", SendMessageOptions.DontRequireReceiver);
				Host.Frame();
			}
			Host.Seconds(1.5f);
		}
		Assert.Equal(5, photos);
		// Death sets ghostStatus 7 and writes Slot1.savegame. Loading it back gives stage 11, and
		// index 7 turns from K to - both in the live status and in the saved data.
		Assert.Equal(7, kunti.ghostStatus);
		string save = Path.Combine(DreadOut.SaveGameFolder, "Slot1.savegame");
		Assert.True(File.Exists(save));
		SaveLoad.Load(save);
		Assert.Equal(11, SaveLoad.data.subLevel);
		Assert.Equal("0000000-", level.SideEventStatus);
		Assert.Equal("0000000-", SaveLoad.data.SideEventStatus);

		// The sitting Kunti, hit, marks side event 0 in the save.
		Kunti_AI sitting = Kunti(new Vector3(0, 0, 20), linda.transform);
		// A second Kunti at ghostStatus 3: one Hit and 1.6 seconds must rewrite the save with
		// index 0 also set to -, giving -000000-.
		sitting.ghostStatus = 3;
		Host.Frame();
		sitting.SendMessage("Hit");
		Host.Seconds(1.6f);
		SaveLoad.Load(save);
		Assert.Equal("-000000-", SaveLoad.data.SideEventStatus);
		NoErrors();
	}

	/// <summary>A pocong with its hand, blade trail, hit lights, body and weapon, facing -z.</summary>
	static Pocong_Golok_AI Pocong(Vector3 at, Transform target)
	{
		// The same inactive-until-filled pattern as Kunti, with every clip two seconds long.
		GameObject go = new GameObject("Pocong", typeof(CharacterController), typeof(Animation));
		go.SetActive(false);
		go.transform.position = at;
		go.transform.rotation = Quaternion.Euler(0, 180, 0);
		foreach (string clip in new[] { "walk", "idle", "attack", "attack2", "hit", "death" }) Host.AddClip(go.animation, clip, 2);
		Pocong_Golok_AI pocong = go.AddComponent<Pocong_Golok_AI>();
		pocong.target = target;
		pocong.speed = 3;
		pocong.minDistance = 1.5f;
		pocong.hostile = true;
		// Respawn_1 sits where the pocong starts.
		pocong.Respawn_1 = new GameObject("Pocong respawn").transform;
		pocong.Respawn_1.position = at;
		pocong.hand = new GameObject("Pocong hand").transform;
		pocong.hand.parent = go.transform;
		// One unit ahead in local space points toward -z in the world after the 180 degree turn,
		// which is toward the player.
		pocong.hand.localPosition = new Vector3(0, 0, 1);
		pocong.HitParticle = new GameObject("Hit fx", typeof(ParticleSystem), typeof(Light));
		pocong.HitParticle2 = new GameObject("Hit fx 2", typeof(ParticleSystem), typeof(Light));
		pocong.Body = new GameObject("Pocong body", typeof(Renderer));
		pocong.Weapon = new GameObject("Golok", typeof(Renderer));
		pocong.ghostMat = new Material();
		pocong.deathMat = new Material();
		pocong.bladeTrail = new GameObject("Blade trail", typeof(AudioSource));
		pocong.audioSource = go.AddComponent<AudioSource>();
		pocong.walkSound = pocong.idleSound = pocong.attackSound = pocong.hitSound = pocong.deathSound = pocong.LindaHitSound = new AudioClip { length = 1 };
		go.SetActive(true);
		return pocong;
	}

	[Fact]
	public void PocongWalksAtThePlayerAndItsBladeHurts()
	{
		// Ten units out at the start, so a distance under 9.5 after ten frames means it walked at
		// least half a unit.
		LevelStatus(14);
		Linda_Script linda = Player();
		Pocong_Golok_AI pocong = Pocong(new Vector3(0, 0, 10), linda.transform);
		Host.Frames(10);
		Assert.True(pocong.distance < 9.5f && pocong.animation.IsPlaying("walk"));
		// Health is still 100 when attacking starts. Damage is expected only once bladeHazard
		// turns true, and the frame after that it is 50.
		Assert.True(Host.RunUntil(() => pocong.attacking, 300));
		Assert.Equal(100, linda.Health);
		Assert.True(Host.RunUntil(() => pocong.bladeHazard, 60));
		Host.Frame();
		Assert.Equal(50, linda.Health);
		Assert.True(linda.attacked);
		NoErrors();
	}

	[Fact]
	public void PhotographedPocongDiesAndGoesAway()
	{
		// Thirty units out, well away from the player. The head is a plain child so Hit sent
		// upwards from it reaches the script on the parent.
		LevelStatus(14);
		Linda_Script linda = Player();
		Pocong_Golok_AI pocong = Pocong(new Vector3(0, 0, 30), linda.transform);
		GameObject head = new GameObject("Pocong head");
		head.transform.parent = pocong.transform;
		Host.Frame();
		int frames = 0;
		// One hit per frame until health reaches 0, capped at 600 frames.
		for (; pocong.health > 0 && frames < 600; frames++)
		{
			head.SendMessageUpwards("Hit", SendMessageOptions.DontRequireReceiver);
			Host.Frame();
		}
		Assert.Equal(0, pocong.health);
		// The kill must take between 9*15 = 135 and 10*16 = 160 frames.
		Assert.InRange(frames, 9 * 15, 10 * 16);
		// After death the object is still active at 9.9 seconds and gone by 10.1, with defeated
		// set and the tag changed to Untagged.
		Host.Seconds(9.9f);
		Assert.True(pocong.gameObject.activeSelf);
		Host.Seconds(0.2f);
		Assert.True(pocong.defeated);
		Assert.False(pocong.gameObject.activeSelf);
		Assert.Equal("Untagged", pocong.tag);
		NoErrors();
	}
}
