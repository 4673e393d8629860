// Stand-in for Unity's immediate-mode GUI (GUI, GUIUtility, GUISkin, GUIStyle, GUIContent): drawing calls are
// recorded with their rects; buttons, toggles, text fields and sliders answer a click at the mouse position, inside
// the offset of the window whose function runs. Skin, styles, fonts and colours are plain values.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class RectOffset
	{
		public int left, right, top, bottom;
	}
	public class GUIStyleState
	{
		public Color textColor = Color.white;
		public Texture2D background;
	}
	public class GUIStyle
	{
		public Font font;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
		public RectOffset margin = new RectOffset(), padding = new RectOffset();
	}
	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle(), button = new GUIStyle(), window = new GUIStyle();
	}

	public static class GUIUtility
	{
		// turns what GUI draws next, until GUI.matrix is set again
		public static void RotateAroundPivot(float angle, Vector2 pivot) { GUI.angle += angle; }
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		static GUISkin defaultSkin = new GUISkin(), currentSkin = defaultSkin;
		// null gives the default skin back, as in Unity
		public static GUISkin skin { get { return currentSkin; } set { currentSkin = value ?? defaultSkin; } }
		public static Color contentColor = Color.white;
		static Matrix4x4 currentMatrix = Matrix4x4.identity;
		internal static float angle;
		public static Matrix4x4 matrix { get { return currentMatrix; } set { currentMatrix = value; angle = 0; } }

		/// <summary>What the last frame's OnGUI drew, one line an element (windows, labels, buttons with rects and texts).</summary>
		public static List<string> Drawn = new List<string>();
		static List<string> drawing = new List<string>();

		// the click of this frame (GUI coordinates), the window it falls into, and whether a control took it
		static Vector2? clickAt;
		static bool clickPass, clickUsed;
		static int clickWindow = -1;
		static int currentWindow = -1;
		static Vector2 offset;
		static List<KeyValuePair<int, Rect>> windows = new List<KeyValuePair<int, Rect>>(), lastWindows = new List<KeyValuePair<int, Rect>>();
		static List<int> front = new List<int>();
		static string focusKey;
		static string typed = "";

		/// <summary>Host side: text typed on the keyboard goes to the text field that has the focus.</summary>
		public static void Type(string text) { typed += text; }

		internal static void Reset()
		{
			Drawn.Clear(); drawing.Clear(); windows.Clear(); lastWindows.Clear(); front.Clear();
			clickAt = null; focusKey = null; typed = ""; defaultSkin = currentSkin = new GUISkin(); matrix = Matrix4x4.identity;
		}

		internal static void RunFrame(Action onGui)
		{
			if (Input.IsDown("mouse 0")) clickAt = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			Pass(onGui, false);
			if (clickAt != null)
			{
				Vector2 c = clickAt.Value;
				clickWindow = -1;
				foreach (var w in windows.OrderBy(w => front.IndexOf(w.Key))) if (w.Value.Contains(c)) clickWindow = w.Key;
				Pass(onGui, true);
				clickAt = null;
			}
			Pass(onGui, false);
			typed = "";
		}

		static void Pass(Action onGui, bool click)
		{
			drawing.Clear(); windows.Clear();
			clickPass = click; clickUsed = false; currentWindow = -1; offset = new Vector2(0, 0); matrix = Matrix4x4.identity;
			onGui();
			Drawn = new List<string>(drawing);
			clickPass = false;
		}

		static string R(Rect r) { return "(" + (r.x + offset.x) + "," + (r.y + offset.y) + "," + r.width + "," + r.height + ")"; }
		static void Record(string kind, Rect r, string text)
		{
			drawing.Add((currentWindow >= 0 ? "  " : "") + kind + " " + R(r) + " " + text + (angle != 0 ? " turned " + angle.ToString("0.#", System.Globalization.CultureInfo.InvariantCulture) : ""));
		}
		static string Tex(Texture t) { return t == null ? "[no texture]" : "[" + t.name + "]"; }

		static bool Hit(Rect r)
		{
			if (!clickPass || clickUsed || clickWindow != currentWindow) return false;
			Vector2 p = clickAt.Value;
			if (!r.Contains(new Vector2(p.x - offset.x, p.y - offset.y))) return false;
			clickUsed = true;
			return true;
		}

		public static void Label(Rect r, string text) { Record("label", r, text); }
		public static void Label(Rect r, Texture image) { Record("label", r, Tex(image)); }
		public static void Box(Rect r, string text) { Record("box", r, text); }
		public static void DrawTexture(Rect r, Texture image) { Record("texture", r, Tex(image)); }

		public static bool Button(Rect r, string text) { Record("button", r, text); return Hit(r); }
		public static bool RepeatButton(Rect r, string text) { return Button(r, text); }

		public static bool Toggle(Rect r, bool value, string text)
		{
			Record("toggle", r, (value ? "[x] " : "[ ] ") + text);
			return Hit(r) ? !value : value;
		}

		public static float HorizontalSlider(Rect r, float value, float left, float right)
		{
			Record("slider", r, value.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture));
			if (!Hit(r)) return value;
			return left + (clickAt.Value.x - offset.x - r.x) / r.width * (right - left);
		}

		public static string TextField(Rect r, string text) { return TextField(r, text, int.MaxValue); }
		public static string TextField(Rect r, string text, int maxLength)
		{
			string key = currentWindow + R(r);
			if (Hit(r)) focusKey = key;
			if (!clickPass && focusKey == key && typed.Length > 0)
			{
				foreach (char ch in typed)
				{
					if (ch == '\b') { if (text.Length > 0) text = text.Substring(0, text.Length - 1); }
					else if (text.Length < maxLength) text += ch;
				}
				typed = "";
			}
			Record("textfield", r, text + (focusKey == key ? "|" : ""));
			return text;
		}

		public static Rect Window(int id, Rect r, WindowFunction func, string title)
		{
			windows.Add(new KeyValuePair<int, Rect>(id, r));
			if (!front.Contains(id)) front.Add(id);
			Record("window " + id, r, title);
			int saveWindow = currentWindow; Vector2 saveOffset = offset;
			currentWindow = id; offset = new Vector2(r.x, r.y);
			try { func(id); }
			finally { currentWindow = saveWindow; offset = saveOffset; }
			return r;
		}
		public static Rect Window(int id, Rect r, WindowFunction func, Texture image) { return Window(id, r, func, Tex(image)); }
		public static void BringWindowToFront(int id) { front.Remove(id); front.Add(id); }
		// the keyboard goes to the window; its place in front stays
		public static void FocusWindow(int id) { }
	}
}
