/*
 * Plays through the LIMBO scene and its exit, a two-sided door, and tables of story and side-event
 * triggers. The LIMBO test registers scene setups that run when a level loads, and the door test
 * builds both sides of one door by hand. The table tests create a fresh trigger for each row
 * through a factory and send one message from a Player, AimTarget or untagged collider. They then
 * compare the resulting subLevel or SideEventStatus with the row and destroy the trigger, so no
 * row sees another row's trigger.
 */
using System;
using System.IO;
using StandIn;
using UnityEngine;
using Xunit;

public class TriggerTests : GameTest
{
	[Fact]
	public void LimboWakesThePlayerAndItsExitLeadsBackToTheTutorialLevel()
	{
		// The LIMBO state uses counter 1 with Slot1 chosen. The scene setup keeps the manager
		// inactive until every field is wired and activates it last.
		Level_Status level = LevelStatus(10);
		level.LIMBO = true;
		level.LimboCounter = 1;
		DreadOut.gameSlot = "Slot1";
		Limbo_manager limbo = null;
		GameObject exit = null;
		Host.RegisterScene(2, "LIMBO", () =>
		{
			Linda_Script linda = Player();
			linda.transform.position = new Vector3(3, 0, 5);
			linda.transform.rotation = Quaternion.Euler(0, 180, 0);
			GameObject manager = new GameObject("@Limbo_manager");
			manager.SetActive(false);
			limbo = manager.AddComponent<Limbo_manager>();
			limbo.SpawnPoint = new GameObject("SpawnPoint").transform;
			limbo.ExitPosition = exit = new GameObject("LIMBO_exit", typeof(SphereCollider));
			limbo.MusicSource = new GameObject("Limbo music", typeof(AudioSource), typeof(AudioSource));
			limbo.Music01 = limbo.Music02 = new AudioClip { length = 30 };
			limbo.soundManager = GameObject.Find("@SoundManager").GetComponent<SoundManager>();
			limbo.kucing = new GameObject("Kucing");
			limbo.kunti = new GameObject("Kunti");
			exit.AddComponent<LIMBO_exit>().limboManager = limbo;
			manager.SetActive(true);
		});
		bool tutorial = false;
		Host.RegisterScene(3, "TUTORIAL DEMO-edit-edit", () => tutorial = true);
		Application.LoadLevel("LIMBO");
		Host.Frames(2);

		Linda_Script player = GameObject.Find("LINDA_Player").GetComponent<Linda_Script>();
		Vad_CharacterController controller = player.GetComponent<Vad_CharacterController>();
		// On arrival the player is in pose 9 with movement off and the wake-up clip playing. The
		// exit is placed at z -45, 50 units from the player's z of 5, and the slot file is already
		// written.
		Assert.Equal(9, player.Pose);
		Assert.False(controller.canMove);
		Assert.True(GameObject.Find("LINDA").animation.IsPlaying("limbo_wakeup"));
		Assert.Equal(new Vector3(3, 0, -45), exit.transform.position);
		Assert.True(File.Exists(Path.Combine(DreadOut.SaveGameFolder, "Slot1.savegame")));
		Host.Seconds(1);
		// Movement comes back after one second.
		Assert.True(controller.canMove);
		Assert.Equal(0, limbo.alphaAmount);

		// Walking forward with shift held until the distance to the exit drops below 9 raises
		// alphaAmount to about 0.8.
		Host.SetAxis("Vertical", 1);
		Host.Hold("left shift");
		Assert.True(Host.RunUntil(() => limbo.distance < 9, 400));
		Host.SetAxis("Vertical", 0);
		Assert.InRange(limbo.alphaAmount, 0.79f, 0.85f);

		// A collider other than the player's leaves LIMBO set. The player's own collider clears it
		// and starts the exit.
		exit.SendMessage("OnTriggerEnter", new GameObject("Rock", typeof(SphereCollider)).GetComponent<Collider>());
		Assert.True(level.LIMBO);
		exit.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
		Assert.False(level.LIMBO);
		Assert.True(limbo.limboExit);
		Host.Seconds(1);
		// The fade passes alpha 1 within a second. The tutorial scene, index 3, loads between 4.8
		// and 5.1 seconds after the exit.
		Assert.True(limbo.alphaAmount > 1);
		Host.Seconds(3.8f);
		Assert.False(tutorial);
		Host.Seconds(0.3f);
		Assert.True(tutorial);
		Assert.Equal("TUTORIAL DEMO-edit-edit", Application.loadedLevelName);
		NoErrors();
	}

