/*
 * Covers start-up: language lookup, the first-run language and brightness prompts, the second run
 * going straight to the main menu, a duplicate menu object, and the credits and exit pages.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void LanguageTextFollowsTheSetting()
	{
		DreadOut.language = DreadOut.LANG_ENGLISH;
		Assert.Equal("NEW GAME", Language.Text("NEW GAME"));
		DreadOut.language = DreadOut.LANG_INDONESIA;
		Assert.Equal("GAME BARU", Language.Text("NEW GAME"));
		// A key with no entry comes back unchanged.
		Assert.Equal("no such key", Language.Text("no such key"));
	}

	[Fact]
	public void FirstRunAsksLanguageAndBrightnessThenSecondRunGoesToTheMainMenu()
	{
		Program.Boot();
		Host.Frames(5);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Contains(Host.Drawn, c => c.text == "<vid_titling>");
		// The first run shows the titling video and then the language prompt within 600 frames.
		// Choosing INDONESIA switches the following labels at once.
		Assert.True(Host.RunUntil(() => Host.Shows("INDONESIA"), 600));
		Go("INDONESIA");
		Assert.True(Host.Shows("ATUR PENCAHAYAAN"));
		Go("TETAPKAN");
		Assert.True(Host.Shows("GAME BARU"));
		Host.Press("o");
		Assert.Empty(Host.Errors);

		// On the second run the Indonesian main menu comes up without the prompts.
		Restart();
		Assert.True(Host.RunUntil(() => Host.Shows("GAME BARU"), 600), Host.Describe());
	}

	[Fact]
	public void AMenuObjectInALaterSceneLeavesTheFirstInCharge()
	{
		BootToMainMenu();
		// A second DreadOutMenu is added, and StartMenu must still leave the original object
		// holding a TitleController within ten frames.
		new GameObject("DreadOutMenu copy", typeof(AudioSource), typeof(DreadOutMenu));
		Host.Frame();
		DreadOutMenu.StartMenu();
		Assert.True(Host.RunUntil(() => GameObject.Find("DreadOutMenu").GetComponent<TitleController>() != null, 10));
		NoErrors();
	}

	[Fact]
	public void CreditsAndExitToTheSupportPage()
	{
		BootToMainMenu();
		Go("CREDITS", "BACK");
		Assert.True(Host.Shows("NEW GAME"));
		Go("EXIT GAME", "YES");
		// FUND IT opens exactly one URL, and QUIT then asks the host to quit.
		Assert.True(Host.Click("FUND IT"));
		Assert.Single(Host.OpenedUrls);
		Host.Frame();
		Assert.True(Host.Click("QUIT"));
		Assert.True(Host.QuitRequested);
	}
}
