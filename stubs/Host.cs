// The host's side of the stand-in engine (not Unity API): a program or a test plays the engine's
// part through it: step frames, press keys and mouse buttons, move axes, click a drawn control by
// its text or number, type into a text field, move a slider, read what the last frame drew,
// register what a scene holds, and reset everything between runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

namespace StandIn
{
	public static class Host
	{
		/// <summary>The controls the last frame drew, in drawing order.</summary>
		public static IReadOnlyList<GUIControl> Drawn { get { return GUI.lastFrame; } }
		/// <summary>Exceptions the scripts threw while the engine called them.</summary>
		public static IReadOnlyList<string> Errors { get { return Engine.errors; } }
		public static IReadOnlyList<string> OpenedUrls { get { return Application.openedUrls; } }
		public static bool QuitRequested { get { return Application.quit; } }
		public static string PrefsFile { get { return PlayerPrefs.file; } set { PlayerPrefs.file = value; PlayerPrefs.Reload(); } }

		/// <summary>
		/// Empties the scene, time, input, GUI, scenes, physics and URLs, and puts the static fields of
		/// the given game assemblies back to the values they had at the first Reset, as a fresh start.
		/// </summary>
		public static void Reset(params Assembly[] game)
		{
			Engine.Reset();
			Media.Reset();
			Time.Reset();
			Input.held.Clear();
			Input.down.Clear();
			Input.axes.Clear();
			GUI.controls = new List<GUIControl>();
			GUI.EndFrame();
			GUI.focused = GUI.hover = null;
			Application.scenes.Clear();
			Application.openedUrls.Clear();
			Application.quit = false;
			Application.isLoadingLevel = false;
			Physics.solids.Clear();
			UnityEngine.Random.rng = new System.Random(1);
			AudioListener.volume = 1;
			AudioListener.pause = false;
			PlayerPrefs.Reload();
			foreach (Assembly a in game)
				foreach (Type t in a.GetTypes())
				{
					if (t.ContainsGenericParameters) continue;
					foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (f.IsLiteral || f.IsInitOnly) continue;
						object first;
						if (firstValues.TryGetValue(f, out first)) f.SetValue(null, first);
						else firstValues[f] = f.GetValue(null);
					}
				}
		}

		static readonly Dictionary<FieldInfo, object> firstValues = new Dictionary<FieldInfo, object>();

		/// <summary>What a scene holds: built when Application.LoadLevel names its index or name.</summary>
		public static void RegisterScene(int index, string name, Action build)
		{
			Application.scenes.RemoveAll(s => s.Item1 == index);
			Application.scenes.Add(Tuple.Create(index, name, build));
		}

		public static void Frame() { Engine.Step(); }
		public static void Frames(int count) { for (int i = 0; i < count; i++) Engine.Step(); }
		public static void Seconds(float seconds) { Frames((int)Math.Ceiling(seconds / Time.step)); }
		/// <summary>Steps until the condition holds; false if it didn't within the frames given.</summary>
		public static bool RunUntil(Func<bool> done, int maxFrames = 3000)
		{
			for (int i = 0; i < maxFrames; i++)
			{
				if (done()) return true;
				Engine.Step();
			}
			return done();
		}

		/// <summary>Clicks the first button or toggle of the next frame with this text; true if one took it.</summary>
		public static bool Click(string text)
		{
			GUI.click = text;
			GUI.hover = text;
			Engine.Step();
			return GUI.clicked;
		}
		/// <summary>Clicks the control at this number in the frame's list (for controls without text).</summary>
		public static bool Click(int index)
		{
			GUI.click = index;
			Engine.Step();
			return GUI.clicked;
		}
		/// <summary>Types into the focused text field, or the field with this number among the frame's fields.</summary>
		public static void Type(string text, int field = -1)
		{
			GUI.typed = text;
			GUI.typedField = field;
			Engine.Step();
		}
		/// <summary>Moves the slider with this number among the frame's sliders.</summary>
		public static void Slide(int slider, float value)
		{
			GUI.slides[slider] = value;
			Engine.Step();
		}

		/// <summary>Presses a key (by the engine's name, as "e" or "left shift") for one frame.</summary>
		public static void Press(string key)
		{
			Input.down.Add(key.ToLowerInvariant());
			Engine.Step();
			Input.held.Remove(key.ToLowerInvariant());
		}
		public static void Press(KeyCode key) { Press(Input.KeyName(key)); }
		public static void PressMouse(int button) { Press("mouse " + button); }
		/// <summary>Holds a key down from the next frame on, until Release.</summary>
		public static void Hold(string key) { Input.down.Add(key.ToLowerInvariant()); }
		public static void Release(string key)
		{
			Input.held.Remove(key.ToLowerInvariant());
		}
		public static void SetAxis(string axis, float value) { Input.axes[axis] = value; }

		/// <summary>Makes a collider solid for Physics.Raycast, as a sphere of this radius.</summary>
		public static void MakeSolid(Collider collider, float radius) { Physics.solids[collider] = radius; }
		public static int AddLayer(string name)
		{
			if (!LayerMask.layers.Contains(name)) LayerMask.layers.Add(name);
			return LayerMask.layers.IndexOf(name);
		}
		/// <summary>Adds a named clip state of this length to an Animation.</summary>
		public static void AddClip(Animation animation, string name, float length, WrapMode mode = WrapMode.Default)
		{
			animation.AddClip(new AnimationClip { name = name, length = length, wrapMode = mode }, name);
		}

		/// <summary>The texts of the last frame's controls, one line each, numbered.</summary>
		public static string Describe()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			for (int i = 0; i < GUI.lastFrame.Count; i++) sb.Append("  #").Append(i).Append(' ').Append(GUI.lastFrame[i]).Append('\n');
			return sb.ToString();
		}
		public static bool Shows(string text) { return ((List<GUIControl>)GUI.lastFrame).Exists(c => c.text == text); }
	}
}
