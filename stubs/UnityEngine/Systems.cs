// Stand-in for the engine's services (UnityEngine): Time, Input, Screen, Application and its
// scenes, PlayerPrefs kept in a file, Resources from the placeholder folder, Debug, settings,
// plain physics, and WWW over files and HttpClient. Members the game's scripts call only.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		internal static float step = 1f / 30f;
		static float scale = 1;
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static int frameCount { get { return Engine.frameCount; } }
		public static float timeScale { get { return scale; } set { scale = value; } }

		internal static void Advance()
		{
			// Each frame moves time ahead by a fixed step, 1/30 s by default, times timeScale, not
			// by the wall-clock time the frame took as in the engine. With timeScale 0.5 a frame
			// adds 1/60 s.
			deltaTime = step * scale;
			time += deltaTime;
		}
		internal static void Reset() { deltaTime = time = 0; scale = 1; step = 1f / 30f; }
	}

	public enum KeyCode
	{
		Escape = 27, O = 111,
		RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306,
		Mouse0 = 323, Mouse2 = 325,
	}

	/// <summary>Keys, buttons and axes are set by the host (see Host); a press lasts one frame.</summary>
	public static class Input
	{
		internal static readonly HashSet<string> held = new HashSet<string>();
		internal static readonly HashSet<string> down = new HashSet<string>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		internal static string KeyName(KeyCode key)
		{
			if (key >= KeyCode.Mouse0 && key <= KeyCode.Mouse2) return "mouse " + (key - KeyCode.Mouse0);
			switch (key)
			{
				case KeyCode.LeftShift: return "left shift";
				case KeyCode.RightShift: return "right shift";
				case KeyCode.LeftControl: return "left ctrl";
				case KeyCode.RightControl: return "right ctrl";
				default: return key.ToString().ToLowerInvariant();
			}
		}

		public static bool GetKey(string name) { return held.Contains(name.ToLowerInvariant()) || down.Contains(name.ToLowerInvariant()); }
		public static bool GetKeyDown(string name) { return down.Contains(name.ToLowerInvariant()); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(KeyName(key)); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown("mouse " + button); }
		public static float GetAxis(string name)
		{
			float v;
			// An axis the host never set reads 0 in this stub, where the engine throws for an axis
			// name that is not set up.
			return axes.TryGetValue(name, out v) ? v : 0;
		}

		internal static void EndFrame()
		{
			foreach (string k in down) held.Add(k);
			down.Clear();
		}
	}

	public static class Screen
	{
		public static int width = 1920;
		public static int height = 1080;
		public static bool fullScreen;
		public static bool lockCursor;
		public static bool showCursor = true;
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
	}

	public static class Application
	{
		internal static readonly List<Tuple<int, string, Action>> scenes = new List<Tuple<int, string, Action>>();
		public static string dataPath = Path.Combine(Directory.GetCurrentDirectory(), "Game_Data");
		public static bool isLoadingLevel { get; internal set; }
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		internal static bool quit;
		internal static readonly List<string> openedUrls = new List<string>();

		internal static Tuple<int, string, Action> Scene(object level)
		{
			return scenes.Find(s => level is int ? s.Item1 == (int)level : s.Item2 == (string)level);
		}

		/// <summary>Every object not kept goes at the end of the frame; then the scene's objects are built.</summary>
		public static void LoadLevel(int index) { Engine.pendingLevel = index; isLoadingLevel = true; }
		public static void LoadLevel(string name) { Engine.pendingLevel = name; isLoadingLevel = true; }
		public static void OpenURL(string url)
		{
			// The address is only recorded and printed; no browser opens, unlike the engine.
			openedUrls.Add(url);
			Console.WriteLine("[OpenURL] " + url);
		}
		public static void Quit()
		{
			quit = true;
			Console.WriteLine("[Quit]");
		}
	}

	/// <summary>Kept in a file (Host.PrefsFile), written on every change, read on first use.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		internal static string file = Path.Combine(Directory.GetCurrentDirectory(), "playerprefs.txt");

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file))
					{
						string[] p = line.Split('\t');
						if (p.Length < 3) continue;
						string v = Uri.UnescapeDataString(p[2]);
						string key = Uri.UnescapeDataString(p[0]);
						if (p[1] == "i") values[key] = int.Parse(v, CultureInfo.InvariantCulture);
						else values[key] = v;
					}
				return values;
			}
		}

		internal static void Reload() { values = null; }

		static void Write()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in Values)
			{
				string kind = kv.Value is int ? "i" : "s";
				string text = Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				sb.Append(Uri.EscapeDataString(kv.Key)).Append('\t').Append(kind).Append('\t').Append(Uri.EscapeDataString(text)).Append('\n');
			}
			string dir = Path.GetDirectoryName(Path.GetFullPath(file));
			Directory.CreateDirectory(dir);
			File.WriteAllText(file, sb.ToString());
		}

		static T Get<T>(string key, T fallback)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is T ? (T)v : fallback;
		}
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void SetInt(string key, int value) { Values[key] = value; Write(); }
		public static void SetString(string key, string value) { Values[key] = value ?? string.Empty; Write(); }
		public static void DeleteAll() { Values.Clear(); Write(); }
		public static void Save() { Write(); }
	}

	/// <summary>Loads the placeholder files under the Resources folder; the extension gives the type.</summary>
	public static class Resources
	{
		internal static string root = Path.Combine(AppContext.BaseDirectory, "Resources");
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			Object o;
			if (loaded.TryGetValue(path, out o)) return o;
			string dir = Path.Combine(root, Path.GetDirectoryName(path) ?? string.Empty);
			string file = null;
			if (Directory.Exists(dir))
				foreach (string f in Directory.GetFiles(dir))
					if (Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path)) file = f;
			if (file == null) return null;
			switch (Path.GetExtension(file).ToLowerInvariant())
			{
				case ".wav": case ".ogg": case ".mp3": o = new AudioClip { length = Media.placeholderLength }; break;
				case ".ogv": o = new MovieTexture { duration = Media.placeholderLength }; break;
				default: o = Texture2D.FromBytes(File.ReadAllBytes(file)); break;
			}
			o.name = Path.GetFileName(path);
			loaded[path] = o;
			return o;
		}
	}

	public static class Debug
	{
		/// <summary>The game runs as a release build.</summary>
		public static bool isDebugBuild { get { return false; } }
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("[error] " + message); }
		public static void Break() { Console.WriteLine("[Debug.Break]"); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class QualitySettings
	{
		public static string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		/// <summary>
		/// The index is ignored and nothing changes, while the engine switches to that quality
		/// level.
		/// </summary>
		public static void SetQualityLevel(int index) { }
	}

	public static class RenderSettings
	{
		public static Color ambientLight;
		public static bool fog;
		public static Color fogColor;
		public static float fogDensity;
		public static Material skybox;
	}

	public struct LayerMask
	{
		public int value;
		internal static readonly List<string> layers = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { LayerMask m; m.value = v; return m; }
		/// <summary>-1 for a name that no layer has; the host adds layers with Host.AddLayer.</summary>
		public static int NameToLayer(string name) { return name == string.Empty ? -1 : layers.IndexOf(name); }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Vector3 normal;
	}

	/// <summary>Plain: a ray hits only colliders the host has made solid (Host.MakeSolid), as spheres.</summary>
	public static class Physics
	{
		internal static readonly Dictionary<Collider, float> solids = new Dictionary<Collider, float>();

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int layerMask)
		{
			hit = default(RaycastHit);
			Vector3 d = direction.normalized;
			bool any = false;
			foreach (KeyValuePair<Collider, float> s in solids)
			{
				Collider c = s.Key;
				if (c == null || !c.enabled || !c.gameObject.activeInHierarchy || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Vector3 m = origin - c.transform.position;
				float b = Vector3.Dot(m, d), q = m.sqrMagnitude - s.Value * s.Value;
				float disc = b * b - q;
				if (disc < 0 || (q > 0 && b > 0)) continue;
				// A ray that starts inside a sphere hits it at distance 0 here, where the engine
				// reports no hit for a collider that contains the ray's origin.
				float t = Math.Max(0, -b - (float)Math.Sqrt(disc));
				if (t > distance || (any && t >= hit.distance)) continue;
				any = true;
				hit.distance = t;
				hit.point = origin + d * t;
				hit.collider = c;
				hit.normal = (hit.point - c.transform.position).normalized;
			}
			return any;
		}
		/// <summary>Nothing collides in the plain physics, so there is nothing to ignore.</summary>
		public static void IgnoreLayerCollision(int a, int b, bool ignore = true) { }
	}

	public sealed class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		internal readonly List<Tuple<string, byte[], string, string>> files = new List<Tuple<string, byte[], string, string>>();
		public void AddField(string name, string value) { fields.Add(new KeyValuePair<string, string>(name, value ?? string.Empty)); }
		public void AddBinaryData(string name, byte[] data, string fileName, string mimeType)
		{
			files.Add(Tuple.Create(name, data, fileName, mimeType));
		}

		internal HttpContent Content()
		{
			if (files.Count == 0) return new FormUrlEncodedContent(fields);
			MultipartFormDataContent multi = new MultipartFormDataContent();
			foreach (KeyValuePair<string, string> f in fields) multi.Add(new StringContent(f.Value), f.Key);
			foreach (Tuple<string, byte[], string, string> f in files)
			{
				ByteArrayContent part = new ByteArrayContent(f.Item2);
				part.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(f.Item4);
				multi.Add(part, f.Item1, f.Item3);
			}
			return multi;
		}
	}

	/// <summary>file:// reads the file at once; http:// goes through HttpClient and is done when it answers.</summary>
	public sealed class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
		readonly Task<Tuple<byte[], string>> request;
		byte[] result;
		string failure;
		public readonly string url;

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			if (url != null && url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
			{
				string path = Uri.UnescapeDataString(url.Substring(7));
				if (File.Exists(path)) result = File.ReadAllBytes(path);
				else failure = "Couldn't open file " + path;
				request = Task.FromResult(Tuple.Create(result, failure));
			}
			else request = Send(url, form);
		}

		static async Task<Tuple<byte[], string>> Send(string url, WWWForm form)
		{
			try
			{
				HttpResponseMessage r = form == null ? await client.GetAsync(url) : await client.PostAsync(url, form.Content());
				byte[] body = await r.Content.ReadAsByteArrayAsync();
				return Tuple.Create(body, r.IsSuccessStatusCode ? null : (int)r.StatusCode + " " + r.ReasonPhrase);
			}
			catch (Exception e)
			{
				return Tuple.Create((byte[])null, e.GetBaseException().Message);
			}
		}

		public bool isDone { get { return request.IsCompleted; } }
		void Wait()
		{
			if (result != null || failure != null) return;
			Tuple<byte[], string> r = request.Result;
			result = r.Item1 ?? new byte[0];
			failure = r.Item2;
		}
		public string error { get { Wait(); return failure; } }
		public string text { get { Wait(); return result == null ? string.Empty : Encoding.UTF8.GetString(result); } }
		public Texture2D texture { get { Wait(); return Texture2D.FromBytes(result); } }
		public void LoadImageIntoTexture(Texture2D tex) { Wait(); tex.LoadImage(result); }
		public void Dispose() { }
	}
}
