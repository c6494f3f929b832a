using System.Collections.Generic;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

public class OverlayTests : GameTest
{
	readonly List<string> replies = new List<string>();
	void Reply(string r) { replies.Add(r); }

	/// <summary>Boots to the main menu and switches the scene controller to the game.</summary>
	void BootToGame()
	{
		BootToMainMenu();
		Level_Status.GameStatus = Level_Status.STATUS_INGAME;
		DreadOutMenu.SwitchScene("Game");
		Host.Frames(3);
	}

	static bool InGame() { return GameObject.Find("DreadOutMenu").GetComponent<GameController>() != null; }

	[Fact]
	public void ConversationShowsItsLineThenAnswersCallsBackContinuesAndCloses()
	{
		BootToGame();
		DreadOutMenu.StartConvo(1, Reply, "");
		Host.Frames(4);
		Assert.True(Host.Shows(Language.Convo(1)), Host.Describe());
		Assert.Equal(Level_Status.STATUS_CONVERSATION, Level_Status.GameStatus);
		Host.Seconds(14);
		Assert.False(Host.Shows(Language.Convo(1001)));
		Host.Seconds(1);
		Assert.True(Host.Shows(Language.Convo(1001)), Host.Describe());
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
		Host.Seconds(34);
		Assert.True(Host.Shows(Language.Convo(10)));
		Host.Seconds(1.1f);
		Assert.Equal(new[] { "2", "2", "1", "1" }, replies);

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
		Host.Seconds(8.1f);
		Assert.True(Host.Shows("we'Re all DYING...we'Re all DYING...we'Re all DYING..."));
		Assert.True(Host.RunUntil(InGame, 200));
		Assert.Equal(new[] { "done" }, replies);

		DreadOut.language = DreadOut.LANG_INDONESIA;
		DreadOut.subTitle = false;
		DreadOutMenu.StartSubtitles(1, Reply, "lagi");
		Host.Frames(4);
		Assert.DoesNotContain(Host.Drawn, c => c.kind == "Label");
		DreadOut.subTitle = true;
		Host.Frame();
		Assert.True(Host.Shows("Linda lama banget sih angkatnya? kamu dimana?"), Host.Describe());
		Assert.True(Host.RunUntil(InGame, 500));
		Assert.Equal(new[] { "done", "lagi" }, replies);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TutorialPromptsCallBackAndFadeOut()
	{
		BootToGame();
		DreadOutMenu.StartTutorial(1, Reply, "");
		Host.Seconds(0.7f);
		Assert.True(Host.Shows(Language.Text("#1")), Host.Describe());
		Assert.True(Host.Click("Yes"));
		Assert.True(Host.RunUntil(InGame, 30));
		DreadOutMenu.StartTutorial(1, Reply, "");
		Host.Seconds(0.7f);
		Assert.True(Host.Click("No"));
		Assert.True(Host.RunUntil(InGame, 30));
		Assert.Equal(new[] { "no", "yes" }, replies);
		for (int id = 2; id <= 9; id++)
		{
			DreadOutMenu.StartTutorial(id, Reply, "");
			Host.Seconds(0.7f);
			Assert.True(Host.Shows(Language.Text("#" + id)), id + "\n" + Host.Describe());
			Assert.Equal(id, replies.Count);
			Host.PressMouse(0);
			Assert.True(Host.RunUntil(InGame, 30));
		}
		Assert.Equal(10, replies.Count);
		Assert.Equal("click", replies[9]);
		Assert.Empty(Host.Errors);
	}
}
