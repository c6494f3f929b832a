using System.IO;
using StandIn;
using UnityEngine;
using Xunit;

public class TriggerTests : GameTest
{
	[Fact]
	public void LimboWakesThePlayerAndItsExitLeadsBackToTheTutorialLevel()
	{
		Level_Status level = StoryScene.LevelStatus(10);
		level.LIMBO = true;
		level.LimboCounter = 1;
		DreadOut.gameSlot = "Slot1";
		Limbo_manager limbo = null;
		GameObject exit = null;
		Host.RegisterScene(2, "LIMBO", () =>
		{
			Linda_Script linda = StoryScene.Player();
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
		Assert.Equal(9, player.Pose);
		Assert.False(controller.canMove);
		Assert.True(GameObject.Find("LINDA").animation.IsPlaying("limbo_wakeup"));
		Assert.Equal(new Vector3(3, 0, -45), exit.transform.position);
		Assert.True(File.Exists(Path.Combine(DreadOut.SaveGameFolder, "Slot1.savegame")));
		Host.Seconds(1);
		Assert.True(controller.canMove);
		Assert.Equal(0, limbo.alphaAmount);

		Host.SetAxis("Vertical", 1);
		Host.Hold("left shift");
		Assert.True(Host.RunUntil(() => limbo.distance < 9, 400));
		Host.SetAxis("Vertical", 0);
		Assert.InRange(limbo.alphaAmount, 0.79f, 0.85f);

		exit.SendMessage("OnTriggerEnter", new GameObject("Rock", typeof(SphereCollider)).GetComponent<Collider>());
		Assert.True(level.LIMBO);
		exit.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
		Assert.False(level.LIMBO);
		Assert.True(limbo.limboExit);
		Host.Seconds(1);
		Assert.True(limbo.alphaAmount > 1);
		Host.Seconds(3.8f);
		Assert.False(tutorial);
		Host.Seconds(0.3f);
		Assert.True(tutorial);
		Assert.Equal("TUTORIAL DEMO-edit-edit", Application.loadedLevelName);
		StoryScene.NoErrors();
	}
}
