// The start: plays the host's part for the game's scripts on the stand-in engine. It builds the boot
// scene, registers the menu scene's objects, then reads commands from standard input and prints
// what each step drew.
using System;
using System.Globalization;
using StandIn;
using UnityEngine;

public static class Program
{
	const string Help = "commands: frames N | click TEXT | click #N | type TEXT | key NAME | slider N VALUE | show | quit";

	public static void Main(string[] args)
	{
		// One user known to the sign-in stand-in, its token on the clipboard (PASTE offers it).
		UFacebook.Register("demo-token", "1000", "Demo Player");
		ClipboardHelper.clipBoard = "demo-token";
		Boot();
		Console.WriteLine(Help);
		Step(1);
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line == string.Empty) continue;
			string verb = line.Split(' ')[0].ToLowerInvariant();
			string rest = line.Substring(verb.Length).Trim();
			Console.WriteLine("> " + line);
			switch (verb)
			{
				case "frames": Step(int.Parse(rest, CultureInfo.InvariantCulture)); break;
				case "click":
					bool taken = rest.StartsWith("#") ? Host.Click(int.Parse(rest.Substring(1), CultureInfo.InvariantCulture)) : Host.Click(rest);
					if (!taken) Console.WriteLine("(nothing took the click)");
					Step(1);
					break;
				case "type": Host.Type(rest); Show(); break;
				case "key": Host.Press(rest); Show(); break;
				case "slider":
					string[] p = rest.Split(' ');
					Host.Slide(int.Parse(p[0], CultureInfo.InvariantCulture), float.Parse(p[1], CultureInfo.InvariantCulture));
					Show();
					break;
				case "show": Show(); break;
				case "quit": Application.Quit(); break;
				default: Console.WriteLine(Help); break;
			}
		}
		AccountServer.Stop();
	}

	static void Step(int frames)
	{
		Host.Frames(frames);
		Show();
	}

	static void Show()
	{
		Console.WriteLine("frame " + Time.frameCount + ", scene " + Application.loadedLevelName + ":");
		Console.Write(Host.Describe());
	}

	/// <summary>Starts the account server, registers the menu scene and builds the boot scene.</summary>
	public static void Boot()
	{
		AccountServer.Start(new Uri(DreadOut.DO_URL).GetLeftPart(UriPartial.Authority));
		Host.RegisterScene(1, "Menu", BuildMenuScene);
		BuildBootScene("Title");
	}

	/// <summary>
	/// The kept status object, and the kept scene-controller switcher with its music source, which
	/// opens this scene controller first ("Title" at a start). Returns the status.
	/// </summary>
	public static Level_Status BuildBootScene(string startScene)
	{
		Level_Status level = new GameObject("@Level_Status").AddComponent<Level_Status>();
		GameObject menu = new GameObject("DreadOutMenu");
		menu.SetActive(false);
		menu.AddComponent<AudioSource>();
		menu.AddComponent<DreadOutMenu>().StartScene = startScene;
		menu.SetActive(true);
		return level;
	}

	/// <summary>The objects of scene 1 that the title and menu code look up by name, and its time-scale manager.</summary>
	static void BuildMenuScene()
	{
		// The menu keeps the click sound it found, also when it opens as the pause menu in a game
		// scene and when it goes back from there: the object outlives scene loads.
		if (GameObject.Find("clickSound") == null)
			UnityEngine.Object.DontDestroyOnLoad(new GameObject("clickSound", typeof(AudioSource)));
		new GameObject("DH-Logo-Music").AddComponent<AudioSource>().clip = new AudioClip { length = 4 };
		new GameObject("LogoDH").AddComponent<Renderer>();
		GameObject camera = new GameObject("MainCameraMenu", typeof(Camera), typeof(Tonemapping), typeof(AudioListener));
		camera.tag = "MainCamera";
		new GameObject("TimeScale", typeof(TimeScaleManager));
	}
}