	/// <summary>Sends the trigger messages a collider gets while it stays this many frames.</summary>
	static void Stay(Component trigger, Collider other, int frames)
	{
		// Each pass sends one OnTriggerStay and then advances one frame, so a held key is seen
		// once per message.
		for (int i = 0; i < frames; i++)
		{
			trigger.SendMessage("OnTriggerStay", other);
			Host.Frame();
		}
	}

	static Pintu DoorSide(GameObject door, string name, int side, float z)
	{
		// Builds one side of the door, inactive until the caller has wired OppositeDoor, with a
		// child door_point at the given z. The door test later finds the player moved to the
		// outside point, (0, 0, -1).
		GameObject go = new GameObject(name, typeof(BoxCollider));
		go.SetActive(false);
		go.transform.parent = door.transform;
		GameObject point = new GameObject("door_point");
		point.transform.parent = go.transform;
		point.transform.position = new Vector3(0, 0, z);
		Pintu pintu = go.AddComponent<Pintu>();
		pintu.doorSide = side;
		return pintu;
	}

	[Fact]
	public void DoorOpensAndClosesWithEFromEitherSideAndHonoursTheLock()
	{
		LevelStatus(6);
		Linda_Script linda = Player();
		Collider player = linda.GetComponent<Collider>();
		GameObject door = new GameObject("Pintu kamar", typeof(Animation), typeof(AudioSource), typeof(DoorSound));
		Host.AddClip(door.animation, "buka", 1);
		Host.AddClip(door.animation, "tutup", 1);
		door.GetComponent<DoorSound>().OpenSound = door.GetComponent<DoorSound>().CloseSound = new AudioClip { length = 1 };
		// The outside is side 1 with its point at z -1, and the inside is side 2 at z 1. Each side
		// points to the other, and only the inside is locked.
		Pintu outside = DoorSide(door, "Door out", 1, -1), inside = DoorSide(door, "Door in", 2, 1);
		outside.OppositeDoor = inside.gameObject;
		inside.OppositeDoor = outside.gameObject;
		inside.locked = true;
		outside.gameObject.SetActive(true);
		inside.gameObject.SetActive(true);
		Host.Frame();

		// At the locked side the lock indicator shows and holding E leaves the door shut. Leaving
		// hides the indicator.
		inside.SendMessage("OnTriggerEnter", player);
		Stay(inside, player, 1);
		Assert.True(Host.Shows("<indikator_kunci>"));
		Host.Hold("e");
		Stay(inside, player, 2);
		Assert.False(inside.buka);
		Host.Release("e");
		inside.SendMessage("OnTriggerExit", player);
		Host.Frame();
		Assert.False(Host.Shows("<indikator_kunci>"));

		outside.SendMessage("OnTriggerEnter", player);
		Stay(outside, player, 1);
		Assert.True(Host.Shows("<indikator>"));
		// In the first-person camera, E does nothing. Back in the normal camera, one stay frame
		// opens both sides, unlocks the inside and sets pose 3 and DoorStatus 1.
		linda.Cam1stPerson = true;
		Host.Hold("e");
		outside.SendMessage("OnTriggerStay", player);
		Assert.False(outside.buka);
		linda.Cam1stPerson = false;
		Stay(outside, player, 1);
		Assert.True(door.animation.IsPlaying("buka") && door.audio.isPlaying);
		Assert.True(outside.buka && inside.buka);
		Assert.False(inside.locked);
		Assert.Equal(3, linda.Pose);
		Assert.Equal(1, linda.DoorStatus);
		// While E stays held the door does not close and the player is placed at the outside
		// point. Forty frames after release the pose is back to 0.
		Stay(outside, player, 10);
		Assert.False(door.animation.IsPlaying("tutup"));
		Assert.Equal(new Vector3(0, 0, -1), linda.transform.position);
		Host.Release("e");
		Stay(outside, player, 40);
		Assert.Equal(0, linda.Pose);
		outside.SendMessage("OnTriggerExit", player);

		// From the inside, with the door open, E closes it, clears both buka flags, records
		// DoorSide 2 and resets DoorStatus to 0.
		inside.SendMessage("OnTriggerEnter", player);
		Assert.Equal(1, linda.DoorStatus);
		Host.Hold("e");
		Stay(inside, player, 1);
		Host.Release("e");
		Assert.True(door.animation.IsPlaying("tutup"));
		Assert.False(outside.buka || inside.buka);
		Assert.Equal(2, linda.DoorSide);
		Assert.Equal(0, linda.DoorStatus);
		NoErrors();
	}

	static Transform Point(string name) { return new GameObject(name).transform; }

