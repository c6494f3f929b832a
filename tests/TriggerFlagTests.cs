/*
 * Checks story triggers that react to who touches them and to Level_Status.subLevel: the night
 * light fade of Event_trigger_001, and the door, ghost and look triggers 007, 008, 009 and 013
 * that gate the Kunti ghost and the door scene. Each test builds the scene objects by hand and
 * wires them into the trigger before its first frame. It then sends OnTriggerEnter, Stay or Exit
 * messages with Player or AimTarget colliders and reads back the flags, positions and active
 * states.
 */
using StandIn;
using UnityEngine;
using Xunit;

public class TriggerFlagTests : GameTest
{
	[Fact]
	public void NightLightDarkensWhileThePlayerStaysUpToStageFiveAndIsOffLater()
	{
		Level_Status level = LevelStatus(3);
		Player();
		RenderSettings.skybox = new Material();
		Light light = new GameObject("night light", typeof(Light)).GetComponent<Light>();
		Event_trigger_001 t = Trigger<Event_trigger_001>(e =>
		{
			e.night_light = light; e.light_start = 2; e.amb_start = Color.white; e.amb_end = Color.black;
		});
		Host.Frame();
		// An AimTarget touch changes nothing: after a second the light holds its start intensity
		// of 2 and the ambient stays white.
		t.SendMessage("OnTriggerStay", Toucher("AimTarget"));
		Host.Seconds(1);
		Assert.Equal(2, light.intensity);
		Assert.Equal(Color.white, RenderSettings.ambientLight);
		t.SendMessage("OnTriggerStay", Toucher("Player"));
		// From the player's touch, the light falls from 2 to about 1 after 2.5 seconds. By 5.1
		// seconds it is at 0, the ambient is black and the light object is off.
		Host.Seconds(2.5f);
		Assert.InRange(light.intensity, 0.9f, 1.1f);
		Assert.True(light.gameObject.activeSelf);
		Host.Seconds(2.6f);
		Assert.Equal(0, light.intensity);
		Assert.Equal(Color.black, RenderSettings.ambientLight);
		Assert.False(light.gameObject.activeSelf);

		// Past stage 11 (once pending Darken steps end) the lights stay; 6-11 hold the dark.
		level.subLevel = 12;
		Host.Seconds(5);
		// At stage 12, a light and ambient switched back on survive a frame. At stage 8 they
		// return to dark on the next frame.
		light.gameObject.SetActive(true);
		RenderSettings.ambientLight = Color.white;
		Host.Frame();
		Assert.True(light.gameObject.activeSelf && RenderSettings.ambientLight == Color.white);
		level.subLevel = 8;
		Host.Frame();
		Assert.True(!light.gameObject.activeSelf && RenderSettings.ambientLight == Color.black);
		NoErrors();
	}

