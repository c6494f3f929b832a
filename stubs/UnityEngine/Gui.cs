// Stand-in for the engine's immediate-mode GUI (UnityEngine): one OnGUI pass a frame; each control
// is recorded (kind, text, style) for the host, and returns what the host clicked, typed or slid.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Replays OnGUI as one repaint pass a frame that draws nothing: every control call appends a
	/// GUIControl to controls. Input the host sets beforehand decides what buttons, fields and
	/// sliders return: a click by control index or text, typed text, slider values by slider index
	/// and a focused name. A click is used by the first matching button only. BeginFrame starts the
	/// list, Run calls OnGUI per script and carries its depth over, and EndFrame moves the list to
	/// lastFrame and drops the click, typed text and slider values.
	/// </summary>
	public enum ScaleMode { StretchToFill = 0, ScaleAndCrop = 1, ScaleToFit = 2 }

	public enum EventType { Repaint = 7, Layout = 8 }

	/// <summary>The GUI event OnGUI handles: the one pass a frame is a repaint.</summary>
	public class Event
	{
		public EventType type { get; set; }
		public static Event current { get; set; } = new Event { type = EventType.Repaint };
	}

	/// <summary>One control drawn in a frame, as the host sees it.</summary>
	public sealed class GUIControl
	{
		public string kind;
		public string text;
		public string tooltip;
		public string style;
		public Rect rect;
		internal string controlName;
		public override string ToString()
		{
			return kind + (text == null ? string.Empty : " \"" + text + "\"") + (string.IsNullOrEmpty(style) ? string.Empty : " [" + style + "]");
		}
	}

	public class GUIContent
	{
		public string text = string.Empty;
		public Texture image;
		public string tooltip = string.Empty;
		public GUIContent(string text) { this.text = text; }
		public GUIContent(string text, string tooltip) { this.text = text; this.tooltip = tooltip; }
		public GUIContent(Texture image) { this.image = image; }
	}

	public class GUIStyleState
	{
		public Color textColor = Color.white;
		public Texture2D background;
	}

	public class GUIStyle
	{
		public string name = string.Empty;
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyle() { }
		public GUIStyle(GUIStyle other)
		{
			name = other.name;
			normal = new GUIStyleState { textColor = other.normal.textColor, background = other.normal.background };
		}
		/// <summary>A style named in a string is looked up in the current skin.</summary>
		public static implicit operator GUIStyle(string name) { return GUI.skin.GetStyle(name); }
	}

	public sealed class GUISkin : ScriptableObject
	{
		readonly Dictionary<string, GUIStyle> custom = new Dictionary<string, GUIStyle>();
		public GUIStyle label = new GUIStyle { name = "label" };
		public GUIStyle button = new GUIStyle { name = "button" };
		public GUIStyle box = new GUIStyle { name = "box" };
		public GUIStyle textArea = new GUIStyle { name = "textarea" };
		public GUIStyle horizontalSlider = new GUIStyle { name = "horizontalslider" };
		public GUIStyle horizontalSliderThumb = new GUIStyle { name = "horizontalsliderthumb" };
		public GUIStyle GetStyle(string styleName)
		{
			GUIStyle s;
			if (!custom.TryGetValue(styleName ?? string.Empty, out s)) custom[styleName ?? string.Empty] = s = new GUIStyle { name = styleName };
			return s;
		}
	}

	public static class GUI
	{
		static readonly GUISkin defaultSkin = new GUISkin();
		static readonly Dictionary<MonoBehaviour, int> depths = new Dictionary<MonoBehaviour, int>();
		internal static List<GUIControl> controls = new List<GUIControl>();
		internal static List<GUIControl> lastFrame = new List<GUIControl>();
		internal static object click;
		internal static bool clicked;
		internal static string hover;
		internal static string typed;
		internal static int typedField = -1;
		internal static readonly Dictionary<int, float> slides = new Dictionary<int, float>();
		internal static string focused;
		static string nextName;
		static int sliderCount, fieldCount;

		public static GUISkin skin = defaultSkin;
		public static Color color = Color.white;
		public static int depth;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static string tooltip = string.Empty;

		internal static int DepthOf(MonoBehaviour b) { int d; return depths.TryGetValue(b, out d) ? d : 0; }

		internal static void BeginFrame()
		{
			Event.current = new Event { type = EventType.Repaint };
			controls = new List<GUIControl>();
			sliderCount = fieldCount = 0;
			clicked = false;
		}

		internal static void Run(MonoBehaviour b)
		{
			skin = defaultSkin;
			color = Color.white;
			matrix = Matrix4x4.identity;
			tooltip = string.Empty;
			depth = DepthOf(b);
			Engine.Call(b, "OnGUI");
			depths[b] = depth;
		}

		internal static void EndFrame()
		{
			lastFrame = controls;
			click = null;
			typed = null;
			typedField = -1;
			slides.Clear();
		}

		static GUIControl Record(string kind, Rect r, string text, string tip, GUIStyle style)
		{
			GUIControl c = new GUIControl { kind = kind, rect = r, text = text, tooltip = tip, style = style == null ? null : style.name, controlName = nextName };
			nextName = null;
			controls.Add(c);
			if (hover != null && hover == text && !string.IsNullOrEmpty(tip)) tooltip = tip;
			return c;
		}

		static string TextOf(GUIContent c) { return c.image != null && string.IsNullOrEmpty(c.text) ? "<" + c.image.name + ">" : c.text; }

		static bool Hit(GUIControl c)
		{
			if (click == null || clicked) return false;
			bool match = click is int ? (int)click == controls.Count - 1 : (string)click == c.text;
			if (!match) return false;
			clicked = true;
			if (!string.IsNullOrEmpty(c.tooltip)) tooltip = c.tooltip;
			return true;
		}

		public static bool Button(Rect r, GUIContent content, GUIStyle style) { return Hit(Record("Button", r, TextOf(content), content.tooltip, style)); }
		public static bool Button(Rect r, GUIContent content) { return Button(r, content, skin.button); }
		public static bool Button(Rect r, string text, GUIStyle style) { return Button(r, new GUIContent(text), style); }
		public static bool Button(Rect r, string text) { return Button(r, new GUIContent(text), skin.button); }
		public static bool Button(Rect r, Texture image, GUIStyle style) { return Button(r, new GUIContent(image), style); }
		public static bool Button(Rect r, Texture image) { return Button(r, new GUIContent(image), skin.button); }

		public static void Label(Rect r, GUIContent content, GUIStyle style) { Record("Label", r, TextOf(content), content.tooltip, style); }
		public static void Label(Rect r, string text, GUIStyle style) { Label(r, new GUIContent(text), style); }
		public static void Label(Rect r, string text) { Label(r, new GUIContent(text), skin.label); }

		public static void Box(Rect r, GUIContent content, GUIStyle style) { Record("Box", r, TextOf(content), content.tooltip, style); }
		public static void Box(Rect r, string text) { Box(r, new GUIContent(text), skin.box); }
		public static void Box(Rect r, Texture image, GUIStyle style) { Box(r, new GUIContent(image), style); }

		public static void DrawTexture(Rect r, Texture image) { DrawTexture(r, image, ScaleMode.StretchToFill, true, 0); }
		public static void DrawTexture(Rect r, Texture image, ScaleMode mode) { DrawTexture(r, image, mode, true, 0); }
		/// <summary>
		/// mode, alphaBlend and aspect are ignored; only the texture name is recorded.
		/// </summary>
		public static void DrawTexture(Rect r, Texture image, ScaleMode mode, bool alphaBlend, float aspect)
		{
			Record("Texture", r, image == null ? "<none>" : "<" + image.name + ">", null, null);
		}

		/// <summary>Returns the host's typed text when it was aimed at this field, else the text given.</summary>
		static string Field(string kind, Rect r, string text, int maxLength, GUIStyle style)
		{
			GUIControl c = Record(kind, r, text, null, style);
			int index = fieldCount++;
			if (typed == null) return text;
			bool aimed = typedField >= 0 ? typedField == index : focused != null ? c.controlName == focused : index == 0;
			if (!aimed) return text;
			string value = maxLength > 0 && typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;
			typed = null;
			c.text = value;
			return value;
		}
		public static string TextField(Rect r, string text, GUIStyle style) { return Field("TextField", r, text, -1, style); }
		public static string TextField(Rect r, string text, int maxLength, GUIStyle style) { return Field("TextField", r, text, maxLength, style); }
		/// <summary>
		/// The mask is ignored: the password is recorded as plain text, where Unity draws mask
		/// characters.
		/// </summary>
		public static string PasswordField(Rect r, string password, char mask, int maxLength, GUIStyle style) { return Field("PasswordField", r, password, maxLength, style); }
		public static string TextArea(Rect r, string text) { return Field("TextArea", r, text, -1, skin.textArea); }

		public static float HorizontalSlider(Rect r, float value, float left, float right, GUIStyle slider, GUIStyle thumb)
		{
			Record("Slider", r, value.ToString("0.###"), null, slider);
			float v;
			if (!slides.TryGetValue(sliderCount++, out v)) return value;
			return Mathf.Clamp(v, Math.Min(left, right), Math.Max(left, right));
		}
		public static float HorizontalSlider(Rect r, float value, float left, float right) { return HorizontalSlider(r, value, left, right, skin.horizontalSlider, skin.horizontalSliderThumb); }

		/// <summary>
		/// Returns the scroll position unchanged and neither clips nor scrolls, unlike Unity.
		/// </summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scroll, Rect view) { return scroll; }
		public static void EndScrollView() { }

		public static void SetNextControlName(string name) { nextName = name; }
		public static void FocusControl(string name) { focused = name; }
	}
}