	[Fact]
	public void StoryTriggersMoveTheStageOnlyForTheirToucherAndStage()
	{
		Level_Status level = LevelStatus(1);
		Player();
		// Each factory builds a new trigger with the references it reads already set. The cutscene
		// factory also creates an object named @Level_0_Tutorial_Manager before its trigger.
		Func<Component> t011 = () => Trigger<Event_trigger_011>();
		Func<Component> t012 = () => Trigger<Event_trigger_012>(t => t.Trigger13 = new GameObject("Trigger13", typeof(Event_trigger_013)));
		Func<Component> t014 = () => Trigger<Event_trigger_014>();
		Func<Component> t002 = () => Trigger<Event_trigger_002>(t =>
		{
			t.WP_Target = Point("WP_Target"); t.WP1 = Point("WP1"); t.WP2 = Point("WP2"); t.WP3 = Point("WP3");
			t.teleport1 = Point("teleport1"); t.teleport_X = Point("teleport_X"); t.Ray_Source = Point("Ray_Source");
			t.IRA = new GameObject("IRA"); t.IRA_mesh = new GameObject("IRA mesh", typeof(Renderer));
			t.player = GameObject.FindWithTag("Player").transform;
		});
		Func<Component> t005 = () => Trigger<Event_trigger_005>(t =>
		{
			t.WP4 = Point("WP4"); t.WP_target = Point("WP_target"); t.Teleport2 = Point("Teleport2");
			t.IRA = new GameObject("IRA"); t.trigger6 = new GameObject("trigger6");
		});
		Func<Component> cutscene = () => { new GameObject("@Level_0_Tutorial_Manager"); return Trigger<Trigger_Cutscene_02>(); };
		Func<Component> tembok = () => Trigger<Event_triggerTembok>(t => t.SFXsource = t.gameObject.AddComponent<AudioSource>());
		// Each row reads: at subLevel start, the message from a collider with that tag leaves
		// subLevel at expected. For example, Event_triggerTembok on exit moves stage 5 to 7, but
		// does nothing at 9 or for an untagged collider.
		var table = new (Func<Component> trigger, string message, int start, string tag, int expected)[]
		{
			(t011, "OnTriggerEnter", 11, "Player", 12),
			(t011, "OnTriggerEnter", 11, "AimTarget", 11),
			(t011, "OnTriggerEnter", 10, "Player", 10),
			(t012, "OnTriggerStay", 12, "Player", 13),
			(t012, "OnTriggerStay", 12, "AimTarget", 12),
			(t014, "OnTriggerStay", 13, "Player", 14),
			(t014, "OnTriggerStay", 12, "Player", 12),
			(t002, "OnTriggerEnter", 4, "Player", 5),
			(t002, "OnTriggerEnter", 4, "AimTarget", 4),
			(t005, "OnTriggerEnter", 7, "AimTarget", 8),
			(t005, "OnTriggerEnter", 7, "Player", 7),
			(t005, "OnTriggerEnter", 8, "AimTarget", 8),
			(cutscene, "OnTriggerStay", 2, "Player", 3),
			(cutscene, "OnTriggerStay", 2, "AimTarget", 2),
			(cutscene, "OnTriggerStay", 1, "Player", 1),
			(tembok, "OnTriggerExit", 5, "Player", 7),
			(tembok, "OnTriggerExit", 9, "Player", 9),
			(tembok, "OnTriggerExit", 5, "Untagged", 5),
		};
		// The cutscene trigger also wants E held; the others ignore it.
		Host.Hold("e");
		foreach (var row in table)
		{
			// Each row resets subLevel and gives the new trigger one frame before the message and
			// two after. It then destroys the trigger and runs a frame so the trigger cannot act
			// in the next row.
			level.subLevel = row.start;
			Component trigger = row.trigger();
			Host.Frame();
			trigger.SendMessage(row.message, Toucher(row.tag));
			Host.Frames(2);
			Assert.True(row.expected == level.subLevel, trigger.GetType().Name + " " + row.message + " at " + row.start + " by " + row.tag + " gave " + level.subLevel);
			UnityEngine.Object.Destroy(trigger.gameObject);
			Host.Frame();
		}
		NoErrors();
	}