	[Fact]
	public void DoorSceneAndAimTriggersFollowTheirToucherAndStage()
	{
		Level_Status level = LevelStatus(5);
		Player();
		Collider player = Toucher("Player"), aim = Toucher("AimTarget");
		GameObject kunti = new GameObject("Kunti");
		Kunti_AI ghost = kunti.AddComponent<Kunti_AI>();
		ghost.enabled = false;
		ghost.CanMove = false;
		ghost.GhostMesh = new GameObject("Kunti mesh") { layer = 9 };
		Event_trigger_007 t7 = Trigger<Event_trigger_007>(e => e.Kunti = kunti);
		// Only the player at stage 6 frees the ghost; stage 5, or an aim target at stage 6, leaves
		// CanMove false.
		foreach (var (stage, who) in new[] { (5, player), (6, aim), (6, player) })
		{
			level.subLevel = stage;
			t7.SendMessage("OnTriggerEnter", who);
			Assert.Equal(who == player && stage == 6, ghost.CanMove);
		}

		// Event_trigger_013 holds its flag while an aim target stays; 009 while one is inside.
		var t13 = Trigger<Event_trigger_013>();
		Event_trigger_009 look = Trigger<Event_trigger_009>();
		foreach (var (target, message, who, expected) in new (Component, string, Collider, bool)[] {
			(t13, "OnTriggerStay", player, false), (t13, "OnTriggerStay", aim, true), (t13, "OnTriggerExit", player, true),
			(t13, "OnTriggerExit", aim, false), (look, "OnTriggerEnter", player, false), (look, "OnTriggerEnter", aim, true),
			(look, "OnTriggerExit", player, true), (look, "OnTriggerExit", aim, false) })
		{
			// Each expected value is the flag after that message, so the rows also check that an
			// exit by the wrong toucher keeps the flag.
			target.SendMessage(message, who);
			Assert.Equal(expected, target is Event_trigger_013 ? t13.AimTargetEnter : look.visualTrigger);
		}

		// For the stage 8 setup, the first frame closes the door and hides the look trigger and
		// Door3. The player cannot set LindaEnter until stage 9 opens the door.
		ghost.CanMove = true;
		level.subLevel = 8;
		GameObject door = new GameObject("Door", typeof(Animation), typeof(AudioSource));
		Host.AddClip(door.animation, "buka", 1);
		Host.AddClip(door.animation, "tutup", 1);
		door.audio.clip = new AudioClip { length = 1 };
		GameObject lamp = new GameObject("Lampu"), door3 = new GameObject("Door3");
		GameObject ira = new GameObject("IRA", typeof(MoveToTarget));
		ira.GetComponent<MoveToTarget>().enabled = false;
		ira.GetComponent<MoveToTarget>().running = true;
		Event_trigger_009 near = Trigger<Event_trigger_009>();
		Event_trigger_008 t8 = Trigger<Event_trigger_008>(e =>
		{
			e.Door = door; e.Door3 = door3; e.LampuKamar = lamp; e.Kunti = kunti; e.IRA = ira;
			e.Trigger09 = look.gameObject; e.Trigger09_2 = near.gameObject;
			e.WPtarget = new GameObject("WPtarget").transform; e.Wp8 = new GameObject("Wp8").transform;
			e.Teleport5 = new GameObject("Teleport5").transform; e.Teleport6 = new GameObject("Teleport6").transform;
			e.Teleport5.position = new Vector3(5, 0, 0); e.Teleport6.position = new Vector3(6, 0, 0); e.Wp8.position = new Vector3(8, 0, 0);
		});
		kunti.SetActive(false);
		Host.Frame();
		Assert.True(door.animation.IsPlaying("tutup") && !look.gameObject.activeSelf && !door3.activeSelf);
		t8.SendMessage("OnTriggerEnter", player);
		Assert.False(t8.LindaEnter);
		level.subLevel = 9;
		Host.Frames(2);
		Assert.True(door.animation.IsPlaying("buka"));
		t8.SendMessage("OnTriggerEnter", aim);
		Assert.False(t8.LindaEnter);
		t8.SendMessage("OnTriggerEnter", player);
		Assert.True(t8.LindaEnter && door.animation.IsPlaying("tutup") && door.audio.isPlaying);
		// The look trigger comes back between 2.9 and 3.1 seconds after the player enters, and
		// doorEvent is set by then.
		Host.Seconds(2.9f);
		Assert.False(look.gameObject.activeSelf);
		Host.Seconds(0.2f);
		Assert.True(look.gameObject.activeSelf && t8.doorEvent);

		// Aiming into the look trigger places Kunti at Teleport5 and IRA at Teleport6, and moves
		// WPtarget to Wp8. It also stops IRA's running, freezes the ghost with ghostStatus 1 and
		// puts its mesh on layer 0.
		look.SendMessage("OnTriggerEnter", aim);
		Host.Frame();
		Assert.True(kunti.activeSelf && !ghost.CanMove && ghost.ghostStatus == 1 && ghost.GhostMesh.layer == 0);
		Assert.Equal(new Vector3(5, 0, 0), kunti.transform.position);
		Assert.Equal(new Vector3(6, 0, 0), ira.transform.position);
		Assert.Equal(new Vector3(8, 0, 0), t8.WPtarget.position);
		Assert.False(ira.GetComponent<MoveToTarget>().running);
		// The near trigger answers only an aim target. Once it does, Kunti may move, the lamp goes
		// off and EventState becomes 2.
		near.SendMessage("OnTriggerEnter", player);
		Host.Frame();
		Assert.False(ghost.CanMove);
		near.SendMessage("OnTriggerEnter", aim);
		Host.Frame();
		Assert.True(ghost.CanMove && !lamp.activeSelf && t8.EventState == 2);

		lamp.SetActive(true);
		// At stage 10 the door is hidden, Door3 is shown and the lamp is switched off again even
		// after being re-enabled.
		level.subLevel = 10;
		Host.Frame();
		Assert.True(!door.activeSelf && !lamp.activeSelf && door3.activeSelf);
		NoErrors();
	}
}
