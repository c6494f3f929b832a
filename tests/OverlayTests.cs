/*
 * Exercises the in-game overlays that DreadOutMenu opens: conversations, subtitles, tutorial
 * prompts, the player's staged tutorial, story triggers and the test menu. Each test moves from
 * the main menu into the game scene, opens an overlay, and waits for InGame, which checks that a
 * GameController sits on DreadOutMenu again. Overlay callbacks append to the replies list through
 * Reply, so the order and the values of the answers can be checked. Timed conversation steps use
 * SecondsWithLayoutPass so that OnGUI gets its layout passes as well as repaints.
 */
using System.Collections.Generic;
using StandIn;
using UnityEngine;
using Xunit;

public class OverlayTests : GameTest
{
	/// <summary>
	/// Holds every string an overlay passes back, in call order; each test gets a fresh instance,
	/// and so a fresh list.
	/// </summary>
	readonly List<string> replies = new List<string>();
	void Reply(string r) { replies.Add(r); }

	/// <summary>Boots to the main menu and switches the scene controller to the game.</summary>
	void BootToGame()
	{
		BootToMainMenu();
		// The status is set to in-game before the scene switch, and three frames let the switch
		// settle.
		Level_Status.GameStatus = Level_Status.STATUS_INGAME;
		DreadOutMenu.SwitchScene("Game");
		Host.Frames(3);
	}

	/// <summary>
	/// The controller component on DreadOutMenu changes with the overlay; finding a GameController
	/// there means the game has control back.
	/// </summary>
	static bool InGame() { return GameObject.Find("DreadOutMenu").GetComponent<GameController>() != null; }

	/// <summary>Steps these seconds as the engine runs OnGUI: a layout pass, then the frame's repaint.</summary>
	static void SecondsWithLayoutPass(float seconds)
	{
		// Runs ceil(seconds × 30) frames: 14 s gives 420 frames, and 1.1 s gives 33.
		for (int i = 0; i < System.Math.Ceiling(seconds / (1f / 30f)); i++)
		{
			// ConvoController.OnGUI is called directly with a Layout event, and Host.Frame then
			// runs the repaint.
			Event.current = new Event { type = EventType.Layout };
			GameObject.Find("DreadOutMenu").GetComponent<ConvoController>().OnGUI();
			Host.Frame();
		}
	}

