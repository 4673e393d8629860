// Stand-in for Unity's static services (Time, Input, Screen, PlayerPrefs, Application, Debug, Resources,
// QualitySettings, RenderSettings, Physics). Time is simulated, input is set by the host, prefs live in memory,
// resources are read from src/Assets/Resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time;
		/// <summary>
		/// Fixed at 0.02 seconds unless the host sets it; in Unity it is the measured length of the
		/// last frame.
		/// </summary>
		public static float deltaTime = 0.02f;
	}

	public static class Input
	{
		static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
		static HashSet<string> pressNext = new HashSet<string>(), releaseNext = new HashSet<string>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition;

		/// <summary>Host side: a key goes down at the next frame (and up at the one after when tapped).</summary>
		public static void Press(string key) { pressNext.Add(key); }
		public static void Release(string key) { releaseNext.Add(key); }
		public static void SetAxis(string name, float value) { axes[name] = value; }
		/// <summary>Host side: mouse position in GUI coordinates (top-left origin).</summary>
		public static void SetMouse(float x, float y) { mousePosition = new Vector3(x, Screen.height - y, 0); }

		internal static void BeginFrame()
		{
			foreach (string k in pressNext) if (held.Add(k)) down.Add(k);
			foreach (string k in releaseNext) if (held.Remove(k)) up.Add(k);
			pressNext.Clear(); releaseNext.Clear();
		}
		internal static void EndFrame() { down.Clear(); up.Clear(); }
		internal static void Reset() { held.Clear(); down.Clear(); up.Clear(); pressNext.Clear(); releaseNext.Clear(); axes.Clear(); mousePosition = Vector3.zero; }
		internal static bool IsDown(string key) { return down.Contains(key); }
		internal static bool IsUp(string key) { return up.Contains(key); }

		public static bool GetKey(string name) { return held.Contains(name); }
		public static bool GetKeyDown(string name) { return down.Contains(name); }
		public static bool GetKeyUp(string name) { return up.Contains(name); }
		public static bool GetMouseButton(int b) { return GetKey("mouse " + b); }
		public static bool GetMouseButtonDown(int b) { return GetKeyDown("mouse " + b); }
		public static bool GetMouseButtonUp(int b) { return GetKeyUp("mouse " + b); }

		static string ButtonKey(string button)
		{
			switch (button) { case "Fire1": return "mouse 0"; case "Jump": return "space"; default: return button; }
		}
		public static bool GetButton(string name) { return GetKey(ButtonKey(name)); }
		public static bool GetButtonDown(string name) { return GetKeyDown(ButtonKey(name)); }
		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0f; }
	}

	public struct Resolution
	{
		public int width, height;
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
		public static bool lockCursor;
		public static Resolution currentResolution { get { return new Resolution { width = 1024, height = 768 }; } }
		public static Resolution[] resolutions
		{
			get
			{
				return new[] { new Resolution { width = 640, height = 480 }, new Resolution { width = 800, height = 600 },
					new Resolution { width = 1024, height = 768 }, new Resolution { width = 1280, height = 1024 } };
			}
		}
		/// <summary>
		/// The fullscreen flag is ignored here; Unity uses it to switch between fullscreen and
		/// windowed mode.
		/// </summary>
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Prefs are kept only in memory for the run; Unity stores them on disk so they survive a
		/// restart.
		/// </summary>
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int def) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : def; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float def) { object v; return prefs.TryGetValue(key, out v) && v is float ? (float)v : def; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string def) { object v; return prefs.TryGetValue(key, out v) && v is string ? (string)v : def; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		public static void LoadLevel(string name) { Engine.levelToLoad = name; }
		public static void Quit() { Engine.quit = true; Debug.Log("Application.Quit"); }
		/// <summary>
		/// Only logs the address; Unity opens it in the system's browser.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
		public static void CaptureScreenshot(string path)
		{
			string dir = Path.GetDirectoryName(path);
			if (dir != "") Directory.CreateDirectory(dir);
			// The image is made from the screen's width and height alone, not from anything drawn;
			// Unity saves the rendered frame.
			File.WriteAllBytes(path, Texture2D.BlankPng(Screen.width, Screen.height));
		}
	}

	public static class Debug
	{
		public static Action<string> Output = Console.WriteLine;
		public static void Log(object message) { Output(message == null ? "Null" : message.ToString()); }
	}

	public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }
	public static class QualitySettings
	{
		public static QualityLevel currentLevel = QualityLevel.Good;
	}

	public static class RenderSettings
	{
		public static Color ambientLight;
		public static bool fog;
		public static float fogDensity;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
	}

	public static class Physics
	{
		// no physics here: nothing is ever hit
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) { hit = new RaycastHit(); return false; }
		/// <summary>
		/// Does nothing here; in Unity the two colliders stop colliding with each other.
		/// </summary>
		public static void IgnoreCollision(Collider a, Collider b) { }
	}

	public static class Resources
	{
		static string root;
		// the folder that Load reads: the nearest src/Assets/Resources above the working folder or the program
		static string Root
		{
			get
			{
				if (root != null) return root;
				foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
					for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
					{
						string r = Path.Combine(d.FullName, "src", "Assets", "Resources");
						if (Directory.Exists(r)) return root = r;
					}
				return root = Path.Combine(Directory.GetCurrentDirectory(), "src", "Assets", "Resources");
			}
		}
		static Dictionary<string, Object> cache = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			Object o;
			if (cache.TryGetValue(path, out o)) return o;
			string b = Path.Combine(Root, path);
			string name = Path.GetFileName(path);
			if (File.Exists(b + ".txt")) o = new TextAsset { text = File.ReadAllText(b + ".txt"), name = name };
			else if (File.Exists(b + ".png")) o = Texture2D.FromPng(File.ReadAllBytes(b + ".png"), name);
			else if (File.Exists(b + ".wav")) o = AudioClip.FromWav(File.ReadAllBytes(b + ".wav"), name);
			else if (File.Exists(b + ".ttf")) o = new Font { name = name };
			else if (File.Exists(b + ".prefab")) o = Prefab.Read(File.ReadAllLines(b + ".prefab"), name);
			else return null;
			cache[path] = o;
			return o;
		}
		public static Object Load(string path, Type type) { Object o = Load(path); return type.IsInstanceOfType(o) ? o : null; }
	}
}
