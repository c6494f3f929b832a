/*
 * Drives the online sign-in screens from end to end: each test boots the game, clicks labelled
 * controls, and checks the drawn controls along with the host's lists of opened URLs and errors.
 * Step, OpenOnlineProfiles and ToTokenPage chain clicks in the order the help pages require, so a
 * test can jump straight to the token entry page. Token sign-ins resolve through
 * UFacebook.Register stubs, while the account test talks to a server that answers in real time and
 * is polled through Answered.
 */
using System.IO;
using StandIn;
using UnityEngine;
using Xunit;

public class OnlineTests : GameTest
{
	/// <summary>
	/// Clicks the control whose text is button, then runs one frame so the click takes effect
	/// before the next step; a missing control fails with a description of everything drawn.
	/// </summary>
	void Step(string button)
	{
		Assert.True(Host.Click(button), "no " + button + "\n" + Host.Describe());
		Host.Frame();
	}

	void OpenOnlineProfiles()
	{
		BootToMainMenu();
		Step("SETTINGS");
		Step("ONLINE PROFILES");
	}

	[Fact]
	public void SignInWalksTheHelpPastesTheTokenAndShowsTheName()
	{
		// Registers the token with an id and a display name so the stubbed sign-in can resolve it,
		// and puts the same token on the clipboard for PASTE.
		UFacebook.Register("tok-ana", "101", "Ana Walker");
		ClipboardHelper.clipBoard = "tok-ana";
		OpenOnlineProfiles();
		Assert.True(Host.Shows("YOU ARE NOT SIGNED IN."));
		Step("SIGN IN...");
		// Three help pages sit between SIGN IN... and the token page.
		for (int i = 0; i < 3; i++)
			Step("NEXT STEP");
		// The first GET TOKEN opens no URL, as the next assert shows; only the second one does.
		Step("GET TOKEN");
		Assert.Empty(Host.OpenedUrls);
		Step("GET TOKEN");
		Assert.Equal(new[] { DreadOut.FB_URI }, Host.OpenedUrls);
		Step("PASTE");
		Step("CONFIRM");
		Assert.True(Host.RunUntil(() => Host.Shows("DONE."), 5), Host.Describe());
		Assert.True(Host.Shows("Ana Walker"));
		Step("OK");
		Assert.True(Host.Shows("CONNECTED"));
		Step("SIGN OUT");
		Assert.True(Host.Shows("YOU ARE NOT SIGNED IN."));
		Assert.False(Host.Shows("Ana Walker"));
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// Walks from a start button through the three help pages and both GET TOKEN clicks to the
	/// token entry page; the gallery test starts from ENABLE SHARING instead.
	/// </summary>
	void ToTokenPage(string start = "SIGN IN...")
	{
		Step(start);
		for (int i = 0; i < 3; i++)
			Step("NEXT STEP");
		Step("GET TOKEN");
		Step("GET TOKEN");
	}

	[Fact]
	public void AnUnknownTokenFailsAndBackClearsIt()
	{
		OpenOnlineProfiles();
		ToTokenPage();
		// This token is never registered, so the sign-in has to fail.
		Host.Type("nobody-knows-this");
		Step("CONFIRM");
		Assert.True(Host.RunUntil(() => Host.Shows("Unable connecting to Facebook, Please Try Again!"), 5), Host.Describe());
		Assert.False(DreadOut.FB_LoggedIn);
		Step("BACK");
		Assert.True(Host.Shows("YOU ARE NOT SIGNED IN."));
		// BACK also clears the stored token, leaving an empty string saved.
		Assert.Equal(string.Empty, PlayerPrefs.GetString("FB_MagicToken"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ASavedTokenSkipsTheHelpPagesAfterARestart()
	{
		UFacebook.Register("tok-budi", "202", "Budi");
		OpenOnlineProfiles();
		ToTokenPage();
		Host.Type("tok-budi");
		Step("CONFIRM");
		Assert.True(Host.RunUntil(() => Host.Shows("DONE."), 5), Host.Describe());

		// After a restart the saved token is reused, so SIGN IN... goes straight to LOGGING IN...
		// and skips the help pages.
		Restart();
		Assert.True(Host.RunUntil(() => Host.Shows("NEW GAME"), 600), Host.Describe());
		Assert.False(Host.Shows("Budi"));
		Step("SETTINGS");
		Step("ONLINE PROFILES");
		Step("SIGN IN...");
		Assert.True(Host.Shows("LOGGING IN..."), Host.Describe());
		Assert.True(Host.RunUntil(() => Host.Shows("DONE."), 5), Host.Describe());
		Assert.True(Host.Shows("Budi"));
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// Finds controls by style rather than text, for thumbnails and similar; Host.Drawn is cast to
	/// a List so FindIndex can be used.
	/// </summary>
	void ClickStyled(string style)
	{
		int i = ((System.Collections.Generic.List<GUIControl>)Host.Drawn).FindIndex(c => c.style == style);
		Assert.True(i >= 0 && Host.Click(i), "no " + style + "\n" + Host.Describe());
		Host.Frame();
	}

	[Fact]
	public void GalleryPromptSignsInAndTheViewerPostsThePictureWithAComment()
	{
		UFacebook.Register("tok-citra", "303", "Citra");
		Directory.CreateDirectory(DreadOut.CaptureFolder);
		File.WriteAllBytes(DreadOut.CaptureFolder + "shot1.png", new Texture2D(4, 4).EncodeToPNG());
		BootToMainMenu();
		Step("GALLERY");
		ToTokenPage("ENABLE SHARING");
		Host.Type("tok-citra");
		Step("CONFIRM");
		Assert.True(Host.RunUntil(() => Host.Shows("DONE."), 5), Host.Describe());
		Step("OK");
		Host.Frames(3);
		Assert.True(Host.Shows("GALLERY") && !Host.Shows("NEW GAME"), Host.Describe());
		ClickStyled("MyGalleryThumb");
		Step("<fbshare>");
		Host.Type("my first ghost");
		Step("POST");
		Assert.True(Host.RunUntil(() => Host.Shows("Uploading successfull."), 5), Host.Describe());
		Step("OK");
		// With the picture deleted, a second post fails and leaves the share control on screen.
		File.Delete(DreadOut.CaptureFolder + "shot1.png");
		Step("<fbshare>");
		Step("POST");
		Assert.True(Host.RunUntil(() => Host.Shows("Uploading failed!"), 5), Host.Describe());
		Step("OK");
		Assert.True(Host.Shows("<fbshare>"), Host.Describe());
		Assert.Empty(Host.Errors);
	}

	// The account server answers in real time, so frames are stepped with short pauses.
	static bool Answered(System.Func<bool> shown)
	{
		return Host.RunUntil(() => { System.Threading.Thread.Sleep(10); return shown(); }, 500);
	}

	/// <summary>
	/// Switches the menu controller straight to page, types nick into text field 0 and pass into
	/// field 1, then confirms.
	/// </summary>
	void Account(MS page, string nick, string pass)
	{
		((MenuController)Find("DreadOutMenu", typeof(MenuController))).ChangeState(page);
		Host.Frame();
		Host.Type(nick, 0);
		Host.Type(pass, 1);
		Step("CONFIRM");
	}

	[Fact]
	public void ARegisteredAccountLogsInAndAWrongPasswordShowsTheServersText()
	{
		// A fresh nickname on each run keeps the registration from clashing with one already on
		// the server.
		string nick = "dewi-" + System.Guid.NewGuid().ToString("N");
		BootToMainMenu();
		Account(MS.OnlineProfilesDORegister, nick, "secret");
		Assert.True(Answered(() => Host.Shows("Registration Success!")), Host.Describe());
		Assert.Equal(1, PlayerPrefs.GetInt("DO_Registered"));
		Step("BACK");
		Account(MS.OnlineProfilesDOLogin, nick, "secret");
		Assert.True(Answered(() => Host.Shows("Login Success!")), Host.Describe());
		Step("OK");
		Account(MS.OnlineProfilesDOLogin, nick, "wrong");
		Assert.True(Answered(() => Host.Shows("Login Failed!")), Host.Describe());
		Assert.True(Host.Shows("ERROR - WRONG PASSWORD"));
		Assert.Empty(Host.Errors);
	}
}
