// Test helper: a fresh run of the game in its own working folder, driven by the host's commands.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test runs in a fresh temp folder as working directory, so save and video files start empty.
/// The working directory and the engine are shared by the whole process, which is why tests must
/// not run in parallel.
/// </summary>
public abstract class Play : IDisposable
{
	readonly string home = Directory.GetCurrentDirectory();
	protected readonly string dir = Path.Combine(Path.GetTempPath(), "truckgame-" + Guid.NewGuid().ToString("N"));
	protected readonly StringWriter log = new StringWriter();

	protected Play()
	{
		Directory.CreateDirectory(dir);
		Directory.SetCurrentDirectory(dir);
		// All debug output goes to the log so tests can search it.
		Debug.Output = s => log.WriteLine(s);
	}

	public void Dispose()
	{
		// Leave the folder before deleting it, so it is not the current directory.
		Directory.SetCurrentDirectory(home);
		Directory.Delete(dir, true);
	}

	protected void Start(string level) { Host.Start(level); }

	// the career level, loaded from the menu with the prefs the menu writes
	protected void Career(string language = "deutsch")
	{
		Start("main_menu");
		PlayerPrefs.SetString("modus", "karriere");
		PlayerPrefs.SetString("language", language);
		Application.LoadLevel("main_game");
		Do("frames 41");
	}

	protected void Do(params string[] commands)
	{
		foreach (string c in commands) Host.Command(c);
		// Any engine error raised by the commands fails the test and lists every error.
		Assert.True(Engine.Errors.Count == 0, string.Join("\n", Engine.Errors.Select(e => e.ToString())));
	}

	protected static T Script<T>(string obj = "_MAIN") where T : Component { return (T)GameObject.Find(obj).GetComponent(typeof(T)); }

	protected static string Screen() { return string.Join("\n", GUI.Drawn); }

	// clicks the centre of the first drawn control whose line holds the text
	protected void Click(string text)
	{
		// Window lines are skipped so that a window title holding the text is never clicked.
		string line = GUI.Drawn.FirstOrDefault(l => l.Contains(text) && !l.TrimStart().StartsWith("window"));
		Assert.True(line != null, "nothing on screen says " + text + ":\n" + Screen());
		// Lines hold (x,y,w,h). For example (10,10,480,20) is clicked at 250 20.
		float[] r = line.Substring(line.IndexOf('(') + 1, line.IndexOf(')') - line.IndexOf('(') - 1).Split(',').Select(float.Parse).ToArray();
		Do("click " + (r[0] + r[2] / 2) + " " + (r[1] + r[3] / 2));
	}
}

// runs a call of the game's GUI inside OnGUI, where the engine runs GUI code
public class Calls : MonoBehaviour
{
	public System.Action call;
	public void OnGUI() { call(); }
	/// <summary>
	/// A new component is added on each call, so two calls both run every OnGUI.
	/// </summary>
	public static void OnGui(System.Action call) { ((Calls)GameObject.Find("_MAIN").AddComponent(typeof(Calls))).call = call; }
}
