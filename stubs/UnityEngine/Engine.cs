// Stand-in for the Unity player's frame loop: Awake, Start, Update, LateUpdate, FixedUpdate, OnGUI, coroutines,
// simulated time, delayed destruction and level loading. The host program drives it one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitFor;
		internal bool done;
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForFixedUpdate : YieldInstruction { }
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		static List<Coroutine> routines = new List<Coroutine>();
		static List<KeyValuePair<float, Action>> delayed = new List<KeyValuePair<float, Action>>();
		internal static string levelToLoad;
		static bool building;
		internal static bool quit;

		/// <summary>Builds the named level; set by the host.</summary>
		public static Action<string> LevelBuilder;
		public static bool QuitRequested { get { return quit; } }

		internal static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name) ?? a.GetType("UnityEngine." + name);
				if (t != null) return t;
			}
			return null;
		}

		internal static object Call(Component c, string method, params object[] args)
		{
			// Only a method with as many parameters as given arguments is found, so an
			// OnCollisionEnter declared without its Collision parameter, which Unity still calls,
			// is skipped here.
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null,
				args.Select(a => a.GetType()).ToArray(), null);
			if (m == null) return null;
			try { return m.Invoke(c, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); return null; }
		}
		/// <summary>Exceptions thrown by scripts: logged, and the frame goes on, as in the player.</summary>
		public static List<Exception> Errors = new List<Exception>();
		static void Report(Component c, Exception e)
		{
			Errors.Add(e);
			Debug.Log(e.GetType().Name + " in " + c.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		static void Message(Component c, string method, params object[] args)
		{
			if (c.destroyed) return;
			try
			{
				object r = Call(c, method, args);
				if (r is IEnumerator && c is MonoBehaviour) Start((MonoBehaviour)c, (IEnumerator)r);
			}
			catch (Exception e) { Report(c, e); }
		}
		static bool Live(Component c)
		{
			return !c.destroyed && c.go.activeInHierarchy && (!(c is Behaviour) || ((Behaviour)c).enabled);
		}

		internal static void Awaken(Component c)
		{
			if (building || c.awoken || !c.go.activeInHierarchy || !(c is MonoBehaviour)) return;
			c.awoken = true;
			Message(c, "Awake");
		}
		internal static void Activate(GameObject go)
		{
			if (!go.inScene || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray()) Awaken(c);
			foreach (Transform t in go.transform.children.ToArray()) Activate(t.gameObject);
		}

		public static IEnumerable<MonoBehaviour> Scripts()
		{
			return objects.ToArray().SelectMany(o => o.components.ToArray()).OfType<MonoBehaviour>();
		}

		static List<Action> physics = new List<Action>();
		/// <summary>Delivers an engine message (OnTriggerEnter, OnMouseUp, ...) to every script of an object, in the next
		/// frame's physics step, after FixedUpdate.</summary>
		public static void Send(GameObject go, string method, params object[] args)
		{
			physics.Add(() =>
			{
				foreach (MonoBehaviour c in go.components.OfType<MonoBehaviour>().ToArray()) if (Live(c)) Message(c, method, args);
			});
		}

		internal static void Delayed(float t, Action a) { delayed.Add(new KeyValuePair<float, Action>(Time.time + t, a)); }

		public static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner };
			if (routine == null) { co.done = true; return co; }
			co.stack.Push(routine);
			owner.routines.Add(co);
			routines.Add(co);
			Step(co);
			return co;
		}

		static bool Ready(Coroutine co, string phase)
		{
			object w = co.waitFor;
			if (w is WaitForSeconds) return phase == "update" && Time.time >= ((WaitForSeconds)w).seconds;
			if (w is WaitForFixedUpdate) return phase == "fixed";
			if (w is WaitForEndOfFrame) return phase == "end";
			if (w is Coroutine) return phase == "update" && ((Coroutine)w).done;
			if (w is WWW) return phase == "update" && ((WWW)w).isDone;
			return phase == "update";
		}

		static void Step(Coroutine co)
		{
			while (!co.done)
			{
				if (co.owner.destroyed) { co.done = true; break; }
				IEnumerator e = co.stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { Report(co.owner, ex); co.done = true; break; }
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) co.done = true;
					continue;
				}
				object y = e.Current;
				if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
				if (y is WaitForSeconds) y = new WaitForSeconds(Time.time + ((WaitForSeconds)y).seconds);
				co.waitFor = y;
				return;
			}
			co.owner.routines.Remove(co);
		}

		static void RunRoutines(string phase)
		{
			foreach (Coroutine co in routines.ToArray())
			{
				// A coroutine of an inactive object is only paused here and goes on once the
				// object is active again, unlike Unity, which stops coroutines when their object
				// is deactivated.
				if (co.done || co.owner.destroyed || !co.owner.go.activeInHierarchy) continue;
				if (Ready(co, phase)) Step(co);
			}
			routines.RemoveAll(c => c.done || c.owner.destroyed);
		}

		static void Each(string method)
		{
			foreach (MonoBehaviour c in Scripts()) if (Live(c)) Message(c, method);
		}

		/// <summary>Runs one frame: Start for new scripts, FixedUpdate, Update, coroutines, LateUpdate, OnGUI, end of frame.</summary>
		public static void Frame()
		{
			foreach (MonoBehaviour c in Scripts())
				if (Live(c) && !c.started) { Awaken(c); c.started = true; Message(c, "Start"); }
			Time.time += Time.deltaTime;
			Input.BeginFrame();
			foreach (var d in delayed.Where(d => d.Key <= Time.time).ToArray()) { delayed.Remove(d); d.Value(); }
			// FixedUpdate runs once each frame here, whatever the time step, while Unity runs it
			// as many times as its fixed step fits into the elapsed time, which can be zero.
			Each("FixedUpdate");
			RunRoutines("fixed");
			Action[] messages = physics.ToArray();
			physics.Clear();
			foreach (Action m in messages) m();
			Each("Update");
			RunRoutines("update");
			Each("LateUpdate");
			GUI.RunFrame(() => Each("OnGUI"));
			RunRoutines("end");
			Input.EndFrame();
			EndFrame();
		}

		static void EndFrame()
		{
			while (destroyQueue.Count > 0)
			{
				Object[] q = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (Object o in q) o.DestroyNow();
			}
			if (levelToLoad != null)
			{
				string level = levelToLoad;
				levelToLoad = null;
				foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) go.DestroyNow();
				routines.Clear();
				delayed.Clear();
				LoadLevel(level);
			}
		}

		/// <summary>Builds a level through the host's LevelBuilder, then wakes its scripts, as a scene load does.</summary>
		public static void LoadLevel(string level)
		{
			Application.loadedLevelName = level;
			building = true;
			try { LevelBuilder(level); }
			finally { building = false; }
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) Activate(go);
		}

		/// <summary>Clears the scene, the time and the input for a new run.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) go.DestroyNow();
			objects.Clear(); routines.Clear(); delayed.Clear(); destroyQueue.Clear(); physics.Clear();
			levelToLoad = null; quit = false; Time.time = 0;
			// Every run starts with empty PlayerPrefs and a 1024 by 768 screen, unlike the player,
			// which keeps its prefs between runs.
			Input.Reset(); GUI.Reset(); PlayerPrefs.DeleteAll(); Errors.Clear();
			Screen.width = 1024; Screen.height = 768;
		}
	}
}
