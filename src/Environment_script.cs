/*
 * Builds and animates the scene's surroundings. Builder methods walk the transform tree under the
 * object named "szene" recursively and pick children by name prefix. They replace or hide leaf
 * marker objects with spawned prefabs such as trees, bushes, lanterns and extras, restyle puddles
 * and water, or collect windmill props and sound zones into 1-based arrays whose counters rise
 * before each store. Init_Environment creates the container objects first, then runs the builders
 * in a fixed order, and Draw_Objekte applies visibility settings from PlayerPrefs. Each frame,
 * Update turns the props, fades sound-zone volumes by camera position and drives a timed crossfade
 * between two skybox texture sets on every registered camera, while Create_Sonne and Make_Horizont
 * set light presets and a horizon ring when called.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class Environment_Script : MonoBehaviour
{
	/// <summary>
	/// Template for water surfaces; Make_Wasser gives each matching object its own new Material
	/// built from it, so changes on one water object do not reach the others or this asset.
	/// </summary>
	public Material water_material;
	/// <summary>
	/// Cubemap set as _Cube on puddles when pfuetze_typ is 2.
	/// </summary>
	public Cubemap sky_reflect;
	
	// ### STANDARD SHADER ###
	private Shader alpha_shader = Shader.Find("Transparent/Diffuse");
	/// <summary>
	/// Shaders are looked up by built-in name when the component is created; the methods below
	/// assign these fields to materials instead of searching again.
	/// </summary>
	private Shader diffuse_shader = Shader.Find("Diffuse");
	private Shader sky_shader = Shader.Find("RenderFX/Skybox");
	/// <summary>
	/// Backs type-2 puddles, with sky_reflect as its cubemap.
	/// </summary>
	private Shader reflect_shader = Shader.Find("Reflective/Diffuse");
	/// <summary>
	/// Two-set blendable skybox shader; Make_Skybox puts it on each camera's Skybox material so
	/// that _Blend can fade between the first texture set and the set whose names end in 2.
	/// </summary>
	private Shader sky_blended = Shader.Find("RenderFX/Skybox Blended");
	
	// ### SKYBOX ###
	private object sky_box = null;
	/// <summary>
	/// Holds the "Main Camera" object once Create_Sonne has run; each light preset sets its camera
	/// background colour.
	/// </summary>
	private object sky_kamera;
	/// <summary>
	/// Cameras registered by Add_Skybox_Kamera; slot 0 stays empty because the count is raised
	/// before each store, so entries live at 1 to anzahl_sky_cam and the array holds up to nine.
	/// </summary>
	private GameObject[] sky_cam_liste = new GameObject[10];
	private int anzahl_sky_cam = 0;
	/// <summary>
	/// Time at which the next blend step may run; 0 means no crossfade is in progress.
	/// </summary>
	private float skybox_change_timer = 0f;
	/// <summary>
	/// Current _Blend value, kept between 0 and 1: 0 shows the first texture set, 1 the set ending
	/// in 2.
	/// </summary>
	private float sky_blender = 0f;
	/// <summary>
	/// Position in the six-step cycle of sky name prefixes that New_Skybox walks, from 1 to 6.
	/// </summary>
	private int skybox_tageszeit = 1;
	/// <summary>
	/// The light object "SUN", found or created by Create_Sonne.
	/// </summary>
	private object sky_sun;
	/// <summary>
	/// Folder name under Resources/skybox for the textures Make_Skybox loads next, such as
	/// "sunset_3".
	/// </summary>
	private string p_skybox;
	/// <summary>
	/// Selects which texture set (1 = base slot names, 2 = slot names ending in 2) receives new
	/// textures and which end the blend moves toward.
	/// </summary>
	private int akt_skybox = 1;
	/// <summary>
	/// Time of the next sky change; 0 means none is scheduled, which holds while a crossfade runs.
	/// </summary>
	private float skybox_timer = 0f;
	/// <summary>
	/// Pause between sky changes: 60 * 3 = 180 seconds.
	/// </summary>
	private float skybox_intervall = 60.0f*3f;
	
	// ### SzeneLampen ###
	private object szene_lampen;
	
	// ### BAUM TEXTUREN ###
	private Texture2D[] baum_tex = new Texture2D[4];
	
	// ### BAUM OBJEKTE ###
	private GameObject[] baum_obj = new GameObject[1000];
	/// <summary>
	/// Number of entries in baum_obj, used 1-based like the other arrays; Make_Baeume sets it back
	/// to 0.
	/// </summary>
	private int baum_anzahl = 0;
	private float baum_timer = 0;
	private int busch_anzahl = 0;
	
	// ### SZENE ###
	private GameObject szene_pflanzen;
	/// <summary>
	/// Containers created by Init_Environment: spawned lanterns go under szene_laternen, plants and
	/// extras under szene_pflanzen, and Draw_Objekte searches each container by name prefix.
	/// </summary>
	private GameObject szene_laternen;
	private GameObject szene_ampeln;
	private GameObject szene_passant;
	/// <summary>
	/// Running number for lantern names laterne_1, laterne_2 and so on; Reset_Laternen finds
	/// lanterns by these names, and since the counter is never set back, a second build continues
	/// the numbering.
	/// </summary>
	private int laterne_nr = 0;
	
	// ### WINDRAD ###
	private GameObject[] obj_windrad = new GameObject[100];
	/// <summary>
	/// Number of props stored in obj_windrad at indices 1 to anzahl_windrad; Update_Windrad returns
	/// at once while it is 0.
	/// </summary>
	private int anzahl_windrad = 0;
	
	// ### PFUETZE ###
	private int pfuetze_typ = 1;
	
	// ### SOUNDPUNKTE ###
	private float soundpunkte_timer = 0f;
	/// <summary>
	/// Each sound zone's ground footprint, with world x as rect x and world z as rect y, kept
	/// parallel to audioSoundpunkt by index.
	/// </summary>
	private Rect[] rectSoundpunkt = new Rect[50];
	private AudioSource[] audioSoundpunkt = new AudioSource[50];
	/// <summary>
	/// Count of sound zones; entries live at 1 to soundpunkte_anzahl in both arrays.
	/// </summary>
	private int soundpunkte_anzahl = 0;
	
	//### IMPORTS ###
	private object game_script;
	
	/// <summary>
	/// Nothing is built here; the scene is set up only when Init_Environment or Init_Umwelt is
	/// called.
	/// </summary>
	public void  Start (){
	}
	/// <summary>
	/// Windmills turn every frame, the skybox checks its two timers, and sound volumes change at
	/// most once per second.
	/// </summary>
	public void  Update (){
		Update_Windrad();
		Update_Skybox();
		
		Update_Soundpunkte();
	}
	
	// ### INIT BAUELEMENTE ###
	public void  Init_Environment (){
		// ### NATUR ###
		Make_BaumTypen();
		
		// ### ARCHTEKTUR ###
		szene_pflanzen = new UnityEngine.GameObject("pflanzen");
		// The containers must exist before the builders run, because spawned objects are parented
		// to them and Draw_Objekte searches them.
		szene_laternen = new UnityEngine.GameObject("laternen");
		szene_ampeln = new UnityEngine.GameObject("ampeln");
		szene_passant = new UnityEngine.GameObject("passanten");
		// Without a "szene" object nothing is built or restyled, but the skybox state below is
		// still initialised.
		var szene = GameObject.Find("szene");
		if (szene != null)
		{
			Make_UBuesche(szene.transform);
			Make_UBaeume(szene.transform);
			Make_Laternen(szene.transform);
			Make_Ampeln(szene.transform);
			Make_Passanten(szene.transform);
			// Runs after the lanterns are spawned so the PlayerPrefs visibility also reaches them.
			Draw_Objekte();
			Find_Windrad(szene.transform);
			// Selects the dark transparent puddle style for the pass that follows.
			pfuetze_typ = 1;
			Make_Pfuetzen(szene.transform);
			Make_Wasser(szene.transform);
			
			Make_Soundpunkte(szene.transform);
		}
		// ### SKYBOX ###
		Init_Skybox();
	}
	
	/// <summary>
	/// Brings back lanterns that Colli_Laterne hid.
	/// </summary>
	public void Reset_Environment()
	{
		Reset_Laternen();
	}
	
	// ### SOUNDPUNKTE ###
	public void Make_Soundpunkte(object obj)
	{
		object g;
		// Depth-first walk: enumerating a Transform yields its direct children, and every child is
		// recursed into whether or not it matched.
		var enumerator = UnityRuntimeServices.GetEnumerator(obj);
		while (enumerator.MoveNext())
		{
			g = enumerator.Current;
			// A leaf whose name begins with "sound" marks a sound zone; the length test comes
			// first so that Substring never runs on names shorter than 5 characters.
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", RuntimeServices.GetProperty(RuntimeServices.GetProperty(g, "name"), "length"), 5)) && RuntimeServices.EqualityOperator(RuntimeServices.Invoke(RuntimeServices.GetProperty(g, "name"), "Substring", new object[]{0, 5}), "sound") && RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(g, "childCount"), 0))
			{
				Make_Soundpunkt(g);
				UnityRuntimeServices.Update(enumerator, g);
				// The marker goes after its footprint has been read; Object.Destroy takes effect
				// after the current frame's update, so the enumeration and the recursive call
				// below still see it.
				UnityEngine.Object.Destroy((UnityEngine.Object)RuntimeServices.Coerce(RuntimeServices.GetProperty(g, "gameObject"), typeof(UnityEngine.Object)));
				UnityRuntimeServices.Update(enumerator, g);
			}
			Make_Soundpunkte(g);
			UnityRuntimeServices.Update(enumerator, g);
		}
	}
	public void Update_Soundpunkte()
	{
		int n1;
		// One pass per second at most; the timer is pushed 1 second ahead after each pass.
		if (Time.time > this.soundpunkte_timer)
		{
			// Only camera x and z are tested against the footprints, so height does not matter.
			float h = Camera.main.transform.position.x;
			float v = Camera.main.transform.position.z;
			for (
				n1 = 1;
				n1<=this.soundpunkte_anzahl;
				n1 = n1+1
			)
			{
				// Inside a zone the volume rises by 0.1 per pass while it is below 0.7, so a
				// fade-in from 0 takes about seven seconds; outside it falls by 0.1 per pass while
				// above 0.
				if (this.Innerhalb(h, v, rectSoundpunkt[RuntimeServices.NormalizeArrayIndex(rectSoundpunkt, n1)]))
				{
					if (audioSoundpunkt[RuntimeServices.NormalizeArrayIndex(audioSoundpunkt, n1)].volume < 0.7f)
					{
						audioSoundpunkt[RuntimeServices.NormalizeArrayIndex(audioSoundpunkt, n1)].volume = audioSoundpunkt[RuntimeServices.NormalizeArrayIndex(audioSoundpunkt, n1)].volume + 0.1f;
					}
				}
				else
				{
					if (audioSoundpunkt[RuntimeServices.NormalizeArrayIndex(audioSoundpunkt, n1)].volume > 0f)
					{
						audioSoundpunkt[RuntimeServices.NormalizeArrayIndex(audioSoundpunkt, n1)].volume = audioSoundpunkt[RuntimeServices.NormalizeArrayIndex(audioSoundpunkt, n1)].volume - 0.1f;
					}
				}
			}
			this.soundpunkte_timer = Time.time + 1f;
		}
	}
	/// <summary>
	/// Tests whether (px, py) lies strictly inside r, px against the x span and py against the y
	/// span; callers pass world x and z.
	/// </summary>
	public bool Innerhalb(object px, object py, Rect r)
	{
		// Example: r = (8, 17, 4, 6), px = 10, py = 20 gives 8 < 10 < 12 and 17 < 20 < 23, so
		// true; px = 12 sits on the edge and gives false.
		if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", px, r.x)) && RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", px, RuntimeServices.InvokeBinaryOperator("op_Addition", r.x, r.width)))) // ### X ###
		{
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", py, r.y)) && RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", py, RuntimeServices.InvokeBinaryOperator("op_Addition", r.y, r.height)))) // ### Z ###
			{
				return true;
			}
			else{
				return false;
			}
		}
		else{
			return false;
		}
	}
	/// <summary>
	/// Turns one marker into a looping AudioSource that starts silent and records the marker's
	/// footprint for Update_Soundpunkte.
	/// </summary>
	public void Make_Soundpunkt(object obj)
	{
		// The token after the first underscore names the clip: "sound_wind" gives audio_name
		// "wind", a new object "audio_wind" and the resource path "sound/wind".
		var tok = UnityRuntimeServices.Invoke(RuntimeServices.GetProperty(obj, "name"), "Split", new object[]{"_"[0]}, typeof(MonoBehaviour));
		
		var audio_name = RuntimeServices.GetSlice(tok, string.Empty, new object[]{1, });
		// The counter rises first, so zones fill slots from 1 upward, matching the 1-based loop in
		// Update_Soundpunkte.
		soundpunkte_anzahl = soundpunkte_anzahl + 1;
		var g = new GameObject((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", "audio_", audio_name), typeof(string)));
		var quelle = (AudioSource)g.AddComponent(typeof(AudioSource));
		var clip = Resources.Load((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", "sound/", audio_name), typeof(string)));
		// Without a clip the source is still stored and its volume is still adjusted, but nothing
		// is played.
		if (clip != null)
		{
			quelle.clip = (AudioClip)clip;
			// Starts at volume 0 so Update_Soundpunkte can fade it in; rolloff 0 removes distance
			// attenuation, so loudness depends only on the footprint test.
			quelle.volume = 0f;
			quelle.loop = true;
			quelle.rolloffFactor = 0;
			quelle.Play();
		}
		
		// ### SPEICHERN ###
		audioSoundpunkt[RuntimeServices.NormalizeArrayIndex(audioSoundpunkt, soundpunkte_anzahl)] = quelle;
		
		// The marker needs a renderer; its world bounds give the zone's width in x and depth in z.
		var w = RuntimeServices.GetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(obj, "renderer"), "bounds"), "size"), "x");
		var h = RuntimeServices.GetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(obj, "renderer"), "bounds"), "size"), "z");
		var ox = RuntimeServices.GetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(obj, "transform"), "position"), "x");
		var oz = RuntimeServices.GetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(obj, "transform"), "position"), "z");
		// The footprint is centred on the marker: position (10, 20) with size 4 by 6 gives Rect(8,
		// 17, 4, 6).
		rectSoundpunkt[RuntimeServices.NormalizeArrayIndex(rectSoundpunkt, soundpunkte_anzahl)] = new Rect(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", ox, RuntimeServices.InvokeBinaryOperator("op_Division", w, 2))), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", oz, RuntimeServices.InvokeBinaryOperator("op_Division", h, 2))), RuntimeServices.UnboxSingle(w), RuntimeServices.UnboxSingle(h));
		
		// ### LOG ###
		var log_text = "Soundpunkt rect: ";
		Debug.Log(RuntimeServices.op_Addition(log_text, rectSoundpunkt[RuntimeServices.NormalizeArrayIndex(rectSoundpunkt, soundpunkte_anzahl)]));
	}
	
	// ### PFUETZE ###
	public void Make_Pfuetzen(object obj)
	{
		object p;
		// Leaves whose names begin with "pfuetze" are restyled in place rather than replaced.
		var enumerator = UnityRuntimeServices.GetEnumerator(obj);
		while (enumerator.MoveNext())
		{
			p = enumerator.Current;
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", RuntimeServices.GetProperty(RuntimeServices.GetProperty(p, "name"), "length"), 7)) && RuntimeServices.EqualityOperator(RuntimeServices.Invoke(RuntimeServices.GetProperty(p, "name"), "Substring", new object[]{0, 7}), "pfuetze") && RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(p, "childCount"), 0))
			{
				// Type 1: transparent diffuse with no texture and black at 30% alpha, giving a
				// dark translucent patch.
				if (pfuetze_typ == 1)
				{
					RuntimeServices.SetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(p, "renderer"), "material"), "shader", alpha_shader);
					UnityRuntimeServices.Update(enumerator, p);
					RuntimeServices.SetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(p, "renderer"), "material"), "mainTexture", null);
					UnityRuntimeServices.Update(enumerator, p);
					RuntimeServices.SetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(p, "renderer"), "material"), "color", new Color(0, 0, 0, 0.3f));
					UnityRuntimeServices.Update(enumerator, p);
				}
				// Type 2: reflective shader with the main texture cleared, sky_reflect as cubemap,
				// a grey tint and a weaker grey reflection colour.
				if (pfuetze_typ == 2)
				{
					RuntimeServices.SetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(p, "renderer"), "material"), "shader", reflect_shader);
					UnityRuntimeServices.Update(enumerator, p);
					UnityRuntimeServices.Invoke(RuntimeServices.GetProperty(RuntimeServices.GetProperty(p, "renderer"), "material"), "SetTexture", new object[]{"_MainTex", null}, typeof(MonoBehaviour));
					UnityRuntimeServices.Update(enumerator, p);
					UnityRuntimeServices.Invoke(RuntimeServices.GetProperty(RuntimeServices.GetProperty(p, "renderer"), "material"), "SetTexture", new object[]{"_Cube", sky_reflect}, typeof(MonoBehaviour));
					UnityRuntimeServices.Update(enumerator, p);
					UnityRuntimeServices.Invoke(RuntimeServices.GetProperty(RuntimeServices.GetProperty(p, "renderer"), "material"), "SetColor", new object[]{"_Color", new Color(0.5f, 0.5f, 0.5f, 0.3f)}, typeof(MonoBehaviour));
					UnityRuntimeServices.Update(enumerator, p);
					UnityRuntimeServices.Invoke(RuntimeServices.GetProperty(RuntimeServices.GetProperty(p, "renderer"), "material"), "SetColor", new object[]{"_ReflectColor", new Color(0.3f, 0.3f, 0.3f, 0.3f)}, typeof(MonoBehaviour));
					UnityRuntimeServices.Update(enumerator, p);
				}
				// A collider, if present, becomes a trigger, so other colliders pass through the
				// puddle while trigger events still fire.
				if (!RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(p, "collider"), null))
				{
					RuntimeServices.SetProperty(RuntimeServices.GetProperty(p, "collider"), "isTrigger", true);
					UnityRuntimeServices.Update(enumerator, p);
				}
			}
			Make_Pfuetzen(p);
			UnityRuntimeServices.Update(enumerator, p);
		}
	}
	
	// ### AUF/ZU ARCHTEKTUR ###
	public void Draw_Objekte()
	{
		// Each category is shown when its PlayerPrefs key holds 1, and a missing key counts as 1;
		// any other stored value hides it.
		if (PlayerPrefs.GetInt("show_baeume", 1) == 1)
		{
			Show_Objekt(szene_pflanzen.transform, "baum", true);
		}
		else{
			Show_Objekt(szene_pflanzen.transform, "baum", false);
		}
		if (PlayerPrefs.GetInt("show_ampeln", 1) == 1)
		{
			Show_Objekt(szene_ampeln.transform, "ampel", true);
		}
		else{
			Show_Objekt(szene_ampeln.transform, "ampel", false);
		}
		if (PlayerPrefs.GetInt("show_lampen", 1) == 1)
		{
			Show_Objekt(szene_laternen.transform, "laterne", true);
		}
		else{
			Show_Objekt(szene_laternen.transform, "laterne", false);
		}
		if (PlayerPrefs.GetInt("show_passant", 1) == 1)
		{
			Show_Objekt(szene_passant.transform, "passant", true);
		}
		else{
			Show_Objekt(szene_passant.transform, "passant", false);
		}
	}
	/// <summary>
	/// Sets renderer.enabled to zustand on every descendant of obj whose name starts with o_name
	/// and that has a renderer; unlike the builders it does not require a leaf and keeps descending
	/// below matches.
	/// </summary>
	public void Show_Objekt(object obj, object o_name, object zustand)
	{
		object a;
		var enumerator = UnityRuntimeServices.GetEnumerator(obj);
		while (enumerator.MoveNext())
		{
			a = enumerator.Current;
			// Prefix test: "laterne_12" matches "laterne", and "baum_gruppe" matches "baum", so
			// tree groups follow the same setting as single trees.
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", RuntimeServices.GetProperty(RuntimeServices.GetProperty(a, "name"), "length"), RuntimeServices.GetProperty(o_name, "length"))) && RuntimeServices.EqualityOperator(RuntimeServices.Invoke(RuntimeServices.GetProperty(a, "name"), "Substring", new object[]{0, RuntimeServices.GetProperty(o_name, "length")}), o_name) && !RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(a, "renderer"), null))
			{
				RuntimeServices.SetProperty(RuntimeServices.GetProperty(a, "renderer"), "enabled", zustand);
				UnityRuntimeServices.Update(enumerator, a);
			}
			Show_Objekt(a, o_name, zustand);
			UnityRuntimeServices.Update(enumerator, a);
		}
	}
	
	// ### WASSER ###
	public void Make_Wasser(object obj)
	{
		object m;
		var enumerator = UnityRuntimeServices.GetEnumerator(obj);
		while (enumerator.MoveNext())
		{
			m = enumerator.Current;
			// Matches any node, leaf or not, whose name starts with "wasser" and whose object has
			// a renderer.
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", RuntimeServices.GetProperty(RuntimeServices.GetProperty(m, "name"), "length"), 6)) && RuntimeServices.EqualityOperator(RuntimeServices.Invoke(RuntimeServices.GetProperty(m, "name"), "Substring", new object[]{0, 6}), "wasser") && !RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(RuntimeServices.GetProperty(m, "gameObject"), "renderer"), null))
			{
				// Each water object gets its own copy of water_material, then a WaterSimple
				// component is added to the same object.
				RuntimeServices.SetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(m, "gameObject"), "renderer"), "material", new Material(water_material));
				UnityRuntimeServices.Update(enumerator, m);
				UnityRuntimeServices.Invoke(RuntimeServices.GetProperty(m, "gameObject"), "AddComponent", new object[]{typeof(WaterSimple)}, typeof(MonoBehaviour));
				UnityRuntimeServices.Update(enumerator, m);
			}
			Make_Wasser(m);
			UnityRuntimeServices.Update(enumerator, m);
		}
	}
	
	// ### WINDRAD ###
	public void Find_Windrad(object obj)
	{
		object prop;
		var enumerator = UnityRuntimeServices.GetEnumerator(obj);
		while (enumerator.MoveNext())
		{
			prop = enumerator.Current;
			// Every node whose name starts with "prop" is collected, leaf or not; it is kept
			// rather than destroyed because Update_Windrad turns it each frame.
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", RuntimeServices.GetProperty(RuntimeServices.GetProperty(prop, "name"), "length"), 4)) && RuntimeServices.EqualityOperator(RuntimeServices.Invoke(RuntimeServices.GetProperty(prop, "name"), "Substring", new object[]{0, 4}), "prop"))
			{
				anzahl_windrad = anzahl_windrad + 1;
				obj_windrad[RuntimeServices.NormalizeArrayIndex(obj_windrad, anzahl_windrad)] = (GameObject)RuntimeServices.Coerce(RuntimeServices.GetProperty(prop, "gameObject"), typeof(GameObject));
				UnityRuntimeServices.Update(enumerator, prop);
				// Random start angle about z from 1 to 359 degrees (integer Random.Range excludes
				// its maximum), so the props do not turn in step.
				var zr = UnityEngine.Random.Range(1, 360);
				// The rotation is read, changed through eulerAngles and written back, because
				// transform.rotation returns a copy.
				var rot = obj_windrad[RuntimeServices.NormalizeArrayIndex(obj_windrad, anzahl_windrad)].transform.rotation;
				var euler = rot.eulerAngles;
				euler.z = zr;
				rot.eulerAngles = euler;
				obj_windrad[RuntimeServices.NormalizeArrayIndex(obj_windrad, anzahl_windrad)].transform.rotation = rot;
			}
			Find_Windrad(prop);
			UnityRuntimeServices.Update(enumerator, prop);
		}
	}
	public void Update_Windrad()
	{
		if (anzahl_windrad == 0) return;
		for (
			int i = 1;
			i<=this.anzahl_windrad;
			i = i+1
		)
		{
			// Adds 10 degrees per second about z, scaled by frame time: at 50 frames per second
			// deltaTime is 0.02, so each frame adds 0.2 degrees.
			float wr1 = obj_windrad[RuntimeServices.NormalizeArrayIndex(obj_windrad, i)].transform.rotation.eulerAngles.z + 10 * Time.deltaTime;
			var rot = obj_windrad[RuntimeServices.NormalizeArrayIndex(obj_windrad, i)].transform.rotation;
			var euler = rot.eulerAngles;
			euler.z = wr1;
			rot.eulerAngles = euler;
			obj_windrad[RuntimeServices.NormalizeArrayIndex(obj_windrad, i)].transform.rotation = rot;
		}
	}
	
	// ### PASSANTEN ###
	public void Make_Passanten(object obj)
	{
		object k;
		var enumerator = UnityRuntimeServices.GetEnumerator(obj);
		while (enumerator.MoveNext())
		{
			k = enumerator.Current;
			// A leaf named "passant..." hands its position to Make_Passant and is then destroyed;
			// Make_Ampeln and Make_Laternen follow the same pattern.
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", RuntimeServices.GetProperty(RuntimeServices.GetProperty(k, "name"), "length"), 7)) && RuntimeServices.EqualityOperator(RuntimeServices.Invoke(RuntimeServices.GetProperty(k, "name"), "Substring", new object[]{0, 7}), "passant") && RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(k, "childCount"), 0))
			{
				Make_Passant(RuntimeServices.GetProperty(RuntimeServices.GetProperty(k, "transform"), "position"));
				UnityRuntimeServices.Update(enumerator, k);
				UnityEngine.Object.Destroy((UnityEngine.Object)RuntimeServices.Coerce(RuntimeServices.GetProperty(k, "gameObject"), typeof(UnityEngine.Object)));
				UnityRuntimeServices.Update(enumerator, k);
			}
			Make_Passanten(k);
			UnityRuntimeServices.Update(enumerator, k);
		}
	}
	public void Make_Passant(object pos)
	{
	}
	
	// ### AMPELN ###
	public void Make_Ampeln(object obj)
	{
		object j;
		var enumerator = UnityRuntimeServices.GetEnumerator(obj);
		while (enumerator.MoveNext())
		{
			j = enumerator.Current;
			// Same marker pattern with the prefix "ampel".
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", RuntimeServices.GetProperty(RuntimeServices.GetProperty(j, "name"), "length"), 5)) && RuntimeServices.EqualityOperator(RuntimeServices.Invoke(RuntimeServices.GetProperty(j, "name"), "Substring", new object[]{0, 5}), "ampel") && RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(j, "childCount"), 0))
			{
				Make_Ampel(RuntimeServices.GetProperty(RuntimeServices.GetProperty(j, "transform"), "position"));
				UnityRuntimeServices.Update(enumerator, j);
				UnityEngine.Object.Destroy((UnityEngine.Object)RuntimeServices.Coerce(RuntimeServices.GetProperty(j, "gameObject"), typeof(UnityEngine.Object)));
				UnityRuntimeServices.Update(enumerator, j);
			}
			Make_Ampeln(j);
			UnityRuntimeServices.Update(enumerator, j);
		}
	}
	public void Make_Ampel(object pos)
	{
	}
	
	// ### LATERNEN ###
	public void Make_Laternen(object obj)
	{
		object i;
		var enumerator = UnityRuntimeServices.GetEnumerator(obj);
		while (enumerator.MoveNext())
		{
			i = enumerator.Current;
			// Only leaves are replaced, so a grouping node whose name starts with "laterne" is
			// kept and searched further.
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", RuntimeServices.GetProperty(RuntimeServices.GetProperty(i, "name"), "length"), 7)) && RuntimeServices.EqualityOperator(RuntimeServices.Invoke(RuntimeServices.GetProperty(i, "name"), "Substring", new object[]{0, 7}), "laterne") && RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(i, "childCount"), 0))
			{
				Make_Laterne(RuntimeServices.GetProperty(RuntimeServices.GetProperty(i, "transform"), "position"));
				UnityRuntimeServices.Update(enumerator, i);
				UnityEngine.Object.Destroy((UnityEngine.Object)RuntimeServices.Coerce(RuntimeServices.GetProperty(i, "gameObject"), typeof(UnityEngine.Object)));
				UnityRuntimeServices.Update(enumerator, i);
			}
			Make_Laternen(i);
			UnityRuntimeServices.Update(enumerator, i);
		}
	}
	public void Make_Laterne(object pos)
	{
		// Loads the lantern prefab from Resources on each call; Instantiate places it at the
		// marker position with no rotation.
		var bl = Resources.Load("3d/objekte/box_laterne");
		var zklon = UnityEngine.Object.Instantiate((UnityEngine.Object)RuntimeServices.Coerce(bl, typeof(UnityEngine.Object)), (UnityEngine.Vector3)pos, Quaternion.identity);
		// This BoxCollider is the one Colli_Laterne later destroys and Reset_Laternen adds again.
		UnityRuntimeServices.Invoke(zklon, "AddComponent", new object[]{typeof(UnityEngine.BoxCollider)}, typeof(MonoBehaviour));
		laterne_nr = laterne_nr + 1;
		// Unique name laterne_N taken from the running counter, so Reset_Laternen can find each
		// lantern with GameObject.Find.
		RuntimeServices.SetProperty(zklon, "name", RuntimeServices.op_Addition("laterne_", laterne_nr));
		UnityRuntimeServices.Invoke(zklon, "AddComponent", new object[]{typeof(look_camera_script)}, typeof(MonoBehaviour));
		var zw1 = 6f;
		// Scale (6/32, 6, 6) = (0.1875, 6, 6): thin in x, 6 units in y and z.
		RuntimeServices.SetProperty(RuntimeServices.GetProperty(zklon, "transform"), "localScale", new UnityEngine.Vector3(zw1 / 32, zw1, zw1));
		// Parenting under szene_laternen brings it within reach of the show_lampen setting in
		// Draw_Objekte.
		RuntimeServices.SetProperty(RuntimeServices.GetProperty(zklon, "transform"), "parent", szene_laternen.transform);
	}
	/// <summary>
	/// Hides a lantern and removes its collider so it no longer collides; the object itself stays
	/// so Reset_Laternen can restore it.
	/// </summary>
	public void Colli_Laterne(GameObject was)
	{
		Debug.Log("Colli Laterne " + was.name);
		was.renderer.enabled = false;
		UnityEngine.Object.Destroy((UnityEngine.Object)RuntimeServices.Coerce(was.collider, typeof(UnityEngine.Object)));
	}
	public void Reset_Laternen()
	{
		// Looks up laterne_1 to laterne_N by name; GameObject.Find returns only active objects,
		// and names not found are skipped.
		for (
			int i = 1;
			i<=this.laterne_nr;
			i = i+1
		)
		{
			var zklon = GameObject.Find(RuntimeServices.op_Addition("laterne_", i));
			if (zklon != null)
			{
				// A collider is added only when none is present, so repeated resets do not stack
				// colliders.
				if (zklon.collider == null) zklon.AddComponent(typeof(BoxCollider));
				zklon.renderer.enabled = true;
			}
		}
	}
	
	// ### 3D ###
	public void Make_UBuesche(object obj)
	{
		object h;
		var enumerator = UnityRuntimeServices.GetEnumerator(obj);
		while (enumerator.MoveNext())
		{
			h = enumerator.Current;
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", RuntimeServices.GetProperty(RuntimeServices.GetProperty(h, "name"), "length"), 5)) && RuntimeServices.EqualityOperator(RuntimeServices.Invoke(RuntimeServices.GetProperty(h, "name"), "Substring", new object[]{0, 5}), "busch") && RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(h, "childCount"), 0))
			{
				// Each bush marker is shifted by up to 1 unit in x and z.
				var bRand = 1f;
				var BuschPos = RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.GetProperty(RuntimeServices.GetProperty(h, "transform"), "position"), new UnityEngine.Vector3(UnityEngine.Random.Range(bRand * -1, bRand), 0, UnityEngine.Random.Range(bRand * -1, bRand)));
				UnityRuntimeServices.Update(enumerator, h);
				// Integer Random.Range(1, 10) gives 1 to 9, so only 7, 8 or 9 spawn a bush, a
				// one-in-three chance; the marker is destroyed either way.
				if (UnityEngine.Random.Range(1, 10) > 6) Make_UBusch((UnityEngine.Vector3)BuschPos);
				UnityEngine.Object.Destroy((UnityEngine.Object)RuntimeServices.Coerce(RuntimeServices.GetProperty(h, "gameObject"), typeof(UnityEngine.Object)));
				UnityRuntimeServices.Update(enumerator, h);
			}
			Make_UBuesche(h);
			UnityRuntimeServices.Update(enumerator, h);
		}
	}
	public void Make_UBusch(UnityEngine.Vector3 pos)
	{
		// Picks Bush5 to Bush8, since integer Random.Range excludes 9.
		var zrand = UnityEngine.Random.Range(5, 8 + 1);
		var zobj = Resources.Load("u_buesche/Bush" + zrand);
		// Uniform scale from 80 to 99, followed by a random heading of 1 to 359 degrees about y.
		var zz = UnityEngine.Random.Range(80, 100);
		var zklon = (GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)RuntimeServices.Coerce(zobj, typeof(UnityEngine.Object)), pos, Quaternion.identity);
		zklon.transform.localScale = new UnityEngine.Vector3(zz, zz, zz);
		var neu_y = UnityEngine.Random.Range(1, 360);
		var rot = zklon.transform.rotation;
		var euler = rot.eulerAngles;
		euler.y = neu_y;
		rot.eulerAngles = euler;
		zklon.transform.rotation = rot;
		// Bushes receive no shadows and are parented under szene_pflanzen with the other plants.
		zklon.renderer.receiveShadows = false;
		zklon.transform.parent = szene_pflanzen.transform;
	}
	public void Make_UBaeume(object obj)
	{
		object g;
		object zTok;
		object zt1;
		var enumerator = UnityRuntimeServices.GetEnumerator(obj);
		while (enumerator.MoveNext())
		{
			g = enumerator.Current;
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", RuntimeServices.GetProperty(RuntimeServices.GetProperty(g, "name"), "length"), 4)) && RuntimeServices.EqualityOperator(RuntimeServices.Invoke(RuntimeServices.GetProperty(g, "name"), "Substring", new object[]{0, 4}), "baum") && RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(g, "childCount"), 0))
			{
				// The name is split on '_': for "baum_3" the token after the first underscore,
				// parsed as an integer, is passed on as the tree type.
				zTok = UnityRuntimeServices.Invoke(RuntimeServices.GetProperty(g, "name"), "Split", new object[]{"_"[0]}, typeof(MonoBehaviour));
				UnityRuntimeServices.Update(enumerator, g);
				zt1 = UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseInt", new object[]{RuntimeServices.GetSlice(zTok, string.Empty, new object[]{1, })}, typeof(MonoBehaviour));
				Make_UBaum((UnityEngine.Vector3)RuntimeServices.GetProperty(RuntimeServices.GetProperty(g, "transform"), "position"), RuntimeServices.UnboxInt32(zt1));
				UnityRuntimeServices.Update(enumerator, g);
				// The marker is removed once the tree has been spawned.
				UnityEngine.Object.Destroy((UnityEngine.Object)RuntimeServices.Coerce(RuntimeServices.GetProperty(g, "gameObject"), typeof(UnityEngine.Object)));
				UnityRuntimeServices.Update(enumerator, g);
			}
			Make_UBaeume(g);
			UnityRuntimeServices.Update(enumerator, g);
		}
	}
	public void Make_UBaum(UnityEngine.Vector3 pos, int typ)
	{
		// typ is overwritten with a random value from 4 to 9 (integer Random.Range excludes 10),
		// so the model comes from cases 4 to 9 whatever value the caller passed.
		typ = UnityEngine.Random.Range(4, 9 + 1);
		var baum_size = 100;
		object obj_baum;
		switch (typ)
		{
		case 1:
			obj_baum = Resources.Load("u_baeume/Sycamore");
			baum_size = UnityEngine.Random.Range(100, 120);
			break;
		case 2:
			obj_baum = Resources.Load("u_baeume/Palm (group)");
			baum_size = UnityEngine.Random.Range(100, 150);
			break;
		case 3:
			obj_baum = Resources.Load("u_baeume/ScotsPineTypeB");
			baum_size = UnityEngine.Random.Range(80, 120);
			break;
		case 4:
			obj_baum = Resources.Load("u_baeume/Sycamore");
			baum_size = UnityEngine.Random.Range(100, 120);
			break;
		case 5:
			obj_baum = Resources.Load("u_baeume/tree21");
			baum_size = UnityEngine.Random.Range(5, 7);
			break;
		case 6:
			obj_baum = Resources.Load("u_baeume/tree22");
			baum_size = UnityEngine.Random.Range(5, 7);
			break;
		case 7:
			obj_baum = Resources.Load("u_baeume/tree23");
			baum_size = UnityEngine.Random.Range(5, 7);
			break;
		case 8:
			obj_baum = Resources.Load("u_baeume/tree24");
			baum_size = UnityEngine.Random.Range(5, 7);
			break;
		case 9:
			obj_baum = Resources.Load("u_baeume/tree25");
			baum_size = UnityEngine.Random.Range(5, 7);
			break;
		default:
			obj_baum = Resources.Load("u_baeume/Sycamore");
			break;
		}
		var zklon = (GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)RuntimeServices.Coerce(obj_baum, typeof(UnityEngine.Object)), pos, Quaternion.identity);
		// A BoxCollider added to an object with a mesh sizes itself to the mesh bounds; x and z
		// are then cut to 30% so only a narrow core collides, while the full height stays.
		zklon.AddComponent(typeof(UnityEngine.BoxCollider));
		var w = ((BoxCollider)zklon.collider).size.x * 0.3f;
		var size_w = ((BoxCollider)zklon.collider).size;
		size_w.x = w;
		((BoxCollider)zklon.collider).size = size_w;
		var h = ((BoxCollider)zklon.collider).size.z * 0.3f;
		var size_h = ((BoxCollider)zklon.collider).size;
		size_h.z = h;
		((BoxCollider)zklon.collider).size = size_h;
		// Named "baum" so the show_baeume setting in Draw_Objekte reaches it under szene_pflanzen.
		zklon.name = "baum";
		// Integer division by 5: baum_size 100 to 119 gives a scale of 20 to 23, while the 5 or 6
		// drawn for tree21 to tree25 gives 1.
		zklon.transform.localScale = new UnityEngine.Vector3(baum_size / 5, baum_size / 5, baum_size / 5);
		var neu_y = UnityEngine.Random.Range(1, 360);
		var rot = zklon.transform.rotation;
		var euler = rot.eulerAngles;
		euler.y = neu_y;
		rot.eulerAngles = euler;
		zklon.transform.rotation = rot;
		zklon.renderer.receiveShadows = false;
		zklon.transform.parent = szene_pflanzen.transform;
	}
	public void Make_Baumgruppen(object obj)
	{
		object f;
		GameObject baum;
		var enumerator = UnityRuntimeServices.GetEnumerator(obj);
		while (enumerator.MoveNext())
		{
			f = enumerator.Current;
			// A leaf named "grbaum..." keeps its place with its renderer turned off, and a
			// tree-group billboard is placed at its position.
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", RuntimeServices.GetProperty(RuntimeServices.GetProperty(f, "name"), "length"), 6)) && RuntimeServices.EqualityOperator(RuntimeServices.Invoke(RuntimeServices.GetProperty(f, "name"), "Substring", new object[]{0, 6}), "grbaum") && RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(f, "childCount"), 0))
			{
				RuntimeServices.SetProperty(RuntimeServices.GetProperty(f, "renderer"), "enabled", false);
				UnityRuntimeServices.Update(enumerator, f);
				baum = Make_Baumgruppe();
				baum.transform.position = (UnityEngine.Vector3)RuntimeServices.GetProperty(RuntimeServices.GetProperty(f, "transform"), "position");
				UnityRuntimeServices.Update(enumerator, f);
				// The facing is computed once here: LookAt toward the main camera, x tilt cleared,
				// 90 degrees added to the heading, then z roll cleared before look_camera_script
				// is attached.
				baum.transform.LookAt(Camera.main.transform);
				var rot1 = baum.transform.rotation;
				var euler1 = rot1.eulerAngles;
				euler1.x = 0;
				rot1.eulerAngles = euler1;
				baum.transform.rotation = rot1;
				var bw2 = baum.transform.rotation.eulerAngles.y + 90;
				var rot2 = baum.transform.rotation;
				var euler2 = rot2.eulerAngles;
				euler2.y = bw2;
				rot2.eulerAngles = euler2;
				baum.transform.rotation = rot2;
				var rot3 = baum.transform.rotation;
				var euler3 = rot3.eulerAngles;
				euler3.z = 0;
				rot3.eulerAngles = euler3;
				baum.transform.rotation = rot3;
				baum.AddComponent(typeof(look_camera_script));
			}
			Make_Baumgruppen(f);
			UnityRuntimeServices.Update(enumerator, f);
		}
	}
	public GameObject Make_Baumgruppe()
	{
		// Spawns one tree-group billboard at the origin, records it in baum_obj and returns it for
		// the caller to position.
		var xObjekt = Resources.Load("baeume/baum");
		baum_anzahl = baum_anzahl + 1;
		baum_obj[RuntimeServices.NormalizeArrayIndex(baum_obj, baum_anzahl)] = (GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)RuntimeServices.Coerce(xObjekt, typeof(UnityEngine.Object)), UnityEngine.Vector3.zero, Quaternion.identity);
		baum_obj[RuntimeServices.NormalizeArrayIndex(baum_obj, baum_anzahl)].transform.parent = szene_pflanzen.transform;
		baum_obj[RuntimeServices.NormalizeArrayIndex(baum_obj, baum_anzahl)].name = "baum_gruppe";
		// Height and depth from 20 to 39, with width 1.5 times that: 30 gives a scale of (45, 30,
		// 30).
		var xbSize = UnityEngine.Random.Range(20, 40);
		var zWidth = xbSize * 1.5f;
		baum_obj[RuntimeServices.NormalizeArrayIndex(baum_obj, baum_anzahl)].transform.localScale = new UnityEngine.Vector3(zWidth, xbSize, xbSize);
		// r1 is 1 or 2, so one of the first two loaded textures is used, with the transparent
		// diffuse shader applying the texture's alpha.
		var r1 = UnityEngine.Random.Range(1, 2 + 1);
		baum_obj[RuntimeServices.NormalizeArrayIndex(baum_obj, baum_anzahl)].renderer.material.shader = alpha_shader;
		baum_obj[RuntimeServices.NormalizeArrayIndex(baum_obj, baum_anzahl)].renderer.material.mainTexture = baum_tex[RuntimeServices.NormalizeArrayIndex(baum_tex, r1)];
		return baum_obj[RuntimeServices.NormalizeArrayIndex(baum_obj, baum_anzahl)];
	}
	public void Make_Baeume()
	{
		// The textures must be loaded before Make_Baum picks from baum_tex.
		Make_BaumTypen();
		// This local is a new container object named "szene_baeume" and is distinct from the field
		// array of the same name.
		var baum_obj = new GameObject("szene_baeume");
		// Starting the counter again means new trees overwrite the earliest slots of the field
		// array.
		baum_anzahl = 0;
		for (
			int i_nr = 1;
			i_nr<=10;
			i_nr = i_nr+1
		)
		{
			// Areas are looked up as baeume_1 to baeume_10; numbers that are not found are
			// skipped.
			var baum_block = GameObject.Find("baeume_" + i_nr);
			if (baum_block != null)
			{
				var baum_w = baum_block.renderer.bounds.size.x;
				var baum_h = baum_block.renderer.bounds.size.z;
				var baum_x = baum_block.transform.position.x;
				var baum_z = baum_block.transform.position.z;
				// The count scales with footprint area: w*h/2000*50/100 = w*h/4000, so a 200 by
				// 100 block gives 5 trees; the result is a float, so 4.5 gives 4 loop passes.
				var baum_cnt = baum_w * baum_h / 2000 * 50 / 100;
				Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Bume verteilen: ", baum_w), " * "), baum_h), " "), baum_cnt));
				// The area block is hidden, and trees are spread at random within its x and z
				// extent at ground height 0.
				baum_block.renderer.enabled = false;
				for (
					int i_cnt = 1;
					i_cnt<=baum_cnt;
					i_cnt = i_cnt+1
				)
				{
					var bklon = Make_Baum(baum_obj);
					var bx = baum_x + UnityEngine.Random.Range(baum_w * -1 / 2, baum_w / 2);
					var bz = baum_z + UnityEngine.Random.Range(baum_h * -1 / 2, baum_h / 2);
					bklon.transform.position = new UnityEngine.Vector3(bx, 0, bz);
					// Same one-time facing toward the camera as in Make_Baumgruppen.
					bklon.transform.LookAt(Camera.main.transform);
					var rot1 = bklon.transform.rotation;
					var euler1 = rot1.eulerAngles;
					euler1.x = 0;
					rot1.eulerAngles = euler1;
					bklon.transform.rotation = rot1;
					var bw2 = bklon.transform.rotation.eulerAngles.y + 90;
					var rot2 = bklon.transform.rotation;
					var euler2 = rot2.eulerAngles;
					euler2.y = bw2;
					rot2.eulerAngles = euler2;
					bklon.transform.rotation = rot2;
					var rot3 = bklon.transform.rotation;
					var euler3 = rot3.eulerAngles;
					euler3.z = 0;
					rot3.eulerAngles = euler3;
					bklon.transform.rotation = rot3;
				}
			}
		}
	}
	/// <summary>
	/// Like Make_Baumgruppe, but parented to par's transform, named "baum" and larger: height 60 to
	/// 99, width 1.5 times that.
	/// </summary>
	public UnityEngine.GameObject Make_Baum(object par)
	{
		var zobj = Resources.Load("baeume/baum");
		baum_anzahl = baum_anzahl + 1;
		baum_obj[RuntimeServices.NormalizeArrayIndex(baum_obj, baum_anzahl)] = (GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)RuntimeServices.Coerce(zobj, typeof(UnityEngine.Object)), UnityEngine.Vector3.zero, Quaternion.identity);
		baum_obj[RuntimeServices.NormalizeArrayIndex(baum_obj, baum_anzahl)].transform.parent = (Transform)RuntimeServices.Coerce(RuntimeServices.GetProperty(par, "transform"), typeof(Transform));
		baum_obj[RuntimeServices.NormalizeArrayIndex(baum_obj, baum_anzahl)].name = "baum";
		var bSize = UnityEngine.Random.Range(60, 100);
		var wdth = bSize * 1.5f;
		baum_obj[RuntimeServices.NormalizeArrayIndex(baum_obj, baum_anzahl)].transform.localScale = new UnityEngine.Vector3(wdth, bSize, bSize);
		var r1 = UnityEngine.Random.Range(1, 2 + 1);
		baum_obj[RuntimeServices.NormalizeArrayIndex(baum_obj, baum_anzahl)].renderer.material.shader = alpha_shader;
		baum_obj[RuntimeServices.NormalizeArrayIndex(baum_obj, baum_anzahl)].renderer.material.mainTexture = baum_tex[RuntimeServices.NormalizeArrayIndex(baum_tex, r1)];
		return baum_obj[RuntimeServices.NormalizeArrayIndex(baum_obj, baum_anzahl)];
	}
	public void Get_Baeume(object obj)
	{
		object g;
		int r1;
		var enumerator = UnityRuntimeServices.GetEnumerator(obj);
		while (enumerator.MoveNext())
		{
			g = enumerator.Current;
			// Adopts existing nodes named "baum..." at any depth, leaf or not, into baum_obj and
			// gives each the transparent shader and one of the first two textures at random;
			// nothing is spawned or removed.
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", RuntimeServices.GetProperty(RuntimeServices.GetProperty(g, "name"), "length"), 4)) && RuntimeServices.EqualityOperator(RuntimeServices.Invoke(RuntimeServices.GetProperty(g, "name"), "Substring", new object[]{0, 4}), "baum"))
			{
				baum_anzahl = baum_anzahl + 1;
				baum_obj[RuntimeServices.NormalizeArrayIndex(baum_obj, baum_anzahl)] = (GameObject)RuntimeServices.Coerce(RuntimeServices.GetProperty(g, "gameObject"), typeof(GameObject));
				UnityRuntimeServices.Update(enumerator, g);
				RuntimeServices.SetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(g, "renderer"), "material"), "shader", alpha_shader);
				UnityRuntimeServices.Update(enumerator, g);
				r1 = UnityEngine.Random.Range(1, 2 + 1);
				RuntimeServices.SetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(g, "renderer"), "material"), "mainTexture", baum_tex[RuntimeServices.NormalizeArrayIndex(baum_tex, r1)]);
				UnityRuntimeServices.Update(enumerator, g);
			}
			Get_Baeume(g);
			UnityRuntimeServices.Update(enumerator, g);
		}
	}
	public void Make_BaumTypen()
	{
		// Fills slots 1 to 3; slot 0 stays empty to match the 1-based picks elsewhere.
		baum_tex[1] = (Texture2D)Resources.Load("baeume/gruppe_1");
		baum_tex[2] = (Texture2D)Resources.Load("baeume/gruppe_2");
		baum_tex[3] = (Texture2D)Resources.Load("baeume/gruppe_3");
	}
	public void Update_Baeume()
	{}
	public void Make_Extra(object obj)
	{
		object g;
		var enumerator = UnityRuntimeServices.GetEnumerator(obj);
		while (enumerator.MoveNext())
		{
			g = enumerator.Current;
			// A leaf named "extra_..." gets a random extra object at its position; the marker is
			// kept but hidden.
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", RuntimeServices.GetProperty(RuntimeServices.GetProperty(g, "name"), "length"), 6)) && RuntimeServices.EqualityOperator(RuntimeServices.Invoke(RuntimeServices.GetProperty(g, "name"), "Substring", new object[]{0, 6}), "extra_") && RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(g, "childCount"), 0))
			{
				Make_ExtraObj((UnityEngine.Vector3)RuntimeServices.GetProperty(RuntimeServices.GetProperty(g, "transform"), "position"));
				UnityRuntimeServices.Update(enumerator, g);
				RuntimeServices.SetProperty(RuntimeServices.GetProperty(g, "renderer"), "enabled", false);
				UnityRuntimeServices.Update(enumerator, g);
			}
			Make_Extra(g);
			UnityRuntimeServices.Update(enumerator, g);
		}
	}
	public void Make_ExtraObj(UnityEngine.Vector3 pos)
	{
		// The level number comes from the rbf_game_script component on the object "_MAIN", which
		// must exist for this call to succeed.
		game_script = GameObject.Find("_MAIN").GetComponent("rbf_game_script");
		var rbf_level = RuntimeServices.GetProperty(game_script, "rbf_nr");
		string extra_liste;
		// Each level from 1 to 10 has its own comma-separated list of prefab names; any other
		// value falls back to blckdrum alone.
		if (RuntimeServices.EqualityOperator(rbf_level, 1)) extra_liste = "blckdrum,fueldrum,oildrum";
		else if (RuntimeServices.EqualityOperator(rbf_level, 2)) extra_liste = "wcrate1,wcrate2,wcrate5";
		else if (RuntimeServices.EqualityOperator(rbf_level, 3)) extra_liste = "wbarrel2,wcrate2";
		else if (RuntimeServices.EqualityOperator(rbf_level, 4)) extra_liste = "blckdrum,wcrate1,wcrate2,wcrate5";
		else if (RuntimeServices.EqualityOperator(rbf_level, 5)) extra_liste = "fueldrum,oildrum,wcrate1";
		else if (RuntimeServices.EqualityOperator(rbf_level, 6)) extra_liste = "wcrate2,wcrate5";
		else if (RuntimeServices.EqualityOperator(rbf_level, 7)) extra_liste = "lcrate,lcrate2";
		else if (RuntimeServices.EqualityOperator(rbf_level, 8)) extra_liste = "blckdrum,fueldrum,oildrum";
		else if (RuntimeServices.EqualityOperator(rbf_level, 9)) extra_liste = "lcrate,lcrate2";
		else if (RuntimeServices.EqualityOperator(rbf_level, 10)) extra_liste = "blckdrum,fueldrum,oildrum";
		else extra_liste = "blckdrum";
		
		var extra_tok = extra_liste.Split(","[0]);
		// Integer Random.Range(0, Length) picks each name with equal chance: level 3 gives
		// wbarrel2 or wcrate2 at 50% each.
		var typ_extra = extra_tok[RuntimeServices.NormalizeArrayIndex(extra_tok, UnityEngine.Random.Range(0, extra_tok.Length))];
		var obj = Resources.Load("extra_obj/" + typ_extra);
		// A missing prefab makes this marker end without any object.
		if (RuntimeServices.EqualityOperator(obj, null)) return;
		var uKlon = (GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)RuntimeServices.Coerce(obj, typeof(UnityEngine.Object)), pos, Quaternion.identity);
		Debug.Log("Extra_Obj: " + typ_extra);
		// Random heading of 1 to 359 degrees about y; the object receives no shadows and goes
		// under szene_pflanzen.
		var bw = UnityEngine.Random.Range(1, 360);
		var rot = uKlon.transform.rotation;
		var euler = rot.eulerAngles;
		euler.y = bw;
		rot.eulerAngles = euler;
		uKlon.transform.rotation = rot;
		uKlon.renderer.receiveShadows = false;
		uKlon.transform.parent = szene_pflanzen.transform;
	}
	public void Init_Umwelt(object was)
	{
		// Other build pass: it needs a "szene" object, replaces szene_pflanzen with a new
		// container named "szene_pflanzen" and spawns only plants and extras.
		var szene = GameObject.Find("szene");
		szene_pflanzen = new UnityEngine.GameObject("szene_pflanzen");
		Make_UBaeume(szene.transform);
		// Make_BaumTypen must come before Make_Baumgruppen, which reads baum_tex; Make_UBaeume
		// does not use these textures, so it may run earlier.
		Make_BaumTypen();
		Make_Baumgruppen(szene.transform);
		Make_UBuesche(szene.transform);
		Make_Extra(szene.transform);
	}
	
	// ### SKYBOX ###
	public void Create_Sonne(object sky_name)
	{
		// Caches the main camera object; the presets below set its camera background colour.
		sky_kamera = GameObject.Find("Main Camera");
		sky_sun = GameObject.Find("SUN");
		// A missing SUN is created once as a point light of range 500 with hard shadows; later
		// calls reuse it and change only its colour, intensity and the scene settings.
		if (RuntimeServices.EqualityOperator(sky_sun, null))
		{
			sky_sun = new UnityEngine.GameObject("SUN");
			UnityRuntimeServices.Invoke(sky_sun, "AddComponent", new object[]{typeof(UnityEngine.Light)}, typeof(MonoBehaviour));
			RuntimeServices.SetProperty(RuntimeServices.GetProperty(sky_sun, "transform"), "position", new UnityEngine.Vector3(180, 200, -30));
			var sun_rotation = ((GameObject)sky_sun).transform.rotation;
			sun_rotation.eulerAngles = new UnityEngine.Vector3(90, 0, 0);
			((GameObject)sky_sun).transform.rotation = sun_rotation;
			RuntimeServices.SetProperty(RuntimeServices.GetProperty(sky_sun, "light"), "attenuate", true);
			RuntimeServices.SetProperty(RuntimeServices.GetProperty(sky_sun, "light"), "type", UnityEngine.LightType.Point);
			RuntimeServices.SetProperty(RuntimeServices.GetProperty(sky_sun, "light"), "range", 500);
			RuntimeServices.SetProperty(RuntimeServices.GetProperty(sky_sun, "light"), "spotAngle", 120);
			RuntimeServices.SetProperty(RuntimeServices.GetProperty(sky_sun, "light"), "shadows", UnityEngine.LightShadows.Hard);
			RuntimeServices.SetProperty(RuntimeServices.GetProperty(sky_sun, "light"), "shadowObjectSizeBias", 1f);
			RuntimeServices.SetProperty(RuntimeServices.GetProperty(sky_sun, "light"), "active", false);
			RuntimeServices.SetProperty(RuntimeServices.GetProperty(sky_sun, "light"), "active", true);
			// Parented to the main camera at its position, then lifted to world y = 200, so the
			// light follows the camera as it moves.
			RuntimeServices.SetProperty(RuntimeServices.GetProperty(sky_sun, "transform"), "parent", Camera.main.transform);
			RuntimeServices.SetProperty(RuntimeServices.GetProperty(sky_sun, "transform"), "position", Camera.main.transform.position);
			var sun_position = ((GameObject)sky_sun).transform.position;
			sun_position.y = 200;
			((GameObject)sky_sun).transform.position = sun_position;
			Debug.Log("SUN angelegt ...");
		}
		else {
			Debug.Log("SUN bereits vorhanden!");
		}
		// Scene lamps are optional; without "szene_lampen" the presets change only sky, light and
		// ambient settings.
		szene_lampen = GameObject.Find("szene_lampen");
		if (RuntimeServices.EqualityOperator(szene_lampen, null)) {
			Debug.Log("Keine szene_lampen gefunden!");
		}
		var sky_name_switch = sky_name;
		// Presets by name: morgen, mittag, abend, nacht and nebel. All but nebel enable the skybox
		// from the last Make_Skybox call; nebel disables it and turns fog on at density 0.01.
		// Abend and nacht switch fog off and lamps on, the other three switch lamps off, and
		// morgen and mittag leave fog as it was.
		if (RuntimeServices.EqualityOperator(sky_name_switch, "morgen"))
		{
			if (!RuntimeServices.EqualityOperator(sky_box, null)) RuntimeServices.SetProperty(sky_box, "enabled", true);
			RuntimeServices.SetProperty(RuntimeServices.GetProperty(sky_kamera, "camera"), "backgroundColor", new Color(0.1f, 0.1f, 0.1f));
			var c1 = 0.1f;
			RuntimeServices.SetProperty(RuntimeServices.GetProperty(sky_sun, "light"), "color", new Color(c1, c1, c1));
			RenderSettings.ambientLight = new UnityEngine.Color(0.5f, 0.3f, 0.3f);
			RuntimeServices.SetProperty(RuntimeServices.GetProperty(sky_sun, "light"), "intensity", 1);
			if (!RuntimeServices.EqualityOperator(szene_lampen, null)) Set_Lampen(RuntimeServices.GetProperty(szene_lampen, "transform"), false);
		}
		else if (RuntimeServices.EqualityOperator(sky_name_switch, "mittag"))
		{
			if (!RuntimeServices.EqualityOperator(sky_box, null)) RuntimeServices.SetProperty(sky_box, "enabled", true);
			RuntimeServices.SetProperty(RuntimeServices.GetProperty(sky_sun, "light"), "color", new Color(0.9f, 0.9f, 0.9f));
			RuntimeServices.SetProperty(RuntimeServices.GetProperty(sky_sun, "light"), "intensity", 3);
			RuntimeServices.SetProperty(RuntimeServices.GetProperty(sky_kamera, "camera"), "backgroundColor", new Color(0.9f, 0.9f, 0.9f));
			RenderSettings.ambientLight = new UnityEngine.Color(0.7f, 0.7f, 0.7f);
			if (!RuntimeServices.EqualityOperator(szene_lampen, null)) Set_Lampen(RuntimeServices.GetProperty(szene_lampen, "transform"), false);
		}
		else if (RuntimeServices.EqualityOperator(sky_name_switch, "abend"))
		{
			if (!RuntimeServices.EqualityOperator(sky_box, null)) RuntimeServices.SetProperty(sky_box, "enabled", true);
			var c4 = 0.6f;
			RuntimeServices.SetProperty(RuntimeServices.GetProperty(sky_kamera, "camera"), "backgroundColor", new Color(c4, c4, c4));
			var c5 = 0.9f;
			RuntimeServices.SetProperty(RuntimeServices.GetProperty(sky_sun, "light"), "color", new Color(c5, c5, c5));
			RuntimeServices.SetProperty(RuntimeServices.GetProperty(sky_sun, "light"), "intensity", 2);
			RenderSettings.fog = false;
			RenderSettings.ambientLight = new UnityEngine.Color(0.3f, 0.3f, 0.3f);
			if (!RuntimeServices.EqualityOperator(szene_lampen, null)) Set_Lampen(RuntimeServices.GetProperty(szene_lampen, "transform"), true);
		}
		else if (RuntimeServices.EqualityOperator(sky_name_switch, "nacht"))
		{
			if (!RuntimeServices.EqualityOperator(sky_box, null)) RuntimeServices.SetProperty(sky_box, "enabled", true);
			// nacht sets no intensity, so the light keeps whatever intensity it had before.
			RuntimeServices.SetProperty(RuntimeServices.GetProperty(sky_kamera, "camera"), "backgroundColor", new Color(0.1f, 0.1f, 0.1f));
			var c8 = 0.1f;
			RuntimeServices.SetProperty(RuntimeServices.GetProperty(sky_sun, "light"), "color", new Color(c8, c8, c8));
			RenderSettings.fog = false;
			RenderSettings.ambientLight = new UnityEngine.Color(0.1f, 0.1f, 0.1f);
			if (!RuntimeServices.EqualityOperator(szene_lampen, null)) Set_Lampen(RuntimeServices.GetProperty(szene_lampen, "transform"), true);
		}
		else if (RuntimeServices.EqualityOperator(sky_name_switch, "nebel"))
		{
			if (!RuntimeServices.EqualityOperator(sky_box, null)) RuntimeServices.SetProperty(sky_box, "enabled", false);
			RuntimeServices.SetProperty(RuntimeServices.GetProperty(sky_sun, "light"), "color", new Color(0.3f, 0.3f, 0.3f));
			RenderSettings.fog = true;
			RenderSettings.fogDensity = 0.01f;
			RuntimeServices.SetProperty(RuntimeServices.GetProperty(sky_kamera, "camera"), "backgroundColor", new Color(0.5f, 0.5f, 0.5f));
			RenderSettings.ambientLight = new UnityEngine.Color(0.4f, 0.4f, 0.4f);
			if (!RuntimeServices.EqualityOperator(szene_lampen, null)) Set_Lampen(RuntimeServices.GetProperty(szene_lampen, "transform"), false);
		}
		else
		{
			// Any other name only sets a pale light at intensity 0.5, leaving sky, fog, ambient
			// light and lamps unchanged.
			RuntimeServices.SetProperty(RuntimeServices.GetProperty(sky_sun, "light"), "color", new Color(0.9f, 0.9f, 0.9f));
			RuntimeServices.SetProperty(RuntimeServices.GetProperty(sky_sun, "light"), "intensity", 0.5f);
		}
	}
	public void Set_Lampen(object obj, object zustand)
	{
		object e;
		var enumerator = UnityRuntimeServices.GetEnumerator(obj);
		while (enumerator.MoveNext())
		{
			e = enumerator.Current;
			// Exact name match on "spot_light" at any depth; the walk continues below matches, and
			// zustand is written to each match's active flag.
			if (RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(e, "name"), "spot_light"))
			{
				RuntimeServices.SetProperty(e, "active", zustand);
				UnityRuntimeServices.Update(enumerator, e);
			}
			Set_Lampen(e, zustand);
			UnityRuntimeServices.Update(enumerator, e);
		}
	}
	public void Update_Skybox()
	{
		// When the change timer expires, New_Skybox loads the next sky and starts the crossfade; 0
		// means nothing is scheduled, and clearing it here makes the change fire only once.
		if (Time.time > this.skybox_timer && this.skybox_timer > 0f)
		{
			skybox_timer = 0f;
			New_Skybox();
		}
		// The crossfade moves 0.01 per step, with at least 0.1 seconds between steps: 100 steps
		// take about 10 seconds, and one more step that finds the limit already reached ends the
		// fade.
		if (this.skybox_change_timer != 0f && Time.time > this.skybox_change_timer)
		{
			var ende = false;
			if (this.akt_skybox == 2)
			{
				// akt_skybox 2 moves toward blend 1, the set ending in 2, and 1 moves back toward
				// 0; the clamps remove float overshoot from repeated 0.01 steps.
				if (this.sky_blender < 1f) this.sky_blender += 0.01f; else ende = true;
				if (this.sky_blender > 1f) this.sky_blender = 1;
			}
			if (this.akt_skybox == 1)
			{
				if (this.sky_blender > 0f) this.sky_blender -= 0.01f; else ende = true;
				if (this.sky_blender < 0f) this.sky_blender = 0;
			}
			int n1;
			for (
				n1 = 1;
				n1<=this.anzahl_sky_cam;
				n1 = n1+1
			)
			{
				// The same blend value goes to the Skybox material of every registered camera.
				UnityRuntimeServices.Invoke(RuntimeServices.GetProperty(sky_cam_liste[RuntimeServices.NormalizeArrayIndex(sky_cam_liste, n1)].camera.GetComponent(typeof(Skybox)), "material"), "SetFloat", new object[]{"_Blend", this.sky_blender}, typeof(MonoBehaviour));
			}
			if (!ende) this.skybox_change_timer = Time.time + 0.1f; else {
				// When finished, the fade stops and the next sky change is scheduled
				// skybox_intervall (180 seconds) from now.
				this.skybox_change_timer = 0f;
				this.skybox_timer = Time.time + this.skybox_intervall;
			}
		}
	}
	public void Init_Skybox()
	{
		// Starts with a sunset sky, sunset_1 to sunset_4, in set 1 at blend 0; no textures load
		// here, since each camera gets them from Make_Skybox when Add_Skybox_Kamera registers it.
		this.p_skybox = RuntimeServices.op_Addition("sunset_", UnityEngine.Random.Range(1, 4 + 1));
		this.akt_skybox = 1;
		this.skybox_change_timer = 0f;
		this.sky_blender = 0f;
		this.skybox_tageszeit = 1;
		// First sky change 180 seconds from now.
		this.skybox_timer = Time.time + this.skybox_intervall;
	}
	public void Add_Skybox_Kamera(GameObject was)
	{
		var gef_skycam = false;
		int i_cam;
		for (
			i_cam = 1;
			i_cam<=this.anzahl_sky_cam;
			i_cam = i_cam+1
		)
		{
			// Duplicates are found by reference, so registering the same camera twice loads its
			// skybox only once.
			if (sky_cam_liste[RuntimeServices.NormalizeArrayIndex(sky_cam_liste, i_cam)] == was) gef_skycam = true;
		}
		if (!gef_skycam)
		{
			anzahl_sky_cam = anzahl_sky_cam + 1;
			// Stored at the raised count, like the other 1-based lists.
			sky_cam_liste[RuntimeServices.NormalizeArrayIndex(sky_cam_liste, anzahl_sky_cam)] = was;
			Debug.Log(RuntimeServices.op_Addition("*** Add_Skybox_Kamera ", was.name));
			// The new camera gets the current p_skybox in the current akt_skybox set right away.
			Make_Skybox(sky_cam_liste[RuntimeServices.NormalizeArrayIndex(sky_cam_liste, anzahl_sky_cam)]);
		}
	}
	public void New_Skybox()
	{
		// Flipping the set before loading keeps the fade seamless: at blend 0 the first set is
		// visible, so new textures go into the set ending in 2 and the blend moves to 1; the next
		// call loads into the first set while the other is on screen.
		if (this.akt_skybox == 1) this.akt_skybox = 2; else this.akt_skybox = 1;
		// Cycles through 1 to 6 and back to 1.
		this.skybox_tageszeit = this.skybox_tageszeit + 1;
		if (this.skybox_tageszeit > 6) this.skybox_tageszeit = 1;
		var tageszeit = this.skybox_tageszeit;
		// Each step picks one of four variants of its sky type: tageszeit 2 with a roll of 3 gives
		// "cirrus_3".
		if (tageszeit == 1) this.p_skybox = RuntimeServices.op_Addition("sunset_", UnityEngine.Random.Range(1, 4 + 1)); else if (tageszeit == 2) this.p_skybox = RuntimeServices.op_Addition("cirrus_", UnityEngine.Random.Range(1, 4 + 1)); else if (tageszeit == 3) this.p_skybox = RuntimeServices.op_Addition("blueclear_", UnityEngine.Random.Range(1, 4 + 1)); else if (tageszeit == 4) this.p_skybox = RuntimeServices.op_Addition("bluecloud_", UnityEngine.Random.Range(1, 4 + 1)); else if (tageszeit == 5) this.p_skybox = RuntimeServices.op_Addition("altostratus_", UnityEngine.Random.Range(1, 4 + 1)); else if (tageszeit == 6) this.p_skybox = RuntimeServices.op_Addition("dusk_", UnityEngine.Random.Range(1, 4 + 1));
		int n1;
		for (
			n1 = 1;
			n1<=this.anzahl_sky_cam;
			n1 = n1+1
		)
		{
			Make_Skybox(sky_cam_liste[RuntimeServices.NormalizeArrayIndex(sky_cam_liste, n1)]);
		}
		// Setting the change timer to now starts the crossfade on the next frame in which
		// Time.time has advanced.
		this.skybox_change_timer = Time.time;
	}
	public void Make_Skybox(GameObject cam)
	{
		// Needs a Skybox component on the camera's object; the first face texture doubles as a
		// test that the sky folder exists.
		object sbox = cam.camera.GetComponent(typeof(Skybox));
		var test1 = Resources.Load("skybox/" + this.p_skybox + "/f 0002");
		if (!RuntimeServices.EqualityOperator(sbox, null) && RuntimeServices.ToBool(test1))
		{
			// Files map f 0001 to right, f 0002 to front, f 0003 to left, f 0004 to back, f 0005
			// to up and f 0006 to down; 0001 to 0005 must all exist when 0002 does, because their
			// wrap mode is set without a check, while 0006 is optional.
			var f = (Texture2D)Resources.Load("skybox/" + this.p_skybox + "/f 0002");
			var b = (Texture2D)Resources.Load("skybox/" + this.p_skybox + "/f 0004");
			var l = (Texture2D)Resources.Load("skybox/" + this.p_skybox + "/f 0003");
			var r = (Texture2D)Resources.Load("skybox/" + this.p_skybox + "/f 0001");
			var u = (Texture2D)Resources.Load("skybox/" + this.p_skybox + "/f 0005");
			var d = (Texture2D)Resources.Load("skybox/" + this.p_skybox + "/f 0006");
			// Clamp wrap stops edge pixels from blending with the opposite edge, which would
			// otherwise show as seams where the faces meet.
			f.wrapMode = TextureWrapMode.Clamp;
			r.wrapMode = TextureWrapMode.Clamp;
			l.wrapMode = TextureWrapMode.Clamp;
			b.wrapMode = TextureWrapMode.Clamp;
			u.wrapMode = TextureWrapMode.Clamp;
			// The blended shader is set on each call so that _Blend can choose between the two
			// texture sets.
			RuntimeServices.SetProperty(RuntimeServices.GetProperty(sbox, "material"), "shader", sky_blended);
			// Only the set chosen by akt_skybox is overwritten, so the set now on screen stays
			// intact during the next fade.
			if (this.akt_skybox == 1)
			{
				UnityRuntimeServices.Invoke(RuntimeServices.GetProperty(sbox, "material"), "SetTexture", new object[]{"_FrontTex", f}, typeof(MonoBehaviour));
				UnityRuntimeServices.Invoke(RuntimeServices.GetProperty(sbox, "material"), "SetTexture", new object[]{"_BackTex", b}, typeof(MonoBehaviour));
				UnityRuntimeServices.Invoke(RuntimeServices.GetProperty(sbox, "material"), "SetTexture", new object[]{"_LeftTex", l}, typeof(MonoBehaviour));
				UnityRuntimeServices.Invoke(RuntimeServices.GetProperty(sbox, "material"), "SetTexture", new object[]{"_RightTex", r}, typeof(MonoBehaviour));
				UnityRuntimeServices.Invoke(RuntimeServices.GetProperty(sbox, "material"), "SetTexture", new object[]{"_UpTex", u}, typeof(MonoBehaviour));
			}
			if (this.akt_skybox == 2)
			{
				UnityRuntimeServices.Invoke(RuntimeServices.GetProperty(sbox, "material"), "SetTexture", new object[]{"_FrontTex2", f}, typeof(MonoBehaviour));
				UnityRuntimeServices.Invoke(RuntimeServices.GetProperty(sbox, "material"), "SetTexture", new object[]{"_BackTex2", b}, typeof(MonoBehaviour));
				UnityRuntimeServices.Invoke(RuntimeServices.GetProperty(sbox, "material"), "SetTexture", new object[]{"_LeftTex2", l}, typeof(MonoBehaviour));
				UnityRuntimeServices.Invoke(RuntimeServices.GetProperty(sbox, "material"), "SetTexture", new object[]{"_RightTex2", r}, typeof(MonoBehaviour));
				UnityRuntimeServices.Invoke(RuntimeServices.GetProperty(sbox, "material"), "SetTexture", new object[]{"_UpTex2", u}, typeof(MonoBehaviour));
			}
			UnityRuntimeServices.Invoke(RuntimeServices.GetProperty(sbox, "material"), "SetFloat", new object[]{"_Blend", this.sky_blender}, typeof(MonoBehaviour));
			if (d != null)
			{
				UnityRuntimeServices.Invoke(RuntimeServices.GetProperty(sbox, "material"), "SetTexture", new object[]{"_DownTex", d}, typeof(MonoBehaviour));
				d.wrapMode = TextureWrapMode.Clamp;
			}
		}
		else {
			// If the camera has a Skybox but the sky folder is missing, the Skybox is disabled;
			// each missing piece is logged.
			if (!RuntimeServices.EqualityOperator(sbox, null)) RuntimeServices.SetProperty(sbox, "enabled", false);
			if (RuntimeServices.EqualityOperator(sbox, null)) Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Skybox Objekt Cam: ", cam.name), "  nicht gefunden!!!!"));
			if (RuntimeServices.EqualityOperator(test1, null)) Debug.Log(RuntimeServices.op_Addition("Skybox nicht gefunden: ", this.p_skybox));
		}
		// The last camera handled is remembered as sky_box, which Create_Sonne enables or
		// disables.
		this.sky_box = sbox;
	}
	
	// ### HORIZONT ###
	public void Make_Horizont(object p_horizont)
	{
		// The far clip plane is raised to 100000 before the folder test, so it changes even when
		// no horizon is built.
		GameObject.Find("Main Camera").camera.farClipPlane = 100000;
		// Texture "1" in the horizon folder is the existence test; without it nothing is created.
		var test1 = Resources.Load((String)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "horizont/", p_horizont), "/1"), typeof(String)));
		if (!RuntimeServices.ToBool(test1)) return;
		var zobj = (GameObject)Resources.Load("horizont/hrz");
		var zklon = UnityEngine.Object.Instantiate((UnityEngine.Object)zobj, new Vector3(0, 0, 0), Quaternion.identity);
		RuntimeServices.SetProperty(zklon, "name", "horizont");
		var ww = 10000;
		RuntimeServices.SetProperty(RuntimeServices.GetProperty(zklon, "transform"), "localScale", new UnityEngine.Vector3(ww, ww, ww));
		// Array of 4 used from index 1; textures 1 to 3 must all exist because their wrap mode is
		// set without a null check.
		var t1 = new UnityEngine.Texture2D[3 + 1];
		int xj;
		for (
			xj = 1;
			xj<=3;
			xj = xj+1
		)
		{
			t1[RuntimeServices.NormalizeArrayIndex(t1, xj)] = (Texture2D)Resources.Load((String)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "horizont/", p_horizont), "/"), xj), typeof(String)));
			// Repeat wrap is what lets the 10 by 5 tiling set below cover the ring.
			t1[RuntimeServices.NormalizeArrayIndex(t1, xj)].wrapMode = TextureWrapMode.Repeat;
		}
		// j cycles 1, 2, 3 only over rings that exist: with Ebene.1 to Ebene.11 all present they
		// get textures 1,2,3,1,2,3,1,2,3,1,2, and a missing ring does not advance j.
		var j = 1;
		xj = 1;
		for (
			;
			xj<=11;
			xj = xj+1
		)
		{
			var zRing = UnityRuntimeServices.Invoke(zklon, "Find", new object[]{RuntimeServices.op_Addition("Ebene.", xj.ToString())}, typeof(MonoBehaviour));
			if (!RuntimeServices.EqualityOperator(zRing, null))
			{
				RuntimeServices.SetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(zRing, "renderer"), "material"), "shader", alpha_shader);
				RuntimeServices.SetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(zRing, "renderer"), "material"), "mainTexture", t1[RuntimeServices.NormalizeArrayIndex(t1, j)]);
				RuntimeServices.SetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(zRing, "renderer"), "material"), "mainTextureScale", new UnityEngine.Vector2(10, 5));
				// Horizon rings neither cast nor receive shadows.
				RuntimeServices.SetProperty(RuntimeServices.GetProperty(zRing, "renderer"), "castShadows", false);
				RuntimeServices.SetProperty(RuntimeServices.GetProperty(zRing, "renderer"), "receiveShadows", false);
				j = j + 1;
				if (j > 3) j = 1;
			}
		}
	}
}
