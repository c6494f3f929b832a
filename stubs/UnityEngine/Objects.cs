// Stand-in for the engine's scene objects (UnityEngine): Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform. The frame loop that calls the scripts lives in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objName = string.Empty;

		public virtual string name { get { return objName; } set { objName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		/// <summary>Queued: the object goes at the end of the frame.</summary>
		public static void Destroy(Object o) { Engine.QueueDestroy(o); }
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? (o is Component ? ((Component)o).gameObject : null);
			// A child is not refused here: its root is marked kept, so the whole tree survives a
			// level load, while the engine only honours this on root objects and leaves a child
			// alone.
			if (go != null) go.transform.root.gameObject.kept = true;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
			// Anything that is neither a GameObject nor a Component comes back as the same
			// instance, uncopied, where the engine makes a new copy of any Object.
			if (source == null) return original;
			GameObject copy = source.Clone(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return original is Component ? (Object)copy.GetComponent(original.GetType()) : copy;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			System.Collections.Generic.List<Object> found = new System.Collections.Generic.List<Object>();
			foreach (GameObject go in Engine.Objects())
				if (go.activeInHierarchy) found.AddRange(go.GetComponents(type));
			Object[] typed = (Object[])Array.CreateInstance(type, found.Count);
			found.CopyTo(typed);
			return typed;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.Objects())
				if (go.activeInHierarchy && go.GetComponent(type) != null) return go.GetComponent(type);
			return null;
		}
	}

	public class ScriptableObject : Object { }

	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool activeSelfFlag = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			AddComponent(typeof(Transform));
			Engine.Register(this);
			foreach (Type t in types) AddComponent(t);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy
		{
			get { return activeSelfFlag && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			activeSelfFlag = value;
			if (value && activeInHierarchy) Engine.AwakeTree(this);
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.owner = this;
			components.Add(c);
			if (!(c is Transform) && activeInHierarchy) Engine.Awake(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		/// <summary>Finds the class by name in the loaded assemblies; null, with a log, where none exists.</summary>
		public Component AddComponent(string className)
		{
			Type t = Engine.FindType(className);
			if (t == null)
			{
				Debug.LogError("AddComponent: no class named '" + className + "'");
				return null;
			}
			return AddComponent(t);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public Component GetComponent(string className)
		{
			foreach (Component c in components)
				if (!c.destroyed && c.GetType().Name == className) return c;
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component[] GetComponents(Type type)
		{
			List<Component> list = new List<Component>();
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) list.Add(c);
			return list.ToArray();
		}

		public void SendMessage(string method) { SendMessage(method, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string method, object value) { SendMessage(method, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string method, object value, SendMessageOptions options)
		{
			if (!Engine.Deliver(this, method, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver on " + name);
		}
		public void SendMessageUpwards(string method, SendMessageOptions options) { SendMessageUpwards(method, null, options); }
		public void SendMessageUpwards(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool any = false;
			for (Transform t = transform; t != null; t = t.parent) any |= Engine.Deliver(t.gameObject, method, value);
			if (!any && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessageUpwards " + method + " has no receiver on " + name);
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		/// <summary>Sees active objects only; a name with slashes is a path from a root object.</summary>
		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			foreach (GameObject go in Engine.Objects())
			{
				if (go.name != path[0] || !go.activeInHierarchy) continue;
				if (path.Length == 1) return go;
				if (go.transform.parent != null) continue;
				Transform t = go.transform.Find(name.Substring(path[0].Length + 1));
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}
		/// <summary>
		/// A tag that is not defined gives null in this stub, like any tag that no active object
		/// carries, where the engine throws.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in Engine.Objects())
				if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in Engine.Objects())
				if (go.tag == tag && go.activeInHierarchy) list.Add(go);
			return list.ToArray();
		}

		/// <summary>Copies the object, its public and serialized fields and its children.</summary>
		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.layer = layer;
			copy.activeSelfFlag = activeSelfFlag;
			if (parent != null) copy.transform.SetParentLocal(parent);
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) f.SetValue(n, f.GetValue(c));
				n.owner = copy;
				copy.components.Add(n);
			}
			foreach (Transform child in transform.Children()) child.gameObject.Clone(copy.transform);
			if (copy.activeInHierarchy) Engine.AwakeTree(copy);
			return copy;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }

		public void SendMessage(string method) { owner.SendMessage(method); }
		public void SendMessage(string method, object value) { owner.SendMessage(method, value); }

		public AudioSource audio { get { return owner.audio; } }
		public Animation animation { get { return owner.animation; } }
		public Light light { get { return owner.light; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public Collider collider { get { return owner.collider; } }
		public ParticleEmitter particleEmitter { get { return owner.particleEmitter; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal object waitFor;
		internal float resumeAt;
		internal bool done;
		internal int frame;
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
		/// <summary>An IEnumerator method runs as a coroutine; a void method is just called.</summary>
		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			if (Engine.FindMethod(GetType(), methodName) != null) return Engine.Call(this, methodName, value);
			Debug.LogError("Coroutine '" + methodName + "' couldn't be started on " + name);
			return null;
		}
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentT;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentT; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				SetParentLocal(value);
				position = p;
				rotation = r;
			}
		}
		internal void SetParentLocal(Transform value)
		{
			if (parentT != null) parentT.children.Remove(this);
			parentT = value;
			if (value != null) value.children.Add(this);
		}
		public Transform root { get { return parentT == null ? this : parentT.root; } }
		internal List<Transform> Children() { return new List<Transform>(children); }
		/// <summary>This transform and all below it, depth first.</summary>
		internal IEnumerable<Transform> Self()
		{
			yield return this;
			foreach (Transform c in Children())
				foreach (Transform t in c.Self()) yield return t;
		}
		public IEnumerator GetEnumerator() { return Children().GetEnumerator(); }

		Quaternion ParentRotation { get { return parentT == null ? Quaternion.identity : parentT.rotation; } }
		public Vector3 position
		{
			get { return parentT == null ? localPosition : parentT.TransformPoint(localPosition); }
			set { localPosition = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return ParentRotation * localRotation; }
			set { localRotation = Quaternion.Inverse(ParentRotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }

		public Vector3 TransformPoint(Vector3 p)
		{
			// Only this transform's own localScale applies to the point, so a scaled parent does
			// not stretch it, while the engine uses the scale of the whole chain of parents.
			Vector3 scaled = new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
			return position + rotation * scaled;
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
		}
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
		public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }

		public void Rotate(Vector3 euler) { localRotation = localRotation * Quaternion.Euler(euler); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void Rotate(Vector3 euler, Space space)
		{
			if (space == Space.World) rotation = Quaternion.Euler(euler) * rotation;
			else Rotate(euler);
		}
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 point) { if ((point - position).sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(point - position); }

		/// <summary>A child by name, or by a path of names separated by slashes.</summary>
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children) if (c.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
	}

	public enum Space { World = 0, Self = 1 }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored, so AddComponent here adds no required component, where the engine
		/// adds the missing ones along with the component.
		/// </summary>
		public RequireComponent(Type type) { }
	}
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
