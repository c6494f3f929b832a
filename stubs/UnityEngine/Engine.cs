// Stand-in for the engine's player loop (not Unity API): keeps the scene's objects and runs the
// scripts' messages by reflection on any visibility, frame by frame, as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Keeps every registered GameObject in a static list. Through Step it runs one frame in a
	/// fixed order: first-time Main and Start, Update, coroutines, LateUpdate, OnPostRender on
	/// camera objects, OnGUI by depth, queued destroys, any pending level load, then the input
	/// reset. Script messages are found once per type and name by reflection and cached, and
	/// exceptions they throw are logged to errors rather than stopping the frame. A coroutine runs
	/// to its first yield when started and resumes no earlier than the next frame. Reset clears the
	/// per-run state but not the reflection caches.
	/// </summary>
	internal static class Engine
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly HashSet<Component> awoken = new HashSet<Component>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		internal static object pendingLevel;
		internal static int frameCount;
		internal static readonly List<string> errors = new List<string>();

		internal static void Register(GameObject go) { objects.Add(go); }
		internal static List<GameObject> Objects() { return objects.FindAll(o => !o.destroyed); }

		internal static void Reset()
		{
			objects.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
			awoken.Clear();
			errors.Clear();
			pendingLevel = null;
			frameCount = 0;
		}

		internal static Type FindType(string name)
		{
			Type found;
			if (types.TryGetValue(name, out found)) return found;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name, false);
				if (t != null && typeof(Component).IsAssignableFrom(t)) found = t;
			}
			types[name] = found;
			return found;
		}

		/// <summary>A method of the type or its bases, of any visibility.</summary>
		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				foreach (MethodInfo c in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (c.Name == name && c.GetParameters().Length <= 1 && (m == null || c.GetParameters().Length > 0)) m = c;
			methods[key] = m;
			return m;
		}

		internal static object Convert(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value)) return value;
			if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(type))
				return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
			return value;
		}

		/// <summary>Calls a message on a script; an IEnumerator result runs as a coroutine, which is returned.</summary>
		internal static Coroutine Call(Component c, string name, object arg = null)
		{
			MethodInfo m = FindMethod(c.GetType(), name);
			if (m == null) return null;
			try
			{
				object[] args = m.GetParameters().Length == 0 ? null : new[] { Convert(arg, m.GetParameters()[0].ParameterType) };
				IEnumerator routine = m.Invoke(c, args) as IEnumerator;
				return routine != null && c is MonoBehaviour ? StartCoroutine((MonoBehaviour)c, routine) : null;
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException);
				return null;
			}
		}

		internal static void LogException(Exception e)
		{
			errors.Add(e.ToString());
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		internal static bool Deliver(GameObject go, string name, object arg)
		{
			if (!go.activeInHierarchy) return false;
			bool any = false;
			foreach (Component c in go.components.ToArray())
			{
				if (c.destroyed || !(c is MonoBehaviour) || FindMethod(c.GetType(), name) == null) continue;
				any = true;
				Call(c, name, arg);
			}
			return any;
		}

		internal static void Awake(Component c)
		{
			if (!(c is MonoBehaviour) || !awoken.Add(c)) return;
			Call(c, "Awake");
		}

		internal static void AwakeTree(GameObject go)
		{
			foreach (Transform t in go.transform.Self())
				if (t.gameObject.activeInHierarchy)
					foreach (Component c in t.gameObject.components.ToArray()) Awake(c);
		}

		static bool Runs(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			return b != null && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in Objects())
				foreach (Component c in go.components)
					if (Runs(c)) list.Add((MonoBehaviour)c);
			return list;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { routine = routine, owner = owner };
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		static void Advance(Coroutine co)
		{
			try
			{
				if (!co.routine.MoveNext())
				{
					co.done = true;
					return;
				}
			}
			catch (Exception e)
			{
				co.done = true;
				LogException(e);
				return;
			}
			object y = co.routine.Current;
			co.waitFor = null;
			co.resumeAt = -1;
			if (y is WaitForSeconds) co.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
			else if (y is IEnumerator) co.waitFor = StartCoroutine(co.owner, (IEnumerator)y);
			else co.waitFor = y;
			co.resumeAt = Math.Max(co.resumeAt, 0);
			co.frame = frameCount;
		}

		static bool Ready(Coroutine co)
		{
			if (co.frame >= frameCount || Time.time < co.resumeAt) return false;
			if (co.waitFor is WWW) return ((WWW)co.waitFor).isDone;
			if (co.waitFor is Coroutine) return ((Coroutine)co.waitFor).done;
			return true;
		}

		static void StepCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done) continue;
				if (co.owner.destroyed) co.done = true;
				else if (co.owner.gameObject.activeInHierarchy && Ready(co)) Advance(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		internal static void QueueDestroy(Object o)
		{
			if (!ReferenceEquals(o, null)) destroyQueue.Add(o);
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			if (go != null)
			{
				foreach (Transform t in go.transform.Self())
					foreach (Component c in t.gameObject.components.ToArray()) DestroyNow(c);
				foreach (Transform t in go.transform.Self()) t.gameObject.destroyed = true;
				if (go.transform.parent != null) go.transform.SetParentLocal(null);
				return;
			}
			Component comp = o as Component;
			if (comp is MonoBehaviour && awoken.Contains(comp)) Call(comp, "OnDestroy");
			o.destroyed = true;
			if (comp != null) comp.gameObject.components.Remove(comp);
		}

		/// <summary>One frame, in the engine's order.</summary>
		internal static void Step()
		{
			frameCount++;
			Time.Advance();
			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.started || !Runs(b)) continue;
				b.started = true;
				Call(b, "Main");
				Call(b, "Start");
			}
			foreach (MonoBehaviour b in Behaviours()) if (b.started && Runs(b)) Call(b, "Update");
			StepCoroutines();
			foreach (MonoBehaviour b in Behaviours()) if (b.started && Runs(b)) Call(b, "LateUpdate");
			Media.Advance();
			foreach (GameObject go in Objects())
			{
				Camera cam = go.GetComponent<Camera>();
				if (cam != null && cam.enabled && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray()) if (Runs(c) && ((MonoBehaviour)c).started) Call(c, "OnPostRender");
			}
			GUI.BeginFrame();
			List<MonoBehaviour> gui = Behaviours();
			gui.Sort((a, b) => GUI.DepthOf(b).CompareTo(GUI.DepthOf(a)));
			foreach (MonoBehaviour b in gui) if (b.started && Runs(b)) GUI.Run(b);
			GUI.EndFrame();
			// Queued objects are destroyed only here, after OnPostRender and OnGUI, whereas Unity
			// destroys them after the Update loop but before rendering.
			foreach (Object o in destroyQueue.ToArray())
			{
				destroyQueue.Remove(o);
				DestroyNow(o);
			}
			if (pendingLevel != null) LoadPendingLevel();
			Input.EndFrame();
		}

		static void LoadPendingLevel()
		{
			object level = pendingLevel;
			pendingLevel = null;
			foreach (GameObject go in Objects())
				if (go.transform.parent == null && !go.kept) DestroyNow(go);
			objects.RemoveAll(o => o.destroyed);
			Tuple<int, string, Action> scene = Application.Scene(level);
			Application.loadedLevel = level is int ? (int)level : scene == null ? -1 : scene.Item1;
			Application.loadedLevelName = level is string ? (string)level : scene == null ? string.Empty : scene.Item2;
			if (scene != null && scene.Item3 != null) scene.Item3();
			Application.isLoadingLevel = false;
		}
	}
}