	[Fact]
	public void SideEventTriggersMarkTheirSlotOnlyForTheirToucherAndState()
	{
		Level_Status level = LevelStatus(7);
		Player();
		DreadOut.gameSlot = "Slot1";
		string save = Path.Combine(DreadOut.SaveGameFolder, "Slot1.savegame");
		Func<Component> t003 = () => Trigger<Event_trigger_003>(t => t.audioSource = t.gameObject.AddComponent<AudioSource>());
		Func<Component> t004 = () => Trigger<Event_trigger_004>(t => t.audioSource = t.gameObject.AddComponent<AudioSource>());
		Func<Component> tembok = () => Trigger<Event_triggerTembok>(t => t.SFXsource = t.gameObject.AddComponent<AudioSource>());
		Func<Component> kecoa = () => Trigger<Event_trigger_kecoa>();
		var cats = new System.Collections.Generic.List<Kucing>();
		var nexts = new System.Collections.Generic.List<Event_trigger_Kucing>();
		Func<Component> kucing = () => Trigger<Event_trigger_Kucing>(t =>
		{
			t.kucingObject = new GameObject("Kucing");
			t.kucingObject.SetActive(false);
			cats.Add(t.kucingObject.AddComponent<Kucing>());
			// Each cat trigger gets its own follow-up trigger, at TriggerState 3 and sharing the
			// same cat, so the checks after the loop can tell the rows apart.
			nexts.Add(Trigger<Event_trigger_Kucing>(n => { n.kucingObject = t.kucingObject; n.TriggerState = 3; }));
			t.nextTrigger = nexts[nexts.Count - 1].gameObject;
		});
		var kuntis = new System.Collections.Generic.List<Kunti_AI>();
		Func<Component> wc = () => Trigger<Event_triggerWCjilat>(t =>
		{
			t.kunti = new GameObject("Kunti");
			t.kunti.SetActive(false);
			kuntis.Add(t.kunti.AddComponent<Kunti_AI>());
			t.VisualTrigger = Trigger<Event_triggerWCJilatVisual>().gameObject;
			// The visual trigger is told an aim target stays before the WC trigger itself gets a
			// message.
			t.VisualTrigger.SendMessage("OnTriggerStay", Toucher("AimTarget"));
		});
		// Each row starts from a SideEventStatus string and expects at most one character to
		// change. For example, t003 sets the third character to D for the player at 00000000, a
		// lower-case d there blocks it, and t004 turns that D into -. Rows marked saved also read
		// the slot file back.
		var table = new (Func<Component> trigger, string message, string start, string tag, string expected, bool saved)[]
		{
			(t003, "OnTriggerEnter", "00000000", "Player", "00D00000", true),
			(t003, "OnTriggerEnter", "00000000", "AimTarget", "00000000", false),
			(t003, "OnTriggerEnter", "00d00000", "Player", "00d00000", false),
			(t004, "OnTriggerEnter", "00D00000", "Player", "00-00000", false),
			(t004, "OnTriggerEnter", "00000000", "Player", "00000000", false),
			(tembok, "OnTriggerEnter", "00000000", "Player", "0T000000", true),
			(tembok, "OnTriggerEnter", "0-000000", "Player", "0-000000", false),
			(kecoa, "OnTriggerEnter", "00000000", "Player", "000K0000", false),
			(kecoa, "OnTriggerEnter", "00000000", "Untagged", "00000000", false),
			(kucing, "OnTriggerEnter", "00000000", "Player", "0000C000", false),
			(kucing, "OnTriggerEnter", "0000C000", "Player", "0000C000", false),
			(wc, "OnTriggerStay", "00000000", "Player", "000W0000", false),
			(wc, "OnTriggerStay", "00000000", "AimTarget", "00000000", false),
		};
		foreach (var row in table)
		{
			level.SideEventStatus = row.start;
			// The save file is removed first, so a saved row can pass only if this row's trigger
			// wrote it.
			if (File.Exists(save)) File.Delete(save);
			Component trigger = row.trigger();
			Host.Frame();
			trigger.SendMessage(row.message, Toucher(row.tag));
			Host.Frames(2);
			string where = trigger.GetType().Name + " " + row.start + " by " + row.tag;
			Assert.True(row.expected == level.SideEventStatus, where + " gave " + level.SideEventStatus);
			if (row.saved)
			{
				SaveLoad.Load(save);
				Assert.True(row.expected == SaveLoad.data.SideEventStatus, where + " saved " + SaveLoad.data.SideEventStatus);
			}
			UnityEngine.Object.Destroy(trigger.gameObject);
			Host.Frame();
		}
		// Only the first cat row, starting from 00000000, activates its cat and marks its next
		// trigger. Only the first WC row, touched by the player, sets its Kunti ghostStatus to 5.
		Assert.True(cats[0].IsActive && nexts[0]._1sttrigger);
		Assert.False(cats[1].IsActive || nexts[1]._1sttrigger);
		Assert.Equal(5, kuntis[0].ghostStatus);
		Assert.Equal(0, kuntis[1].ghostStatus);
		NoErrors();
	}
}
