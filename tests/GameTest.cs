using System;
using System.IO;
using StandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh start of the program for each test: the engine and the game's statics reset, with the
/// player prefs and the game folder in a temporary directory.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string Dir;

	protected GameTest()
	{
		Dir = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Dir);
		Host.PrefsFile = Path.Combine(Dir, "prefs.txt");
		Application.dataPath = Path.Combine(Dir, "Game_Data");
		Host.Reset(typeof(MenuController).Assembly);
	}

	public void Dispose()
	{
		try { Directory.Delete(Dir, true); } catch (IOException) { }
	}

	/// <summary>Ends the run and starts the program again, keeping the prefs and files.</summary>
	protected void Restart()
	{
		Host.Reset(typeof(MenuController).Assembly);
		Program.Boot();
	}

	/// <summary>Boots as the example does and runs until the menu shows this text.</summary>
	protected void BootUntil(string text)
	{
		Program.Boot();
		Assert.True(Host.RunUntil(() => Host.Shows(text), 600), "never showed " + text + "\n" + Host.Describe());
	}

	/// <summary>Boots to the main menu, answering the first-run pages in English.</summary>
	protected void BootToMainMenu()
	{
		Program.Boot();
		Assert.True(Host.RunUntil(() => Host.Shows("NEW GAME") || Host.Shows("ENGLISH"), 600), Host.Describe());
		if (Host.Shows("ENGLISH"))
		{
			Go("ENGLISH");
			Assert.True(Host.Click("CONFIRM"));
		}
		Assert.True(Host.RunUntil(() => Host.Shows("NEW GAME"), 10), Host.Describe());
	}

	/// <summary>Clicks each button in turn, stepping a frame after each so its page shows.</summary>
	protected static void Go(params string[] buttons)
	{
		foreach (string b in buttons)
		{
			Assert.True(Host.Click(b), b + "\n" + Host.Describe());
			Host.Frame();
		}
	}

	/// <summary>Fails with the scripts' exceptions, if any were thrown inside engine calls.</summary>
	protected static void NoErrors()
	{
		Assert.True(Host.Errors.Count == 0, string.Join("\n", Host.Errors));
	}

	protected static Component Find(string name, Type type)
	{
		return GameObject.Find(name).GetComponent(type);
	}
}