	[Fact]
	public void ConversationShowsItsLineThenAnswersCallsBackContinuesAndCloses()
	{
		BootToGame();
		DreadOutMenu.StartConvo(1, Reply, "");
		Host.Frames(4);
		Assert.True(Host.Shows(Language.Convo(1)), Host.Describe());
		Assert.Equal(Level_Status.STATUS_CONVERSATION, Level_Status.GameStatus);
		// The reply option of conversation 1 is still absent after 14 s but drawn after 15 s.
		SecondsWithLayoutPass(14);
		Assert.False(Host.Shows(Language.Convo(1001)));
		SecondsWithLayoutPass(1);
		Assert.True(Host.Shows(Language.Convo(1001)), Host.Describe());
		// Clicking that option returns "2" through the callback.
		Assert.True(Host.Click(Language.Convo(1002)));
		Assert.Equal(new[] { "2" }, replies);

		DreadOutMenu.ContinueConvo(4, Reply, "");
		Host.Frame();
		Assert.True(Host.Shows(Language.Convo(4)));
		Assert.True(Host.Click("Next"));
		DreadOutMenu.ContinueConvo(5, Reply, "");
		Host.Frame();
		Assert.True(Host.Click(Language.Convo(5001)));
		DreadOutMenu.ContinueConvo(10, Reply, "");
		// Conversation 10 gets no click: it is still shown after 34 s, and within 1.1 s more it
		// has called back by itself, giving the fourth reply.
		SecondsWithLayoutPass(34);
		Assert.True(Host.Shows(Language.Convo(10)));
		SecondsWithLayoutPass(1.1f);
		Assert.Equal(new[] { "2", "2", "1", "1" }, replies);

		// Closing sets the status back to in-game at once, while the controller may take up to 30
		// frames to come back.
		DreadOutMenu.CloseConvo();
		Assert.Equal(Level_Status.STATUS_INGAME, Level_Status.GameStatus);
		Assert.True(Host.RunUntil(InGame, 30));
		Assert.False(Host.Shows(Language.Convo(10)));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void SubtitlesRunThroughTheirLinesInBothLanguagesAndHandBack()
	{
		BootToGame();
		DreadOutMenu.StartSubtitles(1, Reply, "done");
		Host.Frames(4);
		Assert.True(Host.Shows("Thanks God Linda, what took you so long to pick up?"), Host.Describe());
		// 8.1 s after the first line shows, a later line is on screen; the whole run hands back
		// within 200 frames.
		Host.Seconds(8.1f);
		Assert.True(Host.Shows("we'Re all DYING...we'Re all DYING...we'Re all DYING..."));
		Assert.True(Host.RunUntil(InGame, 200));
		Assert.Equal(new[] { "done" }, replies);

		// The second run is in Indonesian with subtitles off, so no label is drawn until subtitles
		// are switched back on partway through.
		DreadOut.language = DreadOut.LANG_INDONESIA;
		DreadOut.subTitle = false;
		DreadOutMenu.StartSubtitles(1, Reply, "lagi");
		Host.Frames(4);
		Assert.DoesNotContain(Host.Drawn, c => c.kind == "Label");
		DreadOut.subTitle = true;
		Host.Frame();
		Assert.True(Host.Shows("Linda lama banget sih angkatnya? kamu dimana?"), Host.Describe());
		Assert.True(Host.RunUntil(InGame, 500));
		// Each callback gets the value passed to StartSubtitles, which tells the two runs apart.
		Assert.Equal(new[] { "done", "lagi" }, replies);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TutorialPromptsCallBackAndFadeOut()
	{
		BootToGame();
		DreadOutMenu.StartTutorial(1, Reply, "");
		// The prompt is given 0.7 s before its buttons are clicked.
		Host.Seconds(0.7f);
		Assert.True(Host.Shows(Language.Text("#1")), Host.Describe());
		Assert.True(Host.Click("Yes"));
		Assert.True(Host.RunUntil(InGame, 30));
		DreadOutMenu.StartTutorial(1, Reply, "");
		Host.Seconds(0.7f);
		Assert.True(Host.Click("No"));
		Assert.True(Host.RunUntil(InGame, 30));
		// Prompt 7 is dismissed with a left mouse press instead of Yes or No, and that reply is
		// "click".
		DreadOutMenu.StartTutorial(7, Reply, "");
		Host.Seconds(0.7f);
		Assert.True(Host.Shows(Language.Text("#7")));
		Assert.Equal(new[] { "yes", "no" }, replies);
		Host.PressMouse(0);
		Assert.Equal(new[] { "yes", "no", "click" }, replies);
		Assert.True(Host.RunUntil(InGame, 30));
		Assert.Empty(Host.Errors);
	}

	/// <summary>In game with the player at stage 2, until her first prompt shows.</summary>
	Level_Status PlayerAtTheFirstPrompt()
	{
		BootToGame();
		Level_Status level = (Level_Status)Find("@Level_Status", typeof(Level_Status));
		Player();
		// Stage 2 makes the player's first prompt open; the 0.6 s wait comes before it is
		// answered.
		level.subLevel = 2;
		Assert.True(Host.RunUntil(() => Host.Shows(Language.Text("#1")), 30), Host.Describe());
		Host.Seconds(0.6f);
		return level;
	}

	[Fact]
	public void PlayerTutorialPromptsOpenAtTheirStagesAndAdvanceWithTheCallback()
	{
		Level_Status level = PlayerAtTheFirstPrompt();
		Assert.True(Host.Click("Yes"));
		// Each pair is {prompt number, stage}: the stage is set, that prompt must show, and a
		// mouse press dismisses it. Prompts 2, 3 and 4 all come at stage 2, and 7 and 8 at stage
		// 6, so one stage can be followed by several prompts in turn.
		foreach (int[] step in new[] { new[] { 2, 2 }, new[] { 3, 2 }, new[] { 4, 2 }, new[] { 5, 4 }, new[] { 6, 5 }, new[] { 7, 6 }, new[] { 8, 6 }, new[] { 9, 7 } })
		{
			Assert.True(Host.RunUntil(InGame, 60));
			// Before the stage changes, five frames confirm that nothing new opens while it is
			// unchanged.
			if (level.subLevel != step[1]) { Host.Frames(5); Assert.True(InGame()); }
			level.subLevel = step[1];
			Assert.True(Host.RunUntil(() => Host.Shows(Language.Text("#" + step[0])), 30), step[0] + "\n" + Host.Describe());
			Host.Seconds(0.6f);
			Host.PressMouse(0);
		}
		Assert.True(Host.RunUntil(InGame, 60));
		Host.Frames(30);
		Assert.True(InGame());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void PlayerAnsweringNoSkipsTheOtherPrompts()
	{
		Level_Status level = PlayerAtTheFirstPrompt();
		Assert.True(Host.Click("No"));
		Assert.True(Host.RunUntil(InGame, 60));
		// After No, setting stage 4, which in the other test leads to prompt 5, opens nothing in
		// ten frames.
		level.subLevel = 4;
		Host.Frames(10);
		Assert.True(InGame());
		Assert.Equal(Level_Status.STATUS_INGAME, Level_Status.GameStatus);
	}

	/// <summary>The player, the third-person camera and the companion that the story triggers look up.</summary>
	static Collider BuildCompanionScene(out GameObject ira)
	{
		GameObject player = Make("LINDA_Player", null, typeof(CharacterController), typeof(Character_Motor), typeof(Vad_CharacterController));
		player.tag = "Player";
		Make("_Camera_3rd_person", null, typeof(Camera3rdPersonScript));
		Make("IRA_Voice", null, typeof(AudioSource));
		ira = Make("IRA", null, typeof(Animation), typeof(HeadLookController), typeof(CharacterController), typeof(ExecutionOrderController));
		// IRA is inactive while MoveToTarget is added and aimed at its own transform, and is
		// reactivated only once those fields are set.
		ira.SetActive(false);
		MoveToTarget move = ira.AddComponent<MoveToTarget>();
		move.target = move.Player = ira.transform;
		ira.SetActive(true);
		return player.GetComponent<CharacterController>();
	}

	[Fact]
	public void StoryTriggersOpenTheirConversationsWithE()
	{
		BootToGame();
		Level_Status level = (Level_Status)Find("@Level_Status", typeof(Level_Status));
		GameObject ira;
		Collider player = BuildCompanionScene(out ira);
		// All of trigger 006's waypoints share one transform; the forceView objects are plain
		// named objects.
		Event_trigger_006 t6 = Trigger<Event_trigger_006>(t =>
		{
			t.IRA = ira;
			t.MoveToTarget = ira.GetComponent<MoveToTarget>();
			t.forceView = Make("forceView");
			t.WP5 = t.WP6 = t.WP7 = t.teleport3 = t.WP_target = Make("WP").transform;
		});
		Event_trigger_010 t10 = Trigger<Event_trigger_010>(t => { t.IRA = ira; t.forceView = Make("forceView10"); });
		Host.Frame();

		// At stage 8, entering the zone and one OnTriggerStay with E held opens conversation 1.
		level.subLevel = 8;
		t6.SendMessage("OnTriggerEnter", player);
		Host.Hold("e");
		t6.SendMessage("OnTriggerStay", player);
		Host.Frame();
		Host.Release("e");
		Assert.True(Host.RunUntil(() => Host.Shows(Language.Convo(1)), 10));
		Host.Seconds(15);
		Assert.True(Host.Click(Language.Convo(1001)));
		// Conversation 2 is not shown 19.9 s after the answer but is within 10 more frames.
		Host.Seconds(19.9f);
		Assert.False(Host.Shows(Language.Convo(2)));
		Assert.True(Host.RunUntil(() => Host.Shows(Language.Convo(2)), 10));
		Assert.True(Host.RunUntil(() => Host.Shows(Language.Convo(3002)), 610));
		Assert.True(Host.Click(Language.Convo(3002)));
		// Answering conversation 3 leaves the trigger in state 102.
		Assert.Equal(102, t6.state);
		Assert.True(Host.RunUntil(InGame, 30));

		// E held in the zone all through the talk opens it once.
		level.subLevel = 10;
		Host.Hold("e");
		// Wraps a condition so every polled frame also sends OnTriggerStay, keeping the player in
		// the zone with E held.
		System.Func<System.Func<bool>, System.Func<bool>> staying = shown => () => { t10.SendMessage("OnTriggerStay", player); return shown(); };
		Assert.True(Host.RunUntil(staying(() => Host.Shows(Language.Convo(10))), 10));
		Assert.True(Host.RunUntil(staying(() => Host.Shows("Now you have the key to the main door")), 1100));
		Assert.True(Host.RunUntil(staying(InGame), 60));
		// Once the talk has ended, ten more frames in the zone with E held do not open it again.
		Assert.False(Host.RunUntil(staying(() => Host.Shows(Language.Convo(10))), 10));
		Host.Release("e");
		Assert.True(Host.RunUntil(() => level.subLevel == 11, 320));
		Assert.True(InGame());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TestMenuOptionsDoWhatTheySay()
	{
		BootToGame();
		Level_Status level = (Level_Status)Find("@Level_Status", typeof(Level_Status));
		testmenu menu = Make("testmenu", null, typeof(AudioSource), typeof(testmenu)).GetComponent<testmenu>();
		Host.Frame();
		// Sets the option number and then sends OnMouseDown, as a click on the menu object would.
		System.Action<int> click = n => { menu.opsi = n; menu.SendMessage("OnMouseDown"); };

		// Option 4 opens conversation 1 and sets dlg to 2; option 5 closes it.
		click(4);
		Assert.True(Host.RunUntil(() => Host.Shows(Language.Convo(1)), 10));
		Assert.Equal(2, menu.dlg);
		Host.Seconds(0.6f);
		click(5);
		Assert.True(Host.RunUntil(InGame, 30));

		click(8);
		Assert.True(Host.RunUntil(() => Host.Shows(Language.Text("#1")), 10));
		Host.Seconds(0.6f);
		Assert.True(Host.Click("Yes"));
		Assert.Equal(2, menu.tut);
		Assert.True(Host.RunUntil(InGame, 30));

		// With dlg 4, cmdStartConvo opens a conversation that has Next, and clicking Next leaves
		// tut at 2.
		menu.dlg = 4;
		menu.cmdStartConvo(null);
		Host.Seconds(0.6f);
		Assert.True(Host.Click("Next"));
		Assert.Equal(2, menu.tut);
		click(5);
		Assert.True(Host.RunUntil(InGame, 30));

		// Option 9 plays the menu's audio and sets cutscene status while the subtitles run, then
		// returns to in-game.
		click(9);
		Assert.True(menu.audio.isPlaying);
		Assert.Equal(Level_Status.STATUS_CUTSCENE, Level_Status.GameStatus);
		Assert.True(Host.RunUntil(() => Host.Shows("Thanks God Linda, what took you so long to pick up?"), 10));
		Assert.True(Host.RunUntil(InGame, 500));
		Assert.Equal(Level_Status.STATUS_INGAME, Level_Status.GameStatus);

		// Console output is captured while options 6 and 7 run; between them they print
		// "levelReached" with the slot name twice and write the slot's save file.
		System.IO.StringWriter printed = new System.IO.StringWriter();
		System.IO.TextWriter stdout = System.Console.Out;
		System.Console.SetOut(printed);
		DreadOut.newSlot = "Ana";
		click(6);
		click(7);
		System.Console.SetOut(stdout);
		Assert.Equal("Ana", level.NamaPlayer);
		Assert.True(System.IO.File.Exists(DreadOut.SaveGameFolder + "/" + DreadOut.gameSlot + ".savegame"));
		Assert.Equal(2, printed.ToString().Split("levelReached Ana").Length - 1);

		// Option 3 opens the pause menu, option 1 goes to the main menu, and option 2 goes to the
		// title screen.
		click(3);
		Assert.True(Host.RunUntil(() => Host.Shows("RESUME GAME"), 10));
		Assert.True(Host.Click("RESUME GAME"));
		Assert.True(Host.RunUntil(InGame, 10));
		click(1);
		Assert.True(Host.RunUntil(() => Host.Shows("NEW GAME"), 10), Host.Describe());
		click(2);
		Assert.True(Host.RunUntil(() => GameObject.Find("DreadOutMenu").GetComponent<TitleController>() != null, 10));
		Assert.Empty(Host.Errors);
	}
}
