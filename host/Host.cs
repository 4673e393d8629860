// The start: does the engine's part of running the game. It builds each level as its scene holds it, runs the
// frame loop, and plays the commands it reads, one a line (see README).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
	static GameObject MainObject(params Type[] scripts)
	{
		GameObject main = new GameObject("_MAIN");
		foreach (Type t in scripts) main.AddComponent(t);
		return main;
	}

	// the player, its cameras, and the assets the level's inspector hands the environment
	static void Player(GameObject main)
	{
		Environment_Script env = (Environment_Script)main.GetComponent(typeof(Environment_Script));
		env.water_material = new Material(Shader.Find("FX/Water (simple)"));
		env.sky_reflect = new Cubemap();

		GameObject fpc = new GameObject("First Person Controller");
		fpc.transform.position = new Vector3(0, 1, 0);
		fpc.AddComponent(typeof(CharacterController));
		fpc.AddComponent(typeof(SpielerScript));
		((MouseLook)fpc.AddComponent(typeof(MouseLook))).axes = MouseLook.RotationAxes.MouseX;
		new GameObject("Graphics").transform.parent = fpc.transform;
		GameObject cam = new GameObject("Main Camera");
		cam.transform.parent = fpc.transform;
		cam.transform.localPosition = new Vector3(0, 0.9f, 0);
		cam.AddComponent(typeof(Camera));
		((MouseLook)cam.AddComponent(typeof(MouseLook))).axes = MouseLook.RotationAxes.MouseY;
		((Skybox)cam.AddComponent(typeof(Skybox))).material = new Material(Shader.Find("RenderFX/Skybox Blended"));
		GameObject truckCam = new GameObject("Truck_Camera");
		truckCam.AddComponent(typeof(Camera));
		((Skybox)truckCam.AddComponent(typeof(Skybox))).material = new Material(Shader.Find("RenderFX/Skybox Blended"));
	}

	/// <summary>Builds the named level with the objects and scripts its scene holds.</summary>
	public static void Build(string level)
	{
		switch (level)
		{
			case "setup":
				MainObject(typeof(LanguageScript), typeof(SetupScript));
				break;
			case "main_menu":
				MainObject(typeof(LanguageScript), typeof(ProfilDataScript), typeof(HiscoreScript), typeof(MainMenueScript));
				new GameObject("Camera").AddComponent(typeof(Camera));
				break;
			case "main_game":
				Player(MainObject(typeof(LanguageScript), typeof(ProfilDataScript), typeof(HiscoreScript), typeof(GameScript), typeof(Truck_Script),
					typeof(GameGUIScript), typeof(Environment_Script), typeof(CarSystemScript), typeof(HilfeScript), typeof(OptionScript),
					typeof(RadioScript), typeof(ScreenshotScript), typeof(KompassScript)));
				break;
			case "uebungsplatz":
				Player(MainObject(typeof(LanguageScript), typeof(ProfilDataScript), typeof(HiscoreScript), typeof(Truck_Script), typeof(Environment_Script),
					typeof(HilfeScript), typeof(OptionScript), typeof(RadioScript), typeof(ScreenshotScript), typeof(KompassScript),
					typeof(UebungsplatzScript)));
				break;
			case "splash_ende":
				MainObject(typeof(SplashEndeScript));
				break;
			default:
				throw new ArgumentException("no level " + level);
		}
	}

	/// <summary>Starts a run at the named level.</summary>
	public static void Start(string level)
	{
		Engine.Reset();
		Engine.LevelBuilder = Build;
		Engine.LoadLevel(level);
	}

	public static void Frames(int n)
	{
		for (int i = 0; i < n && !Engine.QuitRequested; i++) Engine.Frame();
	}

	static void Tap(string key)
	{
		Input.Press(key); Frames(1);
		Input.Release(key); Frames(1);
	}

	// Contact as the physics engine reports it, between two colliders: OnTriggerEnter where a trigger takes part,
	// else OnCollisionEnter, to the object's scripts and to those of the object that carries its rigidbody.
	static void Contact(GameObject target, GameObject other)
	{
		Collider mine = target.collider, theirs = other.collider;
		bool trigger = mine.isTrigger || theirs.isTrigger;
		GameObject body = Body(target);
		foreach (GameObject go in body == target ? new[] { target } : new[] { target, body })
		{
			if (trigger) Engine.Send(go, "OnTriggerEnter", theirs);
			else Engine.Send(go, "OnCollisionEnter", new Collision { gameObject = Body(other), collider = theirs, relativeVelocity = new Vector3(0, 0, 10) });
		}
	}

	// the object that carries the rigidbody of a collider's object, else the object itself
	static GameObject Body(GameObject go)
	{
		for (Transform t = go.transform; t != null; t = t.parent)
			if (t.GetComponent(typeof(Rigidbody)) != null) return t.gameObject;
		return go;
	}

	static GameObject Named(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) Console.WriteLine("no object " + name);
		return go;
	}

	/// <summary>Plays one command line; false when the run ends.</summary>
	public static bool Command(string line)
	{
		string[] p = line.Trim().Split(new[] { ' ' }, 2);
		string arg = p.Length > 1 ? p[1] : "";
		string[] a = arg.Split(' ');
		Func<int, float> num = i => float.Parse(a[i], CultureInfo.InvariantCulture);
		switch (p[0])
		{
			case "": case "#": break;
			case "frames": Frames((int)num(0)); break;
			case "mouse": Input.SetMouse(num(0), num(1)); Frames(1); break;
			case "click": Input.SetMouse(num(0), num(1)); Tap("mouse 0"); break;
			case "key": Tap(arg); break;
			case "hold": Input.Press(arg); Frames(1); break;
			case "release": Input.Release(arg); Frames(1); break;
			case "axis": Input.SetAxis(string.Join(" ", a.Take(a.Length - 1)), num(a.Length - 1)); break;
			case "type": GUI.Type(arg.Replace("\\b", "\b")); Frames(1); break;
			case "touch":
				{
					// names may hold spaces: the split is where both parts name an object
					GameObject x = null, y = null;
					for (int i = 1; i < a.Length && (x == null || y == null); i++)
					{
						x = GameObject.Find(string.Join(" ", a.Take(i)));
						y = GameObject.Find(string.Join(" ", a.Skip(i)));
					}
					if (x == null || y == null) Console.WriteLine("no two objects in " + arg);
					else if (x.collider == null || y.collider == null) Console.WriteLine("no contact: " + (x.collider == null ? x : y).name + " has no collider");
					else { Contact(x, y); Contact(y, x); }
					Frames(1);
					break;
				}
			case "mouseup":
				{
					GameObject x = Named(arg);
					if (x != null) Engine.Send(x, "OnMouseUp");
					Frames(1);
					break;
				}
			case "break":
				{
					GameObject x = Named(arg);
					Joint joint = x == null ? null : (Joint)x.GetComponent(typeof(Joint));
					if (joint != null)
					{
						Engine.Send(x, "OnJointBreak", joint.breakForce);
						UnityEngine.Object.Destroy(joint);
					}
					else if (x != null) Console.WriteLine("no joint on " + arg);
					Frames(1);
					break;
				}
			case "screen": foreach (string s in GUI.Drawn) Console.WriteLine(s); break;
			case "quit": return false;
			default: Console.WriteLine("unknown command " + p[0]); break;
		}
		return !Engine.QuitRequested;
	}

	public static int Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : "setup");
		string line;
		while ((line = Console.ReadLine()) != null)
			if (!Command(line)) break;
		return 0;
	}
}
