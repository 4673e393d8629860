/*
 * Drives a player-controlled truck and trailer in a Unity scene. It spawns truck and trailer
 * prefabs and fits them with rigidbodies, wheel colliders and audio sources. It couples them with
 * a CharacterJoint and turns keyboard, mouse and joystick input into steering, motor torque and
 * brake torque. Update changes the driving state (target speed, steer angle, fuel), LateUpdate
 * then moves the chase camera and the direction arrow, and OnGUI draws the steering bar,
 * speedometer and mirror images. akt_truck and akt_trailer are the shared switch: zero means
 * nothing is driven or attached, and most per-frame work is skipped. Game mode, mission, money and
 * stored fuel live in other components reached through calls whose names are resolved only at run
 * time.
 */
using Boo.Lang;
using Boo.Lang.Runtime;
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Awake and Start fetch the language, game, GUI, profile and hiscore components with GetComponent
/// on this same GameObject, so those components must sit next to this one; any that are missing
/// stay null, and several methods treat a null game component as free driving.
/// </summary>
[Serializable]
public class Truck_Script : MonoBehaviour
{
    private Shader sky_shader;
    /// <summary>
    /// Applied to the fuel points and the target field so that the alpha of the colours set on them
    /// each frame shows as transparency.
    /// </summary>
    private Shader alpha_shader;
    /// <summary>
    /// Built in Awake by Make_TruckPhysics and assigned to every wheel collider in Init_Wheel, so
    /// Awake must have run before any truck or trailer is spawned.
    /// </summary>
    private PhysicMaterial mat_wheel;
    /// <summary>
    /// Visual wheel meshes of the active truck, found by child path under "truck_N". The second
    /// rear pair may be absent, which Update_Wheels and Update_Suspension allow for with null
    /// checks.
    /// </summary>
    private GameObject wheelFL;
    private GameObject wheelFR;
    private GameObject wheelRL1;
    private GameObject wheelRR1;
    private GameObject wheelRL2;
    private GameObject wheelRR2;
    /// <summary>
    /// Indexed from 1 up to trailerAnzahlWheel with slot 0 left empty, matching the child names
    /// Wheel1, Wheel2 and so on.
    /// </summary>
    private GameObject[] wheelTrailer;
    /// <summary>
    /// Colliders paired with the meshes above. cc_wheelFL is also the speed sensor: its rpm divided
    /// by 5 serves as the measured speed in Update_Truck, Update_Motor and Draw_Tacho.
    /// </summary>
    private WheelCollider cc_wheelFL;
    private WheelCollider cc_wheelFR;
    private WheelCollider cc_wheelRL1;
    private WheelCollider cc_wheelRR1;
    private WheelCollider cc_wheelRL2;
    private WheelCollider cc_wheelRR2;
    /// <summary>
    /// Parallel to wheelTrailer. An entry is null where that trailer wheel has no collider, and
    /// Update_Suspension skips null entries.
    /// </summary>
    private WheelCollider[] cc_wheelTrailer;
    private GameObject[] trailerWheel;
    /// <summary>
    /// Number of WheelK children found on the current trailer; every trailer-wheel loop runs from 1
    /// to this value.
    /// </summary>
    private int trailerAnzahlWheel;
    private GameObject main_cam;
    public GameObject objTruck;
    public GameObject objTrailer;
    /// <summary>
    /// Target speed in the same units as cc_wheelFL.rpm / 5. Input raises or lowers it,
    /// Update_Motor clamps it to ±60 (±30 with a trailer), and a negative value means reverse.
    /// </summary>
    private float truck_speed;
    private float neu_truck_speed;
    private float rad_einschlag;
    /// <summary>
    /// Steering limit in degrees, recomputed every frame in Update_Truck from the measured speed
    /// and also used as the range of the steering bar.
    /// </summary>
    private float max_lenk_achse;
    /// <summary>
    /// Current steer angle in degrees, applied to both front colliders. It moves toward the input
    /// at 30 degrees per second and returns to 0 when the input is released.
    /// </summary>
    private float lenk_achse;
    /// <summary>
    /// Accumulated roll angle in degrees that Update_Wheels applies to every wheel mesh so the
    /// wheels appear to spin.
    /// </summary>
    private float RotationValue;
    private float motor_rpm;
    private int motor_gear;
    /// <summary>
    /// Each of the four audio arrays has 11 slots and is indexed directly by truck or trailer
    /// number, so numbers 1 to 10 fit.
    /// </summary>
    private AudioSource[] truck_audio;
    public AudioSource[] wheels_audio;
    private AudioSource[] reverse_audio;
    private AudioSource[] trailer_audio;
    /// <summary>
    /// Number of the truck being driven. 0 means the player is on foot, and most per-frame methods
    /// do nothing in that case.
    /// </summary>
    public int akt_truck;
    /// <summary>
    /// Number of the attached trailer, taken from the trailer object's name. 0 means no trailer,
    /// which also raises the speed cap from 30 to 60.
    /// </summary>
    public int akt_trailer;
    /// <summary>
    /// Fuel level on a 0 to 100 scale. Fuel points cap it at 100 and consumption floors it at 0.
    /// Hole_Tankstand loads it per truck and Setze_Tankstand saves it.
    /// </summary>
    private float akt_tank;
    /// <summary>
    /// Cargo name per trailer number, recorded by Init_Ladung so that Check_Kupplung can load the
    /// same cargo again after re-creating the trailer.
    /// </summary>
    private string[] trailer_ladung;
    /// <summary>
    /// While true, Update_Motor forces the target speed to 0 and holds the front wheels with brake
    /// torque 1000 every frame. Only acceleration or reverse input in Update_Truck clears it.
    /// </summary>
    private bool truck_brake;
    /// <summary>
    /// Time.time at which Update_Fahrdaten next samples distance and fuel; it is advanced by 1
    /// after each sample.
    /// </summary>
    private float timer_fahrdaten;
    /// <summary>
    /// Whole units driven since Reset_Fahrdaten, the truncated value of fahr_strecke.
    /// </summary>
    public int fahr_meter;
    private float fahr_strecke;
    /// <summary>
    /// Truck position at the previous once-per-second sample; distance and fuel use come from the
    /// gap between it and the current position.
    /// </summary>
    private Vector3 last_pos;
    private Texture2D bmpTacho;
    private float tacho_angle;
    private Texture2D bmpTachoNadel;
    private float tacho_breite;
    private float tacho_hoehe;
    /// <summary>
    /// Ratio between the tacho artwork coordinates (1024 wide) and the drawn width. With a width of
    /// 400 it is 2.56, so an artwork offset of 503 becomes about 196.5 pixels.
    /// </summary>
    private float tf;
    private int tacho_x;
    private int tacho_y;
    /// <summary>
    /// Draw_Rueckspiegel draws nothing while this is false.
    /// </summary>
    private bool rspiegel_an;
    /// <summary>
    /// Mirror camera objects held as object. They are created by Init_Rueckspiegel and destroyed by
    /// Destroy_Rueckspiegel, and while the first one is null no mirrors are drawn.
    /// </summary>
    private object rspiegel1_cam;
    /// <summary>
    /// 128 by 256 render targets of the two mirror cameras; Draw_Rueckspiegel draws them on screen
    /// through each camera's targetTexture.
    /// </summary>
    private RenderTexture rspiegel1_tex;
    private object rspiegel2_cam;
    private RenderTexture rspiegel2_tex;
    private Texture2D bmpMinicamHG;
    private Texture2D rspiegel1_spr;
    private Texture2D rspiegel2_spr;
    /// <summary>
    /// Found by name in Awake and kept inactive except while a truck is driven. The direction arrow
    /// is parented to it.
    /// </summary>
    public GameObject truck_camera;
    /// <summary>
    /// Preset offset in the target's local axes and preset Euler rotation chosen by Kamera_Pos for
    /// the current camera number.
    /// </summary>
    private Vector3 truck_cam_zusatz_pos;
    private Vector3 truck_cam_zusatz_rot;
    /// <summary>
    /// Player adjustments on top of the preset: zoom along the camera's forward axis and yaw around
    /// world up. Both accumulate with deltaTime scaling and are reset to 0 by Kamera_Pos.
    /// </summary>
    private float truck_spieler_zoom;
    private float truck_spieler_rotate;
    private Vector3 alt_truck_camera_pos;
    private Vector3 alt_truck_camera_rot;
    /// <summary>
    /// Camera preset from 1 to 9, chosen with the digit keys. Presets 8 and 9 follow the trailer
    /// when one is attached.
    /// </summary>
    private int truck_camera_nr;
    /// <summary>
    /// When true, the next Update_Truck_Kamera call puts the camera straight on its target pose
    /// instead of smoothing, then clears the flag.
    /// </summary>
    private bool kamera_sofort;
    /// <summary>
    /// On-foot player objects, switched off while driving and back on at the exit point.
    /// </summary>
    public GameObject FPC;
    public GameObject FPC_camera;
    private GameObject FPC_graphics;
    /// <summary>
    /// Parking target for the trailer. Update_Zielfeld stops checking once this is set to null
    /// after a successful stop.
    /// </summary>
    private GameObject objZielfeld;
    /// <summary>
    /// Update only calls Update_Zielfeld once Time.time is past this value.
    /// </summary>
    private float timer_zielfeld;
    private bool zielfeld_ok;
    /// <summary>
    /// Arrow instance that hangs in front of the truck camera and turns toward zielPfeil.
    /// </summary>
    private GameObject hdlPfeil;
    private GameObject zielPfeil;
    /// <summary>
    /// Number of fuel points collected by Create_TP, stored in obj_tankpunkt from index 1. The
    /// array has 50 slots, so 49 points fit.
    /// </summary>
    private int anzahl_tankpunkte;
    /// <summary>
    /// Fuel points are checked and recoloured only every 0.5 seconds, and blink_tankpunkte flips at
    /// each check to make them blink.
    /// </summary>
    private float timer_tankpunkte;
    private bool blink_tankpunkte;
    private GameObject[] obj_tankpunkt;
    /// <summary>
    /// Components reached by name at run time. scriptGame being null is treated as free driving
    /// without missions or money.
    /// </summary>
    private object scriptGame;
    private object gui_script;
    private object scriptProfile;
    private object scriptHiscore;
    private object scriptLang;

    /// <summary>
    /// Each array is sized as "count + 1" so 1-based truck, trailer and wheel numbers up to that
    /// count can index it directly. The fuel level starts at 10 until Hole_Tankstand loads a stored
    /// value.
    /// </summary>
    public Truck_Script()
    {
        sky_shader = Shader.Find("RenderFX/Skybox");
        alpha_shader = Shader.Find("Transparent/Diffuse");
        wheelTrailer = new GameObject[30 + 1];
        cc_wheelTrailer = new WheelCollider[30 + 1];
        trailerWheel = new GameObject[40 + 1];
        trailerAnzahlWheel = 0;
        truck_speed = 0f;
        neu_truck_speed = 0f;
        rad_einschlag = 0f;
        lenk_achse = 0f;
        RotationValue = 0f;
        motor_rpm = 0f;
        motor_gear = -1;
        truck_audio = new AudioSource[10 + 1];
        wheels_audio = new AudioSource[10 + 1];
        reverse_audio = new AudioSource[10 + 1];
        trailer_audio = new AudioSource[10 + 1];
        akt_truck = 0;
        akt_trailer = 0;
        akt_tank = 10f;
        trailer_ladung = new string[10 + 1];
        truck_brake = false;
        timer_fahrdaten = 0f;
        fahr_meter = 0;
        tacho_angle = 0f;
        rspiegel_an = true;
        truck_spieler_zoom = 0f;
        truck_spieler_rotate = 0f;
        truck_camera_nr = 1;
        kamera_sofort = true;
        timer_zielfeld = 0f;
        zielfeld_ok = false;
        anzahl_tankpunkte = 0;
        timer_tankpunkte = 0f;
        blink_tankpunkte = true;
        obj_tankpunkt = new GameObject[50];
    }

    /// <summary>
    /// Runs before any Start. It finds the truck camera and the on-foot player by scene name, hides
    /// the camera, and builds the wheel material. Start depends on this order, because
    /// Make_RichtungsPfeil parents the arrow to truck_camera.
    /// </summary>
    public void Awake()
    {
        scriptLang = GetComponent("LanguageScript");
        truck_camera = GameObject.Find("Truck_Camera");
        truck_camera.active = false;
        FPC = GameObject.Find("First Person Controller");
        FPC_graphics = GameObject.Find("First Person Controller/Graphics");
        FPC_camera = GameObject.Find("Main Camera");
        Make_TruckPhysics();
    }

    /// <summary>
    /// Resolves the other components, loads the default dashboard textures, spawns the hidden
    /// arrow, and raises every stored tank level below 30 to 30 before play begins.
    /// </summary>
    public void Start()
    {
        scriptGame = GetComponent("GameScript");
        gui_script = GetComponent("GameGUIScript");
        scriptProfile = GetComponent("ProfilDataScript");
        scriptHiscore = GetComponent("HiscoreScript");
        Init_Tacho();
        Make_RichtungsPfeil();
        Tank_Check();
    }

    /// <summary>
    /// The per-frame order is driving input and motor, trailer rotation, camera input, wheel
    /// visuals, distance and fuel, target field, then fuel points, all skipped when nothing is
    /// active. Key commands are read only after this.
    /// </summary>
    public void Update()
    {
        if (akt_truck > 0)
            Update_Truck();
        if (akt_trailer > 0)
            Update_Trailer();
        if (akt_truck > 0)
            Update_Spieler_Camera();
        if (akt_truck > 0)
            Update_Wheels();
        if (akt_truck > 0)
            Update_Fahrdaten();
        if (akt_trailer > 0 && objZielfeld != null && Time.time > timer_zielfeld)
            Update_Zielfeld();
        Update_Tankpunkte();
        // While the hiscore component reports an open name entry (anEintrag), the function returns
        // early so letters typed into the name cannot trigger the k, x, r or h commands.
        if (!RuntimeServices.EqualityOperator(scriptHiscore, null) && RuntimeServices.ToBool(RuntimeServices.GetProperty(scriptHiscore, "anEintrag")))
            return;
        // GetKey fires on every frame the key is held. After the first call removes the joint,
        // later calls find none and only log.
        if (Input.GetKey("k"))
            Entkuppeln();
        if (Input.GetKeyUp("x"))
            Exit_Truck();
        // With a game component present, a reset goes through a confirmation dialog that carries
        // the action "truck_reset" instead of happening at once. In free driving the truck resets
        // immediately.
        if (Input.GetKeyUp("r") && akt_truck > 0) {
            if (!RuntimeServices.EqualityOperator(scriptGame, null))
                UnityRuntimeServices.Invoke(gui_script, "Init_Dialog", new object[] { RuntimeServices.Invoke(scriptLang, "_LANG", new object[] { "lang_reset_spedition" }), "truck_reset", string.Empty }, typeof(MonoBehaviour));
            else
                Reset_Truck();
        }
        if (Input.GetKeyDown("h"))
            Truck_Horn();
    }

    /// <summary>
    /// Runs after every Update, so the camera follows the truck's final pose for this frame. The
    /// arrow is updated even when no truck is active, which lets it be hidden outside missions.
    /// </summary>
    public void LateUpdate()
    {
        Update_RichtungsPfeil();
        if (akt_truck > 0)
            Update_Truck_Kamera();
    }

    /// <summary>
    /// Each draw method checks its own condition (active truck, existing mirror camera), so this
    /// runs unconditionally every GUI event.
    /// </summary>
    public void OnGUI()
    {
        Draw_Lenkrad();
        Draw_Tacho();
        Draw_Rueckspiegel();
    }

    /// <summary>
    /// Every 0.5 s it flips the blink phase and tests each fuel point for the truck within 2 units.
    /// A point in reach adds 2 fuel per tick, 4 per second, capped at 100. In game mode fuel is
    /// added only while a mission is running and the tank is below 100, and each such tick takes 10
    /// from karriere_mission_gewinn, floored at 0. Example: tank 50 held on a point for 10 s gives
    /// 20 ticks, so 90 fuel and 200 less mission gain.
    /// </summary>
    public void Update_Tankpunkte()
    {
        if (Time.time > timer_tankpunkte) {
            if (blink_tankpunkte)
                blink_tankpunkte = false;
            else
                blink_tankpunkte = true;
            for (int i = 1; i <= anzahl_tankpunkte; i++) {
                bool ok = false;
                if (objTruck != null) {
                    Vector3 truck_pos = objTruck.transform.position;
                    if (Vector3.Distance(truck_pos, obj_tankpunkt[RuntimeServices.NormalizeArrayIndex(obj_tankpunkt, i)].transform.position) < 2) {
                        if (!RuntimeServices.EqualityOperator(scriptGame, null)) {
                            if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.GetProperty(scriptGame, "akt_mission"), 0)) && akt_tank < 100) {
                                akt_tank += 2;
                                RuntimeServices.SetProperty(scriptGame, "karriere_mission_gewinn", RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.GetProperty(scriptGame, "karriere_mission_gewinn"), 10));
                                if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", RuntimeServices.GetProperty(scriptGame, "karriere_mission_gewinn"), 0)))
                                    RuntimeServices.SetProperty(scriptGame, "karriere_mission_gewinn", 0);
                            }
                        } else
                            akt_tank += 2;
                        // The point counts as reached, and shows green, even when no fuel was
                        // added because no mission runs or the tank is already full.
                        ok = true;
                        // Example: 99 + 2 = 101 is clamped to 100.
                        if (akt_tank > 100)
                            akt_tank = 100;
                    }
                }
                // Green means the truck is in reach and red means it is not. Alpha alternates
                // between 0.5 and 0.1 on successive ticks, which produces the blinking.
                if (blink_tankpunkte)
                    if (ok)
                        obj_tankpunkt[RuntimeServices.NormalizeArrayIndex(obj_tankpunkt, i)].renderer.material.color = new Color(0, 1, 0, 0.5f);
                    else
                        obj_tankpunkt[RuntimeServices.NormalizeArrayIndex(obj_tankpunkt, i)].renderer.material.color = new Color(1, 0, 0, 0.5f);
                else
                    if (ok)
                    obj_tankpunkt[RuntimeServices.NormalizeArrayIndex(obj_tankpunkt, i)].renderer.material.color = new Color(0, 1, 0, 0.1f);
                else
                    obj_tankpunkt[RuntimeServices.NormalizeArrayIndex(obj_tankpunkt, i)].renderer.material.color = new Color(1, 0, 0, 0.1f);
            }
            timer_tankpunkte = Time.time + 0.5f;
        }
    }

    /// <summary>
    /// Starts the count from 0 and collects fuel points from the whole "szene" hierarchy. If no
    /// "szene" object exists, the previous list and count are left as they were.
    /// </summary>
    public void Init_Tankpunkte()
    {
        GameObject szene = GameObject.Find("szene");
        if (szene != null) {
            anzahl_tankpunkte = 0;
            Debug.Log("Make_Tankpunkte()...");
            Create_TP(szene.transform, "tank_punkt");
        }
    }

    /// <summary>
    /// Walks the transform tree depth first. Every child whose name begins with `was` is appended
    /// to obj_tankpunkt, given the transparent shader, and has its collider removed so the truck
    /// can drive onto it. Matching children are still searched for nested matches. The length test
    /// comes first so Substring is never asked for more characters than the name has.
    /// </summary>
    public void Create_TP(object obj, string was)
    {
        object child;
        IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(obj);
        while (enumerator.MoveNext()) {
            child = enumerator.Current;
            if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", RuntimeServices.GetProperty(RuntimeServices.GetProperty(child, "name"), "length"), was.Length)) && RuntimeServices.EqualityOperator(RuntimeServices.Invoke(RuntimeServices.GetProperty(child, "name"), "Substring", new object[] { 0, was.Length }), was)) {
                Debug.Log(RuntimeServices.InvokeBinaryOperator("op_Addition", "*** Create_TP:  ", RuntimeServices.GetProperty(child, "name")));
                UnityRuntimeServices.Update(enumerator, child);
                anzahl_tankpunkte = anzahl_tankpunkte + 1;
                obj_tankpunkt[RuntimeServices.NormalizeArrayIndex(obj_tankpunkt, anzahl_tankpunkte)] = (GameObject)RuntimeServices.Coerce(RuntimeServices.GetProperty(child, "gameObject"), typeof(GameObject));
                UnityRuntimeServices.Update(enumerator, child);
                obj_tankpunkt[RuntimeServices.NormalizeArrayIndex(obj_tankpunkt, anzahl_tankpunkte)].renderer.material.shader = alpha_shader;
                if (!RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(child, "collider"), null)) {
                    UnityEngine.Object.Destroy((UnityEngine.Object)RuntimeServices.Coerce(RuntimeServices.GetProperty(child, "collider"), typeof(UnityEngine.Object)));
                    UnityRuntimeServices.Update(enumerator, child);
                }
            }
            Create_TP(child, was);
            UnityRuntimeServices.Update(enumerator, child);
        }
    }

    /// <summary>
    /// Friction 1 with the Maximum combine mode means a contact uses the larger of the two
    /// surfaces' friction values. Zero bounciness keeps the wheels from bouncing off the ground.
    /// </summary>
    public void Make_TruckPhysics()
    {
        mat_wheel = new PhysicMaterial();
        mat_wheel.dynamicFriction = 1;
        mat_wheel.staticFriction = 1;
        mat_wheel.bouncyness = 0;
        mat_wheel.frictionCombine = PhysicMaterialCombine.Maximum;
        mat_wheel.bounceCombine = PhysicMaterialCombine.Average;
    }

    /// <summary>
    /// The arrow is scaled to 0.2, parented to the truck camera, and moved 2 units right and 0.5 up
    /// in the camera's own axes, so it stays at a fixed spot in view. It stays hidden until
    /// Init_RichtungsPfeil or Enter_Truck shows it.
    /// </summary>
    public void Make_RichtungsPfeil()
    {
        object Obj = Resources.Load("3d/objekte/3d_pfeil");
        hdlPfeil = (GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)RuntimeServices.Coerce(Obj, typeof(UnityEngine.Object)), Vector3.zero, Quaternion.identity);
        RuntimeServices.SetProperty(hdlPfeil.GetComponent(typeof(MeshRenderer)), "castShadows", false);
        RuntimeServices.SetProperty(hdlPfeil.GetComponent(typeof(MeshRenderer)), "receiveShadows", false);
        float d = 0.2f;
        hdlPfeil.transform.localScale = new Vector3(d, d, d);
        hdlPfeil.transform.parent = truck_camera.transform;
        hdlPfeil.transform.position = truck_camera.transform.position;
        hdlPfeil.transform.Translate(2, 0.5f, 0);
        hdlPfeil.renderer.enabled = false;
    }

    /// <summary>
    /// Sets the arrow target by scene name and shows the arrow. If no object has that name, it logs
    /// and keeps the previous target.
    /// </summary>
    public void Init_RichtungsPfeil(string ziel)
    {
        Debug.Log("Init_Richtungspfeil()");
        GameObject tmp = GameObject.Find(ziel);
        if (tmp != null) {
            zielPfeil = tmp;
            hdlPfeil.renderer.enabled = true;
        } else
            Debug.Log(RuntimeServices.op_Addition("ERROR: Ziel Pfeil nicht gefunden: ", ziel));
    }

    /// <summary>
    /// Hides the arrow whenever there is no game component or akt_mission is 0. Otherwise it turns
    /// the arrow toward the target with LookAt, then zeroes pitch and roll so the arrow only turns
    /// around the vertical axis and stays level even when the target is higher or lower.
    /// </summary>
    public void Update_RichtungsPfeil()
    {
        if (RuntimeServices.EqualityOperator(scriptGame, null) || RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(scriptGame, "akt_mission"), 0))
            hdlPfeil.renderer.enabled = false;
        else if (zielPfeil != null) {
            hdlPfeil.transform.LookAt(zielPfeil.transform);
            float a = 0;
            Quaternion rot = hdlPfeil.transform.rotation;
            Vector3 euler = rot.eulerAngles;
            euler.x = a;
            rot.eulerAngles = euler;
            hdlPfeil.transform.rotation = rot;
            a = 0;
            rot = hdlPfeil.transform.rotation;
            euler = rot.eulerAngles;
            euler.z = a;
            rot.eulerAngles = euler;
            hdlPfeil.transform.rotation = rot;
        }
    }

    /// <summary>
    /// Removes the target field's collider so the trailer can overlap it, makes it semi-transparent
    /// red, and replaces its scale with 0.8 by 0.4 by 0.8. A missing object is only logged.
    /// </summary>
    public void Init_Zielfeld(string was)
    {
        GameObject tmp = GameObject.Find(was);
        if (tmp != null) {
            objZielfeld = tmp;
            if (!RuntimeServices.EqualityOperator(tmp.collider, null))
                UnityEngine.Object.Destroy((UnityEngine.Object)RuntimeServices.Coerce(tmp.collider, typeof(UnityEngine.Object)));
            objZielfeld.renderer.material.shader = alpha_shader;
            objZielfeld.renderer.material.color = new Color(1, 0, 0, 0.3f);
            objZielfeld.transform.localScale = new Vector3(0.8f, 0.4f, 0.8f);
        } else
            Debug.Log("Zielfeld nicht gefunden!");
    }

    /// <summary>
    /// Measures the trailer's "ladung" child against the field. Within 2 units, the field turns
    /// green if the yaw difference modulo 180 is under 10 or over 170, so the trailer may face
    /// either way. Example: 185 against 0 gives 5 and counts, 95 does not, and 359 against 1 gives
    /// 178 and counts. The field is accepted only when truck_speed is exactly 0, which Brake sets.
    /// It is then cleared, and in "karriere" or "hs_spiel" mode the mission point "ziel" is
    /// reported.
    /// </summary>
    public void Update_Zielfeld()
    {
        if (objZielfeld == null)
            return;
        zielfeld_ok = false;
        // The trailer is found by the path "trailer_<akt_trailer>/ladung", so the active trailer
        // needs a child with that name.
        GameObject trailer = GameObject.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("trailer_", akt_trailer), "/ladung"));
        if (Vector3.Distance(trailer.transform.position, objZielfeld.transform.position) < 2) {
            float diff_dreh = Mathf.Abs(trailer.transform.rotation.eulerAngles.y - objZielfeld.transform.rotation.eulerAngles.y) % 180;
            Debug.Log(RuntimeServices.op_Addition("diff_dreh: ", diff_dreh));
            if (diff_dreh < 10 || diff_dreh > 170) {
                zielfeld_ok = true;
                Debug.Log("Zielfeld getroffen");
                objZielfeld.renderer.material.color = new Color(0, 1, 0, 0.3f);
                if (truck_speed == 0) {
                    objZielfeld = null;
                    if (RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(scriptGame, "spiel_modus"), "karriere") || RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(scriptGame, "spiel_modus"), "hs_spiel"))
                        UnityRuntimeServices.Invoke(scriptGame, "Enter_MissionPunkt", new object[] { "ziel" }, typeof(MonoBehaviour));
                }
            }
        } else
            objZielfeld.renderer.material.color = new Color(1, 0, 0, 0.3f);
    }

    /// <summary>
    /// Rates are per second and multiplied by deltaTime inside the helpers. The -/+ keys zoom at 4,
    /// the scroll wheel at 50, page up and page down rotate at 10, and dragging with the right
    /// mouse button rotates at 40 and zooms at 5. Only the sign of each mouse axis counts, not its
    /// size. A digit key picks a preset and makes the camera jump straight to it.
    /// </summary>
    public void Update_Spieler_Camera()
    {
        if (Input.GetKey("-"))
            Zoom_Truck_Camera(-4);
        if (Input.GetKey("+"))
            Zoom_Truck_Camera(4);
        if (Input.GetAxis("Mouse ScrollWheel") < 0) {
            Debug.Log("Mouse ScrollWheel");
            Zoom_Truck_Camera(-50);
        }
        if (Input.GetAxis("Mouse ScrollWheel") > 0)
            Zoom_Truck_Camera(50);
        if (Input.GetKey("page up"))
            Rotate_Truck_Camera(-10);
        if (Input.GetKey("page down"))
            Rotate_Truck_Camera(10);
        if (Input.GetMouseButton(1)) {
            if (Input.GetAxis("Mouse X") > 0)
                Rotate_Truck_Camera(-40);
            if (Input.GetAxis("Mouse X") < 0)
                Rotate_Truck_Camera(40);
            if (Input.GetAxis("Mouse Y") > 0)
                Zoom_Truck_Camera(5);
            if (Input.GetAxis("Mouse Y") < 0)
                Zoom_Truck_Camera(-5);
        }
        if (Input.GetKeyDown("1")) {
            truck_camera_nr = 1;
            Kamera_Pos();
        }
        if (Input.GetKeyDown("2")) {
            truck_camera_nr = 2;
            Kamera_Pos();
        }
        if (Input.GetKeyDown("3")) {
            truck_camera_nr = 3;
            Kamera_Pos();
        }
        if (Input.GetKeyDown("4")) {
            truck_camera_nr = 4;
            Kamera_Pos();
        }
        if (Input.GetKeyDown("5")) {
            truck_camera_nr = 5;
            Kamera_Pos();
        }
        if (Input.GetKeyDown("6")) {
            truck_camera_nr = 6;
            Kamera_Pos();
        }
        if (Input.GetKeyDown("7")) {
            truck_camera_nr = 7;
            Kamera_Pos();
        }
        if (Input.GetKeyDown("8")) {
            truck_camera_nr = 8;
            Kamera_Pos();
        }
        if (Input.GetKeyDown("9")) {
            truck_camera_nr = 9;
            Kamera_Pos();
        }
    }

    /// <summary>
    /// Adds wie times deltaTime to the player yaw. Example: 40 at 0.02 s per frame adds 0.8
    /// degrees. wie arrives as object, so the arithmetic is resolved at run time.
    /// </summary>
    public void Rotate_Truck_Camera(object wie)
    {
        truck_spieler_rotate = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", truck_spieler_rotate, RuntimeServices.InvokeBinaryOperator("op_Multiply", wie, Time.deltaTime)));
    }

    /// <summary>
    /// Same accumulation as Rotate_Truck_Camera, applied to the zoom distance along the camera's
    /// forward axis.
    /// </summary>
    public void Zoom_Truck_Camera(object wie)
    {
        truck_spieler_zoom = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", truck_spieler_zoom, RuntimeServices.InvokeBinaryOperator("op_Multiply", wie, Time.deltaTime)));
    }

    /// <summary>
    /// Builds a throwaway GameObject as the desired camera pose and destroys it at the end of the
    /// call. The pose starts at the target's position with only its yaw, so the camera does not
    /// tilt or roll with the body. The preset offset and rotation, the player yaw and the zoom are
    /// then applied in that order. The camera then either jumps to this pose or moves toward it by
    /// a factor of deltaTime × 10 each frame, about 0.17 at 60 frames per second.
    /// </summary>
    public void Update_Truck_Kamera()
    {
        if (truck_camera == null)
            return;
        if (objTruck != null && akt_truck > 0) {
            GameObject kamera_ziel;
            // Presets 8 and 9 watch the trailer when one is attached; otherwise every preset
            // follows the truck.
            if (truck_camera_nr > 7 && akt_trailer > 0)
                kamera_ziel = objTrailer;
            else
                kamera_ziel = objTruck;
            GameObject temp_cam = new GameObject();
            temp_cam.transform.position = kamera_ziel.rigidbody.transform.position;
            temp_cam.transform.rotation = Quaternion.identity;
            float a = kamera_ziel.transform.rotation.eulerAngles.y;
            Quaternion rot = temp_cam.transform.rotation;
            Vector3 euler = rot.eulerAngles;
            euler.y = a;
            rot.eulerAngles = euler;
            temp_cam.transform.rotation = rot;
            // Translate with a relative transform moves along the target's own axes. Preset 3's
            // (0, 6, -15) therefore lands 6 above and 15 behind the target, whatever its heading.
            temp_cam.transform.Translate(truck_cam_zusatz_pos, kamera_ziel.transform);
            temp_cam.transform.Rotate(truck_cam_zusatz_rot);
            temp_cam.transform.Rotate(new Vector3(0, truck_spieler_rotate, 0), Space.World);
            // Zoom moves along truck_camera's current forward axis, so a positive zoom moves
            // toward what the camera is looking at.
            temp_cam.transform.Translate(new Vector3(0, 0, truck_spieler_zoom), truck_camera.transform);
            if (!kamera_sofort) {
                truck_camera.transform.position = Vector3.Lerp(truck_camera.transform.position, temp_cam.transform.position, Time.deltaTime * 10);
                truck_camera.transform.rotation = Quaternion.Slerp(truck_camera.transform.rotation, temp_cam.transform.rotation, Time.deltaTime * 10);
            } else {
                truck_camera.transform.position = temp_cam.transform.position;
                truck_camera.transform.rotation = temp_cam.transform.rotation;
                kamera_sofort = false;
            }
            UnityEngine.Object.Destroy(temp_cam);
        }
    }

    /// <summary>
    /// Clears the player zoom and yaw and picks the preset offset and rotation for truck_camera_nr.
    /// Numbers outside 1 to 9 keep a zero offset. It then writes the local pose straight onto the
    /// camera and sets kamera_sofort, so the next LateUpdate jumps instead of gliding. Nothing
    /// happens while no truck is active.
    /// </summary>
    public void Kamera_Pos()
    {
        if (akt_truck == 0)
            return;
        truck_spieler_rotate = 0;
        truck_spieler_zoom = 0;
        truck_cam_zusatz_pos = new Vector3(0, 0, 0);
        truck_cam_zusatz_rot = new Vector3(0, 0, 0);
        int nr = truck_camera_nr;
        if (nr == 1) {
            truck_cam_zusatz_pos = new Vector3(0, 2, 5);
            truck_cam_zusatz_rot = new Vector3(0, 0, 0);
        } else if (nr == 2) {
            // The overhead view sits 25 above and 10 behind the truck and is pitched 80 degrees
            // downward.
            truck_cam_zusatz_pos = new Vector3(0, 25, -10);
            truck_cam_zusatz_rot = new Vector3(90 - 10, 0, 0);
        } else if (nr == 3) {
            truck_cam_zusatz_pos = new Vector3(0, 6, -15);
            truck_cam_zusatz_rot = new Vector3(20, 0, 0);
        } else if (nr == 4) {
            truck_cam_zusatz_pos = new Vector3(-4, 2.5f, -10);
            truck_cam_zusatz_rot = new Vector3(0, 20, 0);
        } else if (nr == 5) {
            truck_cam_zusatz_pos = new Vector3(4, 2.5f, -10);
            truck_cam_zusatz_rot = new Vector3(0, -20, 0);
        } else if (nr == 6) {
            truck_cam_zusatz_pos = new Vector3(2, 2.5f, 5);
            truck_cam_zusatz_rot = new Vector3(0, 180, 0);
        } else if (nr == 7) {
            truck_cam_zusatz_pos = new Vector3(-2, 2.5f, 5);
            truck_cam_zusatz_rot = new Vector3(0, 180, 0);
        } else if (nr == 8) {
            truck_cam_zusatz_pos = new Vector3(3, 2.5f, 1);
            truck_cam_zusatz_rot = new Vector3(0, 180, 0);
        } else if (nr == 9) {
            truck_cam_zusatz_pos = new Vector3(-3, 2.5f, 1);
            truck_cam_zusatz_rot = new Vector3(0, 180, 0);
        }
        truck_camera.transform.localPosition = truck_cam_zusatz_pos;
        Vector3 euler = truck_cam_zusatz_rot;
        Quaternion rot = truck_camera.transform.localRotation;
        rot.eulerAngles = euler;
        truck_camera.transform.localRotation = rot;
        kamera_sofort = true;
    }

    /// <summary>
    /// The steering limit shrinks with speed: limit = 30 - speed / 1.5. Speed 15 gives 20 degrees,
    /// speed 30 gives exactly 10, and speed 31.5 gives 9, which is below 10 and becomes 5. The
    /// steer angle moves toward the input at 30 degrees per second and is clamped to ±limit. With
    /// no input it returns toward 0 at the same rate without passing it. Acceleration and reverse
    /// input shift the target speed by 10 per second and release the brake. Update_Motor then turns
    /// the target into torque.
    /// </summary>
    public void Update_Truck()
    {
        if (objTruck != null) {
            float tmp_speed = cc_wheelFL.rpm / 5;
            float lenk_speed = 30;
            max_lenk_achse = 30 - tmp_speed / 1.5f;
            if (max_lenk_achse < 10)
                max_lenk_achse = 5;
            if (Input.GetAxis("Horizontal") > 0) {
                lenk_achse += lenk_speed * Time.deltaTime;
                if (lenk_achse > max_lenk_achse)
                    lenk_achse = max_lenk_achse;
            } else if (Input.GetAxis("Horizontal") < 0) {
                lenk_achse -= lenk_speed * Time.deltaTime;
                if (lenk_achse < max_lenk_achse * -1)
                    lenk_achse = max_lenk_achse * -1;
            } else {
                if (lenk_achse > 0) {
                    lenk_achse -= lenk_speed * Time.deltaTime;
                    if (lenk_achse < 0)
                        lenk_achse = 0;
                }
                if (lenk_achse < 0) {
                    lenk_achse += lenk_speed * Time.deltaTime;
                    if (lenk_achse > 0)
                        lenk_achse = 0;
                }
            }
            // Update_Wheels, which runs later in the same Update, sets these meshes' world
            // rotation again from the collider, so the collider steerAngle set below is what
            // drives the visible result.
            float a = lenk_achse;
            Quaternion rota = wheelFL.transform.localRotation;
            Vector3 value = rota.eulerAngles;
            value.y = a;
            rota.eulerAngles = value;
            wheelFL.transform.localRotation = rota;
            a = lenk_achse;
            rota = wheelFR.transform.localRotation;
            value = rota.eulerAngles;
            value.y = a;
            rota.eulerAngles = value;
            wheelFR.transform.localRotation = rota;
            cc_wheelFL.steerAngle = lenk_achse;
            cc_wheelFR.steerAngle = lenk_achse;
            if (Input.GetAxis("Vertical") > 0 || Input.GetButton("JoyA")) {
                truck_speed += 10 * Time.deltaTime;
                truck_brake = false;
            } else if (Input.GetAxis("Vertical") < 0 || Input.GetButton("JoyB")) {
                truck_speed -= 10 * Time.deltaTime;
                truck_brake = false;
            }
            Update_Motor();
            // GetKeyDown fires once per press of space, while GetButton repeats every frame JoyC
            // is held, calling Brake and its sound each frame.
            if (Input.GetKeyDown("space") || Input.GetButton("JoyC"))
                Brake();
        }
    }

    /// <summary>
    /// Compares the measured speed (rpm / 5) with the target. Below a positive target, or above a
    /// negative one, motor torque grows by 1 per frame and the brakes are released. When the
    /// measured speed passes a positive target, motor torque drops to 0. The target is capped at
    /// ±60, or ±30 with a trailer. An empty tank, or a body slower than 1 while the target exceeds
    /// 10 in either direction, sets the brake. Braking zeroes the target and torque and applies
    /// brake torque 1000.
    /// </summary>
    public void Update_Motor()
    {
        string anzeige = string.Empty;
        float tmp_speed = cc_wheelFL.rpm / 5;
        if (tmp_speed < truck_speed && truck_speed > 0 && !truck_brake) {
            cc_wheelFL.motorTorque = cc_wheelFL.motorTorque + 1;
            cc_wheelFR.motorTorque = cc_wheelFR.motorTorque + 1;
            cc_wheelFL.brakeTorque = 0;
            cc_wheelFR.brakeTorque = 0;
            anzeige = "beschleunigen v ";
        }
        if (tmp_speed > truck_speed && truck_speed < 0 && !truck_brake) {
            cc_wheelFL.motorTorque = cc_wheelFL.motorTorque - 1;
            cc_wheelFR.motorTorque = cc_wheelFR.motorTorque - 1;
            cc_wheelFL.brakeTorque = 0;
            cc_wheelFR.brakeTorque = 0;
            anzeige = "beschleunigen r";
        }
        if (tmp_speed > truck_speed && truck_speed > 0 || tmp_speed < truck_speed && truck_speed < 0 && !truck_brake) {
            cc_wheelFL.motorTorque = 0;
            cc_wheelFR.motorTorque = 0;
            anzeige = "bremsen";
        }
        float max_speed;
        if (akt_trailer == 0)
            max_speed = 60;
        else
            max_speed = 30;
        if (truck_speed > max_speed)
            truck_speed = max_speed;
        if (truck_speed < max_speed * -1)
            truck_speed = max_speed * -1;
        if (akt_tank == 0)
            truck_brake = true;
        // Example: pushing against a wall with target 25 while the body moves at 0.3 engages the
        // brake and drops the target to 0.
        if (objTruck.rigidbody.velocity.magnitude < 1 && Mathf.Abs(truck_speed) > 10)
            truck_brake = true;
        if (truck_brake) {
            truck_speed = 0;
            cc_wheelFL.motorTorque = 0;
            cc_wheelFR.motorTorque = 0;
            cc_wheelFL.brakeTorque = 1000;
            cc_wheelFR.brakeTorque = 1000;
        }
        // A looped reverse sound is started only when no clip is assigned, so it does not restart
        // every frame. Leaving reverse clears the clip, and a missing clip is how the next reverse
        // is detected.
        if (truck_speed < 0) {
            if (reverse_audio[RuntimeServices.NormalizeArrayIndex(reverse_audio, akt_truck)].clip == null)
                Klang(reverse_audio[RuntimeServices.NormalizeArrayIndex(reverse_audio, akt_truck)], RuntimeServices.op_Addition("truck/reverse_", akt_truck), 1, 0.3f, true);
        } else if (reverse_audio[RuntimeServices.NormalizeArrayIndex(reverse_audio, akt_truck)] != null)
            if (reverse_audio[RuntimeServices.NormalizeArrayIndex(reverse_audio, akt_truck)].clip != null)
                reverse_audio[RuntimeServices.NormalizeArrayIndex(reverse_audio, akt_truck)].clip = null;
        // Engine pitch rises with the target speed: 1 + |speed| / 100, so 60 gives 1.6 and 0 gives
        // 1.0.
        double hilf = UnityBuiltins.parseFloat(Mathf.Abs(truck_speed) / 100);
        if (truck_audio[RuntimeServices.NormalizeArrayIndex(truck_audio, akt_truck)] != null)
            truck_audio[RuntimeServices.NormalizeArrayIndex(truck_audio, akt_truck)].pitch = 1.0f + (float)hilf;
    }

    /// <summary>
    /// Only trailers numbered 4 or above react. Holding a or s turns the trailer's yaw directly on
    /// its transform by 2 degrees per second and keeps the move sound running. Releasing both keys
    /// stops the sound and clears its clip. In game mode every frame of turning takes 1 from
    /// karriere_mission_gewinn, floored at 0.
    /// </summary>
    public void Update_Trailer()
    {
        if (akt_trailer < 4)
            return;
        bool move = false;
        float speed = 2;
        if (Input.GetKey("a")) {
            if (Check_Dreh_Trailer()) {
                float a = objTrailer.transform.rotation.eulerAngles.y + speed * Time.deltaTime;
                Quaternion rot = objTrailer.transform.rotation;
                Vector3 euler = rot.eulerAngles;
                euler.y = a;
                rot.eulerAngles = euler;
                objTrailer.transform.rotation = rot;
                move = true;
            }
        } else if (Input.GetKey("s")) {
            if (Check_Dreh_Trailer()) {
                float b = objTrailer.transform.rotation.eulerAngles.y - speed * Time.deltaTime;
                Quaternion temp2 = objTrailer.transform.rotation;
                Vector3 euler = temp2.eulerAngles;
                euler.y = b;
                temp2.eulerAngles = euler;
                objTrailer.transform.rotation = temp2;
                move = true;
            }
        } else if (trailer_audio[RuntimeServices.NormalizeArrayIndex(trailer_audio, akt_trailer)].clip != null) {
            trailer_audio[RuntimeServices.NormalizeArrayIndex(trailer_audio, akt_trailer)].Stop();
            trailer_audio[RuntimeServices.NormalizeArrayIndex(trailer_audio, akt_trailer)].clip = null;
        }
        if (!RuntimeServices.EqualityOperator(scriptGame, null))
            if (move) {
                RuntimeServices.SetProperty(scriptGame, "karriere_mission_gewinn", RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.GetProperty(scriptGame, "karriere_mission_gewinn"), 1));
                if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", RuntimeServices.GetProperty(scriptGame, "karriere_mission_gewinn"), 0)))
                    RuntimeServices.SetProperty(scriptGame, "karriere_mission_gewinn", 0);
            }
    }

    /// <summary>
    /// Starts the looped trailer move sound if none is assigned and always returns true, so turning
    /// is never refused here.
    /// </summary>
    public bool Check_Dreh_Trailer()
    {
        if (trailer_audio[RuntimeServices.NormalizeArrayIndex(trailer_audio, akt_trailer)].clip == null)
            Klang(trailer_audio[RuntimeServices.NormalizeArrayIndex(trailer_audio, akt_trailer)], "truck/trailer_move", 1, 0.6f, true);
        return true;
    }

    /// <summary>
    /// Plays the brake sound on the truck's wheel audio source, sets the brake flag and zeroes both
    /// target speeds. The brake torque itself is applied by the next Update_Motor. It always
    /// returns true.
    /// </summary>
    public bool Brake()
    {
        Debug.Log("BRAKE!");
        Klang(wheels_audio[RuntimeServices.NormalizeArrayIndex(wheels_audio, akt_truck)], "truck/bremsen_1", 1, 1f, false);
        truck_brake = true;
        neu_truck_speed = 0;
        truck_speed = 0;
        return true;
    }

    /// <summary>
    /// Stops the truck, applies brake torque, and by default lifts it 1 unit and keeps only its
    /// yaw, which also sets a tipped truck upright. In "karriere" mode it moves the truck to its
    /// start marker instead, refills an empty tank to 10, and takes 5000 from the current profile's
    /// account, floored at 0. A trailer joined by the joint is moved to the same pose, and the
    /// camera preset is applied again.
    /// </summary>
    public bool Reset_Truck()
    {
        Debug.Log("Reset_Truck()");
        truck_speed = 0;
        neu_truck_speed = 0;
        NotStop();
        Vector3 new_pos = objTruck.transform.position + new Vector3(0, 1, 0);
        Vector3 new_rot = Vector3.zero + new Vector3(0, objTruck.transform.rotation.eulerAngles.y, 0);
        if (!RuntimeServices.EqualityOperator(scriptGame, null) && RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(scriptGame, "spiel_modus"), "karriere")) {
            Debug.Log("Reset_Truck() ... KARRIERE");
            GameObject Start_Pos = GameObject.Find("jump_spedition");
            // Uses the same number pairing as Hole_Tankstand and Enter_Truck: 2, 4, 3, 6 and 5 go
            // to truck_pos1 to truck_pos5. Any other truck number uses "jump_spedition".
            switch (akt_truck) {
                case 2:
                    Start_Pos = GameObject.Find("truck_pos1");
                    break;
                case 4:
                    Start_Pos = GameObject.Find("truck_pos2");
                    break;
                case 3:
                    Start_Pos = GameObject.Find("truck_pos3");
                    break;
                case 6:
                    Start_Pos = GameObject.Find("truck_pos4");
                    break;
                case 5:
                    Start_Pos = GameObject.Find("truck_pos5");
                    break;
            }
            new_pos = Start_Pos.transform.position;
            new_rot = Start_Pos.transform.rotation.eulerAngles;
            if (akt_tank == 0)
                akt_tank = 10;
            RuntimeServices.SetSlice(scriptProfile, "profil_konto", new object[] { RuntimeServices.GetProperty(scriptProfile, "akt_profil"), RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.GetSlice(scriptProfile, "profil_konto", new object[] { RuntimeServices.GetProperty(scriptProfile, "akt_profil") }), 5000) });
            if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", RuntimeServices.GetSlice(scriptProfile, "profil_konto", new object[] { RuntimeServices.GetProperty(scriptProfile, "akt_profil") }), 0)))
                RuntimeServices.SetSlice(scriptProfile, "profil_konto", new object[] { RuntimeServices.GetProperty(scriptProfile, "akt_profil"), 0 });
        }
        Vector3 new_rot_f = new_rot;
        Quaternion rota = objTruck.transform.rotation;
        Vector3 euler = rota.eulerAngles;
        euler = new_rot_f;
        rota.eulerAngles = euler;
        objTruck.transform.rotation = rota;
        objTruck.transform.position = new_pos;
        if (!RuntimeServices.EqualityOperator(objTruck.rigidbody.GetComponent(typeof(CharacterJoint)), null)) {
            object tmp_trailer = RuntimeServices.GetProperty(objTruck.rigidbody.GetComponent(typeof(CharacterJoint)), "connectedBody");
            objTrailer = (GameObject)RuntimeServices.Coerce(RuntimeServices.GetProperty(tmp_trailer, "gameObject"), typeof(GameObject));
            Quaternion new_rot_trailer = objTrailer.transform.rotation;
            euler = new_rot;
            new_rot_trailer.eulerAngles = euler;
            objTrailer.transform.rotation = new_rot_trailer;
            objTrailer.transform.position = new_pos;
        }
        Kamera_Pos();
        return true;
    }

    /// <summary>
    /// The sound path is "truck/truck_air_horn_0" followed by the truck number; truck 3 gives
    /// "truck/truck_air_horn_03". It plays on the wheel audio source, so it replaces a brake sound
    /// playing there.
    /// </summary>
    public void Truck_Horn()
    {
        if (akt_truck > 0)
            Klang(wheels_audio[RuntimeServices.NormalizeArrayIndex(wheels_audio, akt_truck)], RuntimeServices.op_Addition("truck/truck_air_horn_0", akt_truck), 1, 3f, false);
    }

    /// <summary>
    /// Once per second it measures the distance moved since the last sample. Jumps of 10 or more,
    /// such as a reset, are left out of the driven distance. Fuel use is distance × 100 / 5000,
    /// that is distance / 50: 8 units cost 0.16. A use above 10, meaning a jump over 500 units,
    /// counts as 0. When the tank would fall below 0, it is set to 0 and Tank_Leer runs.
    /// </summary>
    public void Update_Fahrdaten()
    {
        if (Time.time > timer_fahrdaten && akt_truck > 0) {
            float diff = Vector3.Distance(last_pos, objTruck.transform.position);
            if (diff < 10) {
                fahr_strecke += diff;
                fahr_meter = (int)fahr_strecke;
            }
            last_pos = objTruck.transform.position;
            float verbrauch = diff * 100 / 5000;
            if (verbrauch > 10)
                verbrauch = 0;
            akt_tank -= verbrauch;
            if (akt_tank < 0) {
                akt_tank = 0;
                Tank_Leer();
            }
            timer_fahrdaten = Time.time + 1;
        }
    }

    /// <summary>
    /// Zeroes both counters and moves the reference position to the truck, so the next sample does
    /// not count the move that came before the reset. It always returns true.
    /// </summary>
    public bool Reset_Fahrdaten()
    {
        fahr_meter = 0;
        fahr_strecke = 0;
        if (objTruck != null)
            last_pos = objTruck.transform.position;
        return true;
    }

    /// <summary>
    /// Spins every mesh from the front-left collider: RotationValue grows by rpm × 6 × deltaTime
    /// degrees, since 360 / 60 is 6 degrees per second per rpm. Example: 100 rpm at 0.02 s adds 12
    /// degrees. The front meshes also take the steer angle. Trailer meshes share the spin but take
    /// their base rotation from the trailer collider at index trailerAnzahlWheel. Every wheel's
    /// height then follows its suspension.
    /// </summary>
    public void Update_Wheels()
    {
        if (objTruck == null)
            return;
        // Rotation der Räder berechnen
        Quaternion temp = cc_wheelFL.transform.rotation * Quaternion.Euler(RotationValue, cc_wheelFL.steerAngle, 0);
        RotationValue += cc_wheelFL.rpm * (360 / 60) * Time.deltaTime;
        wheelFL.transform.rotation = temp;
        wheelFR.transform.rotation = temp;
        temp = cc_wheelFL.transform.rotation * Quaternion.Euler(RotationValue, 0, 0);
        wheelRL1.transform.rotation = temp;
        wheelRR1.transform.rotation = temp;
        if (wheelRL2 != null)
            wheelRL2.transform.rotation = temp;
        if (wheelRR2 != null)
            wheelRR2.transform.rotation = temp;
        if (akt_trailer > 0)
            if (cc_wheelTrailer[RuntimeServices.NormalizeArrayIndex(cc_wheelTrailer, trailerAnzahlWheel)] != null) {
                temp = cc_wheelTrailer[RuntimeServices.NormalizeArrayIndex(cc_wheelTrailer, trailerAnzahlWheel)].transform.rotation * Quaternion.Euler(RotationValue, 0, 0);
                for (int i = 1; i <= trailerAnzahlWheel; i++) {
                    wheelTrailer[RuntimeServices.NormalizeArrayIndex(wheelTrailer, i)].transform.rotation = temp;
                }
            }
        Update_Suspension(cc_wheelFL, wheelFL);
        Update_Suspension(cc_wheelFR, wheelFR);
        Update_Suspension(cc_wheelRL1, wheelRL1);
        Update_Suspension(cc_wheelRR1, wheelRR1);
        Update_Suspension(cc_wheelRL2, wheelRL2);
        Update_Suspension(cc_wheelRR2, wheelRR2);
        if (akt_trailer > 0) {
            for (int i = 1; i <= trailerAnzahlWheel; i++) {
                Update_Suspension(cc_wheelTrailer[RuntimeServices.NormalizeArrayIndex(cc_wheelTrailer, i)], wheelTrailer[RuntimeServices.NormalizeArrayIndex(wheelTrailer, i)]);
            }
        }
    }

    /// <summary>
    /// Casts a ray from the collider centre along the collider's down axis, as far as suspension
    /// distance plus radius. On a hit, the mesh centre is placed one radius above the hit point;
    /// otherwise the mesh hangs at full suspension extension. A null collider or mesh, such as a
    /// missing second rear axle, is skipped.
    /// </summary>
    public void Update_Suspension(WheelCollider cc, GameObject obj)
    {
        if (cc == null)
            return;
        if (obj == null)
            return;
        RaycastHit hit = default(RaycastHit);
        Vector3 wheel_pos = cc.transform.TransformPoint(cc.center);
        if (Physics.Raycast(wheel_pos, -cc.transform.up, out hit, cc.suspensionDistance + cc.radius))
            obj.transform.position = hit.point + cc.transform.up * cc.radius;
        else
            obj.transform.position = wheel_pos - cc.transform.up * cc.suspensionDistance;
    }

    /// <summary>
    /// Numbers of 0 or below are ignored. In "karriere" mode with a running mission, truck 2, 4, 3,
    /// 6 or 5 pairs with trailer 1 to 5, and any other number with trailer 1. If the mission needs
    /// another trailer, a message is shown and the player stays on foot. Otherwise the player takes
    /// over truck_N: the on-foot player is hidden, fuel is loaded, and the wheel and collider
    /// references made by Init_Truck and Init_Wheel are looked up again. The dashboard, camera and
    /// mirrors are set for this truck, and an attached trailer is found through the joint.
    /// </summary>
    public void Enter_Truck(object truck_nr)
    {
        Debug.Log(RuntimeServices.InvokeBinaryOperator("op_Addition", "Enter_Truck() ", truck_nr));
        if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", truck_nr, 0)))
            return;
        if (!RuntimeServices.EqualityOperator(scriptGame, null) && RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(scriptGame, "spiel_modus"), "karriere") && RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.GetProperty(scriptGame, "akt_mission"), 0))) {
            int anhaenger_nr = 1;
            object nr = truck_nr;
            if (RuntimeServices.EqualityOperator(nr, 2))
                anhaenger_nr = 1;
            else if (RuntimeServices.EqualityOperator(nr, 4))
                anhaenger_nr = 2;
            else if (RuntimeServices.EqualityOperator(nr, 3))
                anhaenger_nr = 3;
            else if (RuntimeServices.EqualityOperator(nr, 6))
                anhaenger_nr = 4;
            else if (RuntimeServices.EqualityOperator(nr, 5))
                anhaenger_nr = 5;
            object benoetigter_trailer = RuntimeServices.GetSlice(scriptGame, "mission_trailer", new object[] { RuntimeServices.GetProperty(scriptGame, "akt_mission") });
            if (!RuntimeServices.EqualityOperator(anhaenger_nr, benoetigter_trailer)) {
                object meldung = RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.Invoke(scriptLang, "_LANG", new object[] { "lang_enter_truck" }), " "), anhaenger_nr), ".\n\n");
                meldung = RuntimeServices.InvokeBinaryOperator("op_Addition", meldung, RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.Invoke(scriptLang, "_LANG", new object[] { "lang_need_truck" }), " "), benoetigter_trailer), "!"));
                RuntimeServices.SetProperty(gui_script, "info_text", meldung);
                return;
            }
        }
        Show_FPC(false);
        akt_truck = RuntimeServices.UnboxInt32(truck_nr);
        objTruck = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", "truck_", truck_nr), typeof(string)));
        truck_camera.active = true;
        truck_camera.transform.position = objTruck.transform.position + new Vector3(0, 3.5f, 0);
        Vector3 value = objTruck.transform.rotation.eulerAngles;
        Quaternion rota = truck_camera.transform.rotation;
        Vector3 euler = rota.eulerAngles;
        euler = value;
        rota.eulerAngles = euler;
        truck_camera.transform.rotation = rota;
        Hole_Tankstand();
        // The engine sound loops only when there is fuel: gear_1 for truck 1, gear_2 for trucks 2
        // and 3, gear_3 for trucks 4 to 6.
        if (akt_tank > 0) {
            object nr = truck_nr;
            if (RuntimeServices.EqualityOperator(nr, 1))
                Klang(truck_audio[RuntimeServices.NormalizeArrayIndex(truck_audio, RuntimeServices.UnboxInt32(truck_nr))], "truck/gear_1", 1, 0.5f, true);
            else if (RuntimeServices.EqualityOperator(nr, 2))
                Klang(truck_audio[RuntimeServices.NormalizeArrayIndex(truck_audio, RuntimeServices.UnboxInt32(truck_nr))], "truck/gear_2", 1, 0.5f, true);
            else if (RuntimeServices.EqualityOperator(nr, 3))
                Klang(truck_audio[RuntimeServices.NormalizeArrayIndex(truck_audio, RuntimeServices.UnboxInt32(truck_nr))], "truck/gear_2", 1, 0.5f, true);
            else if (RuntimeServices.EqualityOperator(nr, 4))
                Klang(truck_audio[RuntimeServices.NormalizeArrayIndex(truck_audio, RuntimeServices.UnboxInt32(truck_nr))], "truck/gear_3", 1, 0.5f, true);
            else if (RuntimeServices.EqualityOperator(nr, 5))
                Klang(truck_audio[RuntimeServices.NormalizeArrayIndex(truck_audio, RuntimeServices.UnboxInt32(truck_nr))], "truck/gear_3", 1, 0.5f, true);
            else if (RuntimeServices.EqualityOperator(nr, 6))
                Klang(truck_audio[RuntimeServices.NormalizeArrayIndex(truck_audio, RuntimeServices.UnboxInt32(truck_nr))], "truck/gear_3", 1, 0.5f, true);
        }
        wheelFL = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "truck_", truck_nr), "/WheelFL"), typeof(string)));
        wheelFR = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "truck_", truck_nr), "/WheelFR"), typeof(string)));
        wheelRL1 = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "truck_", truck_nr), "/WheelRL1"), typeof(string)));
        wheelRR1 = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "truck_", truck_nr), "/WheelRR1"), typeof(string)));
        wheelRL2 = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "truck_", truck_nr), "/WheelRL2"), typeof(string)));
        wheelRR2 = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "truck_", truck_nr), "/WheelRR2"), typeof(string)));
        // Colliders are found under the names Init_Wheel gives them, the mesh name plus
        // "Collider".
        cc_wheelFL = (WheelCollider)GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "truck_", truck_nr), "/WheelFLCollider"), typeof(string))).GetComponent(typeof(WheelCollider));
        cc_wheelFR = (WheelCollider)GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "truck_", truck_nr), "/WheelFRCollider"), typeof(string))).GetComponent(typeof(WheelCollider));
        cc_wheelRL1 = (WheelCollider)GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "truck_", truck_nr), "/WheelRL1Collider"), typeof(string))).GetComponent(typeof(WheelCollider));
        cc_wheelRR1 = (WheelCollider)GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "truck_", truck_nr), "/WheelRR1Collider"), typeof(string))).GetComponent(typeof(WheelCollider));
        // The second rear pair's colliders are optional. When one is not found, the field keeps
        // whatever it held before.
        GameObject tmpleer = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "truck_", truck_nr), "/WheelRL2Collider"), typeof(string)));
        if (tmpleer != null)
            cc_wheelRL2 = (WheelCollider)tmpleer.GetComponent(typeof(WheelCollider));
        tmpleer = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "truck_", truck_nr), "/WheelRR2Collider"), typeof(string)));
        if (tmpleer != null)
            cc_wheelRR2 = (WheelCollider)tmpleer.GetComponent(typeof(WheelCollider));
        // Each truck has its own dashboard background "cockpit/tacho_anlage_N", which replaces the
        // default one loaded by Init_Tacho.
        bmpTacho = (Texture2D)Resources.Load((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", "cockpit/tacho_anlage_", truck_nr), typeof(string)));
        Kamera_Pos();
        Init_Rueckspiegel(truck_nr);
        if (!RuntimeServices.EqualityOperator(scriptGame, null) && hdlPfeil != null)
            hdlPfeil.renderer.enabled = true;
        // A joint without a connected body is removed.
        if (!RuntimeServices.EqualityOperator(objTruck.rigidbody.GetComponent(typeof(CharacterJoint)), null) && RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(objTruck.rigidbody.GetComponent(typeof(CharacterJoint)), "connectedBody"), null))
            UnityEngine.Object.Destroy(objTruck.rigidbody.GetComponent(typeof(CharacterJoint)));
        if (!RuntimeServices.EqualityOperator(objTruck.rigidbody.GetComponent(typeof(CharacterJoint)), null)) {
            object trailer_name = RuntimeServices.GetProperty(RuntimeServices.GetProperty(objTruck.rigidbody.GetComponent(typeof(CharacterJoint)), "connectedBody"), "name");
            Debug.Log(RuntimeServices.InvokeBinaryOperator("op_Addition", "Connected Trailer: ", trailer_name));
            // The trailer number is the part of the name after the first '_', so "trailer_3" gives
            // 3. Only 1 to 11 are accepted; then the trailer's wheels are linked by
            // Init_Akt_Trailer_Wheels.
            object name_teile = UnityRuntimeServices.Invoke(trailer_name, "Split", new object[] { '_' }, typeof(MonoBehaviour));
            object nummer = UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseInt", new object[] { RuntimeServices.GetSlice(name_teile, string.Empty, new object[] { 1 }) }, typeof(MonoBehaviour));
            if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", nummer, 0)) && RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", nummer, 12))) {
                akt_trailer = RuntimeServices.UnboxInt32(nummer);
                objTrailer = (GameObject)RuntimeServices.Coerce(RuntimeServices.GetProperty(RuntimeServices.GetProperty(objTruck.rigidbody.GetComponent(typeof(CharacterJoint)), "connectedBody"), "gameObject"), typeof(GameObject));
                Init_Akt_Trailer_Wheels(akt_trailer);
            }
        } else {
            akt_trailer = 0;
        }
        truck_brake = false;
        Debug.Log(RuntimeServices.op_Addition("Aktiver Truck: ", objTruck.name));
    }

    /// <summary>
    /// Does nothing on foot. It removes the mirrors, switches back to the on-foot player at the
    /// truck's "ausstieg" point 1 unit up, and turns the player level toward the truck. Brake is
    /// called only to stop the target speed and play the sound; its flag is cleared right after.
    /// NotStop then holds the parked truck with brake torque. Setze_Tankstand must come before
    /// akt_truck is zeroed, because it picks the save slot from akt_truck.
    /// </summary>
    public void Exit_Truck()
    {
        if (akt_truck == 0)
            return;
        Destroy_Rueckspiegel();
        truck_camera.active = false;
        Show_FPC(true);
        if (reverse_audio[RuntimeServices.NormalizeArrayIndex(reverse_audio, akt_truck)] != null)
            if (reverse_audio[RuntimeServices.NormalizeArrayIndex(reverse_audio, akt_truck)].clip != null)
                reverse_audio[RuntimeServices.NormalizeArrayIndex(reverse_audio, akt_truck)].clip = null;
        GameObject Ausstieg = GameObject.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck_", akt_truck), "/ausstieg"));
        FPC.transform.position = Ausstieg.transform.position + new Vector3(0, 1, 0);
        FPC.transform.LookAt(objTruck.transform);
        Quaternion rot = FPC.transform.rotation;
        Vector3 euler = rot.eulerAngles;
        euler.x = 0;
        rot.eulerAngles = euler;
        FPC.transform.rotation = rot;
        rot = FPC.transform.rotation;
        euler = rot.eulerAngles;
        euler.z = 0;
        rot.eulerAngles = euler;
        FPC.transform.rotation = rot;
        Brake();
        truck_brake = false;
        truck_speed = 0;
        neu_truck_speed = 0;
        motor_gear = 0;
        motor_rpm = 0;
        truck_audio[RuntimeServices.NormalizeArrayIndex(truck_audio, akt_truck)].Stop();
        NotStop();
        Setze_Tankstand();
        akt_truck = 0;
        akt_trailer = 0;
        if (hdlPfeil != null)
            hdlPfeil.renderer.enabled = false;
    }

    /// <summary>
    /// zustand arrives as object and is unboxed to a bool for each of the three objects. Nothing
    /// happens when the on-foot controller was not found.
    /// </summary>
    public void Show_FPC(object zustand)
    {
        if (FPC == null)
            return;
        FPC.active = RuntimeServices.UnboxBoolean(zustand);
        FPC_camera.active = RuntimeServices.UnboxBoolean(zustand);
        FPC_graphics.active = RuntimeServices.UnboxBoolean(zustand);
    }

    /// <summary>
    /// Zeroes the target speeds and gear state and holds the front wheels with brake torque 1000.
    /// It needs the front colliders to exist.
    /// </summary>
    public void NotStop()
    {
        truck_speed = 0;
        neu_truck_speed = 0;
        motor_gear = 0;
        motor_rpm = 0;
        cc_wheelFL.brakeTorque = 1000;
        cc_wheelFR.brakeTorque = 1000;
    }

    /// <summary>
    /// Spawns a truck and/or a trailer at the named marker, raised 0.1. A number of 0 or below
    /// skips that part. It returns false if the marker is missing or a truck or trailer with that
    /// number already exists. Both get the uniform scale sc. With both present, Init_Kupplung joins
    /// them, then the cargo is loaded and the trailer is put on the same marker pose. Both
    /// rigidbodies are put to sleep so they start at rest.
    /// </summary>
    public bool Init_KomplettZug(object truck_nr, object trailer_nr, string ladung, string pos_name, float sc)
    {
        GameObject Start_Pos = GameObject.Find(pos_name);
        if (Start_Pos == null) {
            Debug.Log(RuntimeServices.op_Addition("ERROR Init_KomplettZug() Startpunkt nicht gefunden: ", pos_name));
            return false;
        }
        Vector3 pos = Start_Pos.transform.position + new Vector3(0, 0.1f, 0);
        Vector3 rot = Start_Pos.transform.rotation.eulerAngles;
        Debug.Log(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("*** Init_KomplettZug() : ", pos_name), " "), pos), " truck: "), truck_nr), " trailer: "), trailer_nr));
        if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", truck_nr, 0))) {
            if (Init_Truck(truck_nr) == null)
                return false;
            objTruck.transform.position = pos;
            Vector3 euler = rot;
            Quaternion ori = objTruck.transform.rotation;
            ori.eulerAngles = euler;
            objTruck.transform.rotation = ori;
            objTruck.transform.localScale = new Vector3(sc, sc, sc);
            Brake();
        }
        if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", trailer_nr, 0))) {
            if (Init_Trailer(trailer_nr) == null)
                return false;
            if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", truck_nr, 0))) {
                NotStop();
                Init_Kupplung(truck_nr, trailer_nr);
                objTruck.rigidbody.Sleep();
            }
            Init_Ladung(trailer_nr, ladung);
            // Applied only while a truck is being driven, since NotStop needs that truck's front
            // colliders.
            if (akt_truck > 0)
                NotStop();
            objTrailer.transform.position = pos;
            Vector3 euler = rot;
            Quaternion ori = objTrailer.transform.rotation;
            ori.eulerAngles = euler;
            objTrailer.transform.rotation = ori;
            objTrailer.transform.localScale = new Vector3(sc, sc, sc);
            objTrailer.rigidbody.Sleep();
        }
        return true;
    }

    /// <summary>
    /// Returns false with no trailer or an empty cargo name. It loads the prefab
    /// "ladung/&lt;was&gt;/&lt;was&gt;", places and parents it on the trailer's "ladung" child,
    /// turns it to the trailer's yaw, and renames it "obj". Its "colli" child can then be found by
    /// path and becomes a hidden BoxCollider named "colli_ladung". If the trailer has no "ladung"
    /// child, nothing is loaded but true is still returned.
    /// </summary>
    public bool Init_Ladung(object trailer_nr, string was)
    {
        if (objTrailer == null)
            return false;
        if (was == string.Empty)
            return false;
        GameObject ladung_pos = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "trailer_", trailer_nr), "/ladung"), typeof(string)));
        if (ladung_pos != null) {
            object neu_ladung = Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("ladung/", was), "/"), was));
            if (RuntimeServices.EqualityOperator(neu_ladung, null))
                return false;
            GameObject temp_ladung = (GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)RuntimeServices.Coerce(neu_ladung, typeof(UnityEngine.Object)));
            temp_ladung.transform.position = ladung_pos.transform.position;
            temp_ladung.transform.parent = ladung_pos.transform;
            float hilf_winkel = objTrailer.transform.rotation.eulerAngles.y;
            Quaternion rota = temp_ladung.transform.rotation;
            Vector3 euler = rota.eulerAngles;
            euler.y = hilf_winkel;
            rota.eulerAngles = euler;
            temp_ladung.transform.rotation = rota;
            temp_ladung.transform.name = "obj";
            GameObject ladung_col = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "trailer_", trailer_nr), "/ladung/obj/colli"), typeof(string)));
            if (ladung_col != null) {
                ladung_col.AddComponent(typeof(BoxCollider));
                ladung_col.renderer.enabled = false;
                ladung_col.transform.name = "colli_ladung";
            }
            trailer_ladung[RuntimeServices.NormalizeArrayIndex(trailer_ladung, RuntimeServices.UnboxInt32(trailer_nr))] = was;
        }
        return true;
    }

    /// <summary>
    /// Coroutine that couples only when the truck has no joint yet and the pair is one of 2/1, 4/2,
    /// 3/3, 6/4 or 5/5. It marks the trailer's pose with a temporary "hilf" object and destroys
    /// both vehicles. It then waits one fixed update so the destroyed objects are gone before new
    /// ones with the same names are made; Init_Truck refuses a name that still exists. The pair is
    /// rebuilt at "hilf" with scale 1.6, the truck is moved 2 forward and entered, and in
    /// "karriere" mode the mission point "start" is reported.
    /// </summary>
    public IEnumerator Check_Kupplung(object truck_nr, object trailer_nr)
    {
        Debug.Log(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "Check_Kupplung() truck: ", truck_nr), " trailer: "), trailer_nr));
        if (RuntimeServices.EqualityOperator(objTruck.GetComponent(typeof(CharacterJoint)), null)) {
            NotStop();
            bool passend = false;
            if (RuntimeServices.EqualityOperator(truck_nr, 2) && RuntimeServices.EqualityOperator(trailer_nr, 1))
                passend = true;
            if (RuntimeServices.EqualityOperator(truck_nr, 4) && RuntimeServices.EqualityOperator(trailer_nr, 2))
                passend = true;
            if (RuntimeServices.EqualityOperator(truck_nr, 3) && RuntimeServices.EqualityOperator(trailer_nr, 3))
                passend = true;
            if (RuntimeServices.EqualityOperator(truck_nr, 6) && RuntimeServices.EqualityOperator(trailer_nr, 4))
                passend = true;
            if (RuntimeServices.EqualityOperator(truck_nr, 5) && RuntimeServices.EqualityOperator(trailer_nr, 5))
                passend = true;
            if (passend) {
                Vector3 temp_truckpos = objTruck.transform.position;
                Quaternion temp_truckrot = objTruck.transform.rotation;
                objTrailer = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", "trailer_", trailer_nr), typeof(string)));
                GameObject temp_obj = new GameObject("hilf");
                temp_obj.transform.position = objTrailer.transform.position;
                temp_obj.transform.rotation = objTrailer.transform.rotation;
                Destroy_Truck(truck_nr);
                Destroy_Trailer(trailer_nr);
                yield return new WaitForFixedUpdate();
                // The cargo name comes from trailer_ladung, which belongs to this component and so
                // survives the trailer's destruction.
                string ladung = trailer_ladung[RuntimeServices.NormalizeArrayIndex(trailer_ladung, RuntimeServices.UnboxInt32(trailer_nr))];
                Init_KomplettZug(truck_nr, trailer_nr, ladung, "hilf", 1.6f);
                objTruck.transform.Translate(new Vector3(0, 0, 2));
                Enter_Truck(truck_nr);
                UnityEngine.Object.Destroy(temp_obj);
                if (!RuntimeServices.EqualityOperator(scriptGame, null) && RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(scriptGame, "spiel_modus"), "karriere"))
                    UnityRuntimeServices.Invoke(scriptGame, "Enter_MissionPunkt", new object[] { "start" }, typeof(MonoBehaviour));
                yield return null;
            }
        }
    }

    /// <summary>
    /// Needs an existing objTruck, both truck_N and trailer_N in the scene, and no joint on the
    /// truck; otherwise it returns false. Collisions between the trailer's "colli" and the truck's
    /// "colli1" are switched off so the two bodies do not push each other apart at the hitch. The
    /// trailer is moved onto the truck's pose, and the joint is anchored at the truck's origin.
    /// </summary>
    public bool Init_Kupplung(object truck_nr, object trailer_nr)
    {
        if (objTruck == null)
            return false;
        GameObject chk_truck = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", "truck_", truck_nr), typeof(string)));
        if (chk_truck == null) {
            Debug.Log(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "ERROR Kupplung truck ", truck_nr), " nicht gefunden!"));
            return false;
        }
        GameObject chk_trailer = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", "trailer_", trailer_nr), typeof(string)));
        if (chk_trailer == null) {
            Debug.Log(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "ERROR Kupplung trailer ", trailer_nr), " nicht gefunden!"));
            return false;
        }
        objTruck = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", "truck_", truck_nr), typeof(string)));
        objTrailer = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", "trailer_", trailer_nr), typeof(string)));
        if (!RuntimeServices.EqualityOperator(objTruck.GetComponent(typeof(CharacterJoint)), null)) {
            Debug.Log(" *** Init_Kupplung() - CharacterJoint bereits vorhanden!");
            return false;
        }
        objTruck.rigidbody.Sleep();
        objTrailer.rigidbody.Sleep();
        UnityEngine.Collider colli_trailer = (UnityEngine.Collider)RuntimeServices.Coerce(GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "trailer_", trailer_nr), "/colli"), typeof(string))).collider, typeof(UnityEngine.Collider));
        UnityEngine.Collider colli_truck = (UnityEngine.Collider)RuntimeServices.Coerce(GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "truck_", truck_nr), "/colli1"), typeof(string))).collider, typeof(UnityEngine.Collider));
        Physics.IgnoreCollision(colli_trailer, colli_truck);
        float winkel_temp = objTruck.transform.localRotation.eulerAngles.y;
        objTrailer.transform.position = objTruck.transform.position;
        objTrailer.transform.rotation = objTruck.transform.rotation;
        objTruck.rigidbody.Sleep();
        objTrailer.rigidbody.Sleep();
        objTruck.rigidbody.solverIterationCount = 100;
        int ruckgefdert = 1;
        if (ruckgefdert == 1) {
            // The joint turns around the vertical axis with twist limits of -70 to 70 degrees and
            // a swing1 limit of 0. Each limit is a struct, so it is read, changed and written back
            // to the joint; changing only the copy would leave the joint unchanged.
            objTruck.AddComponent(typeof(CharacterJoint));
            RuntimeServices.SetProperty(objTruck.GetComponent(typeof(CharacterJoint)), "connectedBody", objTrailer.rigidbody);
            RuntimeServices.SetProperty(objTruck.GetComponent(typeof(CharacterJoint)), "axis", Vector3.up);
            RuntimeServices.SetProperty(objTruck.GetComponent(typeof(CharacterJoint)), "anchor", new Vector3(0, 0, 0));
            int temp_wert = -70;
            object joint = objTruck.GetComponent(typeof(CharacterJoint));
            object limit = RuntimeServices.GetProperty(joint, "lowTwistLimit");
            RuntimeServices.SetProperty(limit, "limit", temp_wert);
            UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(joint, "lowTwistLimit", limit) });
            temp_wert = 70;
            joint = objTruck.GetComponent(typeof(CharacterJoint));
            limit = RuntimeServices.GetProperty(joint, "highTwistLimit");
            RuntimeServices.SetProperty(limit, "limit", temp_wert);
            UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(joint, "highTwistLimit", limit) });
            temp_wert = 0;
            joint = objTruck.GetComponent(typeof(CharacterJoint));
            limit = RuntimeServices.GetProperty(joint, "swing1Limit");
            RuntimeServices.SetProperty(limit, "limit", temp_wert);
            UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(joint, "swing1Limit", limit) });
            RuntimeServices.SetProperty(objTruck.GetComponent(typeof(CharacterJoint)), "swingAxis", new Vector3(0, 0, 0));
        }
        Debug.Log(RuntimeServices.op_Addition("Check_Kupplung t_y: ", winkel_temp));
        // The coupling sound plays on the trailer's own audio source.
        Klang(trailer_audio[RuntimeServices.NormalizeArrayIndex(trailer_audio, RuntimeServices.UnboxInt32(trailer_nr))], "truck/bremsen_1", 1, 0.7f, false);
        objTruck.rigidbody.Sleep();
        objTrailer.rigidbody.Sleep();
        return true;
    }

    /// <summary>
    /// Removes the joint, writes the trailer's yaw back onto it, plays a sound, clears the trailer
    /// state, and moves the truck 2 units forward along its own axis so the two separate. Without a
    /// joint only the log line runs.
    /// </summary>
    public void Entkuppeln()
    {
        Debug.Log("Entkuppeln()");
        object Kupplung = objTruck.GetComponent(typeof(CharacterJoint));
        if (!RuntimeServices.EqualityOperator(Kupplung, null)) {
            GameObject temp_trailer = (GameObject)RuntimeServices.Coerce(RuntimeServices.GetProperty(RuntimeServices.GetProperty(Kupplung, "connectedBody"), "gameObject"), typeof(GameObject));
            float winkel_temp = temp_trailer.transform.localRotation.eulerAngles.y;
            UnityEngine.Object.Destroy((UnityEngine.Object)RuntimeServices.Coerce(Kupplung, typeof(UnityEngine.Object)));
            Debug.Log(RuntimeServices.op_Addition("Entkuppeln() rot: ", winkel_temp));
            float trailer_rot_y = winkel_temp;
            Quaternion ori = temp_trailer.transform.rotation;
            Vector3 euler = ori.eulerAngles;
            euler.y = trailer_rot_y;
            ori.eulerAngles = euler;
            temp_trailer.transform.rotation = ori;
            Klang(trailer_audio[RuntimeServices.NormalizeArrayIndex(trailer_audio, akt_trailer)], "truck/bremsen_1", 1, 0.5f, false);
            akt_trailer = 0;
            objTrailer = null;
            objTruck.transform.Translate(0, 0, 2);
        }
    }

    /// <summary>
    /// Records the statistic "kupplung" in the game component; without one nothing happens.
    /// </summary>
    public void Kupplung_Break()
    {
        if (!RuntimeServices.EqualityOperator(scriptGame, null))
            UnityRuntimeServices.Invoke(scriptGame, "Setze_Stat", new object[] { "kupplung" }, typeof(MonoBehaviour));
    }

    /// <summary>
    /// Calls Exit_Truck first, which saves fuel and restores the on-foot player, then drops the
    /// wheel mesh references and destroys "truck_N" by name.
    /// </summary>
    public void Destroy_Truck(object nr)
    {
        Exit_Truck();
        akt_truck = 0;
        wheelFL = null;
        wheelFR = null;
        wheelRL1 = null;
        wheelRR1 = null;
        wheelRL2 = null;
        wheelRR2 = null;
        GameObject truck_temp = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", "truck_", nr), typeof(string)));
        UnityEngine.Object.Destroy(truck_temp);
        Debug.Log(RuntimeServices.InvokeBinaryOperator("op_Addition", "Destroy_Truck() ", nr));
    }

    /// <summary>
    /// Destroys "trailer_N" by name, clears the trailer number, and removes the truck's joint. It
    /// needs objTruck to be set and always returns true.
    /// </summary>
    public bool Destroy_Trailer(object nr)
    {
        GameObject trailer_temp = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", "trailer_", nr), typeof(string)));
        UnityEngine.Object.Destroy(trailer_temp);
        Debug.Log(RuntimeServices.InvokeBinaryOperator("op_Addition", "Destroy_Trailer() ", nr));
        akt_trailer = 0;
        UnityEngine.Object.Destroy(objTruck.rigidbody.GetComponent(typeof(CharacterJoint)));
        return true;
    }

    /// <summary>
    /// Returns null without doing anything if "truck_N" already exists. Otherwise it loads
    /// "3d/truckN/truckN" (truck 3 gives "3d/truck3/truck3") and names the instance "truck_N".
    /// colli1 and colli2 become hidden box colliders. The hitch becomes a hidden trigger with a
    /// KupplungScript that knows the truck number. The root gets a Rigidbody of mass 1000 with its
    /// centre of mass 0.1 above the origin, and a TruckTrailerColliderScript of type 1.
    /// </summary>
    public GameObject Init_Truck(object nr)
    {
        GameObject truck_temp = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", "truck_", nr), typeof(string)));
        if (truck_temp != null) {
            Debug.Log(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "ERROR truck_", nr), " bereits vorhanden"));
            return null;
        }
        object mTruck = Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("3d/truck", nr.ToString()), "/truck"), nr.ToString()));
        GameObject temp = (GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)RuntimeServices.Coerce(mTruck, typeof(UnityEngine.Object)));
        temp.transform.name = (string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", "truck_", nr), typeof(string));
        GameObject temp_objTruck = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "truck_", nr), "/colli1"), typeof(string)));
        if (temp_objTruck != null) {
            temp_objTruck.renderer.enabled = false;
            temp_objTruck.AddComponent(typeof(BoxCollider));
        }
        temp_objTruck = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "truck_", nr), "/colli2"), typeof(string)));
        if (temp_objTruck != null) {
            temp_objTruck.renderer.enabled = false;
            temp_objTruck.AddComponent(typeof(BoxCollider));
        }
        temp_objTruck = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "truck_", nr), "/kupplung"), typeof(string)));
        if (temp_objTruck != null) {
            temp_objTruck.renderer.enabled = false;
            temp_objTruck.AddComponent(typeof(BoxCollider));
            temp_objTruck.AddComponent(typeof(KupplungScript));
            RuntimeServices.SetProperty(temp_objTruck.collider, "isTrigger", true);
            RuntimeServices.SetProperty(temp_objTruck.GetComponent(typeof(KupplungScript)), "truck_nr", nr);
        }
        temp_objTruck = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", "truck_", nr), typeof(string)));
        if (temp_objTruck != null) {
            temp_objTruck.AddComponent(typeof(Rigidbody));
            temp_objTruck.rigidbody.mass = 1000;
            temp_objTruck.rigidbody.centerOfMass = new Vector3(0, 0.1f, 0);
            objTruck = temp_objTruck;
            temp_objTruck.AddComponent(typeof(TruckTrailerColliderScript));
            RuntimeServices.SetProperty(temp_objTruck.GetComponent(typeof(TruckTrailerColliderScript)), "this_truck_nr", nr);
            RuntimeServices.SetProperty(temp_objTruck.GetComponent(typeof(TruckTrailerColliderScript)), "this_typ", 1);
        }
        GameObject fahrer_tmp = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "truck_", nr), "/ausstieg"), typeof(string)));
        if (fahrer_tmp != null)
            fahrer_tmp.renderer.enabled = false;
        last_pos = objTruck.transform.position;
        wheelFL = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "truck_", nr), "/WheelFL"), typeof(string)));
        wheelFR = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "truck_", nr), "/WheelFR"), typeof(string)));
        wheelRL1 = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "truck_", nr), "/WheelRL1"), typeof(string)));
        wheelRR1 = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "truck_", nr), "/WheelRR1"), typeof(string)));
        wheelRL2 = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "truck_", nr), "/WheelRL2"), typeof(string)));
        wheelRR2 = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "truck_", nr), "/WheelRR2"), typeof(string)));
        // Collider objects are built from the meshes; a missing mesh, such as a truck with one
        // rear axle, gives null.
        cc_wheelFL = (WheelCollider)RuntimeServices.Coerce(Init_Wheel("WheelFL", objTruck, 1), typeof(WheelCollider));
        cc_wheelFR = (WheelCollider)RuntimeServices.Coerce(Init_Wheel("WheelFR", objTruck, 1), typeof(WheelCollider));
        cc_wheelRL1 = (WheelCollider)RuntimeServices.Coerce(Init_Wheel("WheelRL1", objTruck, 1), typeof(WheelCollider));
        cc_wheelRR1 = (WheelCollider)RuntimeServices.Coerce(Init_Wheel("WheelRR1", objTruck, 1), typeof(WheelCollider));
        cc_wheelRL2 = (WheelCollider)RuntimeServices.Coerce(Init_Wheel("WheelRL2", objTruck, 1), typeof(WheelCollider));
        cc_wheelRR2 = (WheelCollider)RuntimeServices.Coerce(Init_Wheel("WheelRR2", objTruck, 1), typeof(WheelCollider));
        // Three audio sources per truck (engine, wheels/horn, reverse) are stored under the truck
        // number, so truck numbers must stay within the 11-slot arrays.
        truck_audio[RuntimeServices.NormalizeArrayIndex(truck_audio, RuntimeServices.UnboxInt32(nr))] = (AudioSource)objTruck.AddComponent(typeof(AudioSource));
        truck_audio[RuntimeServices.NormalizeArrayIndex(truck_audio, RuntimeServices.UnboxInt32(nr))].rolloffFactor = 0.05f;
        wheels_audio[RuntimeServices.NormalizeArrayIndex(wheels_audio, RuntimeServices.UnboxInt32(nr))] = (AudioSource)objTruck.AddComponent(typeof(AudioSource));
        wheels_audio[RuntimeServices.NormalizeArrayIndex(wheels_audio, RuntimeServices.UnboxInt32(nr))].rolloffFactor = 0.05f;
        reverse_audio[RuntimeServices.NormalizeArrayIndex(reverse_audio, RuntimeServices.UnboxInt32(nr))] = (AudioSource)objTruck.AddComponent(typeof(AudioSource));
        reverse_audio[RuntimeServices.NormalizeArrayIndex(reverse_audio, RuntimeServices.UnboxInt32(nr))].rolloffFactor = 0.05f;
        return temp;
    }

    /// <summary>
    /// Returns null if "trailer_N" already exists. Otherwise it loads "3d/trailerN/trailerN" and
    /// gives colli and stuetze hidden box colliders and the hitch a hidden trigger with
    /// KupplungScript. The root gets a Rigidbody of mass 1000 with its centre of mass 2 below the
    /// origin, 100 solver iterations, and a TruckTrailerColliderScript of type 2.
    /// </summary>
    public GameObject Init_Trailer(object nr)
    {
        GameObject chk = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", "trailer_", nr), typeof(string)));
        if (chk != null)
            return null;
        object trailer_model = Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("3d/trailer", nr.ToString()), "/trailer"), nr.ToString()));
        GameObject temp = (GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)RuntimeServices.Coerce(trailer_model, typeof(UnityEngine.Object)));
        temp.transform.name = (string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", "trailer_", nr), typeof(string));
        GameObject temp_obj = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "trailer_", nr), "/colli"), typeof(string)));
        if (temp_obj != null) {
            temp_obj.renderer.enabled = false;
            temp_obj.AddComponent(typeof(BoxCollider));
        }
        temp_obj = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "trailer_", nr), "/stuetze"), typeof(string)));
        if (temp_obj != null) {
            temp_obj.renderer.enabled = false;
            temp_obj.AddComponent(typeof(BoxCollider));
        }
        temp_obj = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "trailer_", nr), "/kupplung"), typeof(string)));
        if (temp_obj != null) {
            temp_obj.renderer.enabled = false;
            temp_obj.AddComponent(typeof(BoxCollider));
            RuntimeServices.SetProperty(temp_obj.collider, "isTrigger", true);
            temp_obj.AddComponent(typeof(KupplungScript));
        }
        temp_obj = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", "trailer_", nr), typeof(string)));
        if (temp_obj != null) {
            temp_obj.AddComponent(typeof(Rigidbody));
            temp_obj.rigidbody.Sleep();
            temp_obj.rigidbody.mass = 1000;
            temp_obj.rigidbody.centerOfMass = new Vector3(0, -2, 0);
            temp_obj.rigidbody.solverIterationCount = 100;
            objTrailer = temp_obj;
            objTrailer.AddComponent(typeof(TruckTrailerColliderScript));
            RuntimeServices.SetProperty(objTrailer.GetComponent(typeof(TruckTrailerColliderScript)), "this_trailer_nr", nr);
            RuntimeServices.SetProperty(objTrailer.GetComponent(typeof(TruckTrailerColliderScript)), "this_typ", 2);
        }
        GameObject fahrer_tmp = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "trailer_", nr), "/ladung"), typeof(string)));
        if (fahrer_tmp != null)
            fahrer_tmp.renderer.enabled = false;
        // First counts the Wheel1 to Wheel40 children. The count is then used as the highest wheel
        // number, which assumes the numbering has no gaps.
        trailerAnzahlWheel = 0;
        for (int k = 1; k <= 40; k++) {
            GameObject tmpwheel = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "trailer_", nr), "/Wheel"), k), typeof(string)));
            if (tmpwheel != null)
                trailerAnzahlWheel = trailerAnzahlWheel + 1;
        }
        for (int k = 1; k <= trailerAnzahlWheel; k++) {
            GameObject tmpwheel = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "trailer_", nr), "/Wheel"), k), typeof(string)));
            // Only the two highest-numbered wheels get a mesh reference and a collider; lower
            // numbers get a null collider. Example: with 6 wheels, Wheel5 and Wheel6 get
            // colliders.
            if (tmpwheel != null && k > trailerAnzahlWheel - 2) {
                wheelTrailer[RuntimeServices.NormalizeArrayIndex(wheelTrailer, k)] = tmpwheel;
                cc_wheelTrailer[RuntimeServices.NormalizeArrayIndex(cc_wheelTrailer, k)] = (WheelCollider)RuntimeServices.Coerce(Init_Wheel(RuntimeServices.op_Addition("Wheel", k), objTrailer, 2), typeof(WheelCollider));
            } else
                cc_wheelTrailer[RuntimeServices.NormalizeArrayIndex(cc_wheelTrailer, k)] = null;
        }
        trailer_audio[RuntimeServices.NormalizeArrayIndex(trailer_audio, RuntimeServices.UnboxInt32(nr))] = (AudioSource)objTrailer.AddComponent(typeof(AudioSource));
        trailer_audio[RuntimeServices.NormalizeArrayIndex(trailer_audio, RuntimeServices.UnboxInt32(nr))].rolloffFactor = 0.05f;
        return temp;
    }

    /// <summary>
    /// Links an existing trailer's wheels after entering a truck, since the arrays may still hold
    /// another trailer's wheels. Every WheelK mesh found is stored, and its collider is taken from
    /// "WheelKCollider" if present, otherwise null.
    /// </summary>
    public void Init_Akt_Trailer_Wheels(object nr)
    {
        Debug.Log(RuntimeServices.InvokeBinaryOperator("op_Addition", "Init_Akt_Trailer_Wheels() ", nr));
        trailerAnzahlWheel = 0;
        for (int k = 1; k <= 40; k++) {
            GameObject temp_wheel = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "trailer_", nr), "/Wheel"), k), typeof(string)));
            if (temp_wheel != null) {
                trailerAnzahlWheel = trailerAnzahlWheel + 1;
                wheelTrailer[RuntimeServices.NormalizeArrayIndex(wheelTrailer, k)] = temp_wheel;
                if (GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "trailer_", nr), "/Wheel"), k), "Collider"), typeof(string))) != null)
                    cc_wheelTrailer[RuntimeServices.NormalizeArrayIndex(cc_wheelTrailer, k)] = (WheelCollider)GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "trailer_", nr), "/Wheel"), k), "Collider"), typeof(string))).GetComponent(typeof(WheelCollider));
                else
                    cc_wheelTrailer[RuntimeServices.NormalizeArrayIndex(cc_wheelTrailer, k)] = null;
            }
        }
        Debug.Log(RuntimeServices.op_Addition("Aktive TrailerWheels ", trailerAnzahlWheel));
    }

    /// <summary>
    /// Finds the mesh "&lt;par name&gt;/&lt;was&gt;" and returns null if it is missing. Otherwise
    /// it adds a child "&lt;was&gt;Collider" at the mesh's position, with a radius of half the
    /// mesh's rendered height (a mesh 1.0 tall gives 0.5). Type 1 (truck) and type 2 (trailer) get
    /// the same settings: spring 5500, damper 50, target position 0, the shared material, mass 1,
    /// suspension 0.1, and friction stiffness 0.5 forward and sideways. Each struct is changed on a
    /// copy and written back.
    /// </summary>
    [DuckTyped]
    public object Init_Wheel(string was, GameObject par, object typ)
    {
        GameObject tmpWheel = GameObject.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(par.name, "/"), was));
        if (tmpWheel != null) {
            GameObject wheel = new GameObject(RuntimeServices.op_Addition(was, "Collider"));
            wheel.transform.parent = par.transform;
            object object_temp = wheel.AddComponent(typeof(WheelCollider));
            RuntimeServices.SetProperty(object_temp, "radius", tmpWheel.renderer.bounds.size.y / 2);
            Vector3 position = tmpWheel.transform.position;
            object wheel_transform = RuntimeServices.GetProperty(object_temp, "transform");
            RuntimeServices.SetProperty(wheel_transform, "position", position);
            UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(object_temp, "transform", wheel_transform) });
            if (RuntimeServices.EqualityOperator(typ, 1)) {
                int temp_wert = 5500;
                object spring = RuntimeServices.GetProperty(object_temp, "suspensionSpring");
                RuntimeServices.SetProperty(spring, "spring", temp_wert);
                UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(object_temp, "suspensionSpring", spring) });
                temp_wert = 50;
                spring = RuntimeServices.GetProperty(object_temp, "suspensionSpring");
                RuntimeServices.SetProperty(spring, "damper", temp_wert);
                UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(object_temp, "suspensionSpring", spring) });
                float temp_wert_f = 0.0f;
                spring = RuntimeServices.GetProperty(object_temp, "suspensionSpring");
                RuntimeServices.SetProperty(spring, "targetPosition", temp_wert_f);
                UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(object_temp, "suspensionSpring", spring) });
                RuntimeServices.SetProperty(object_temp, "material", mat_wheel);
                temp_wert = 1;
                object colli = RuntimeServices.GetProperty(object_temp, "collider");
                RuntimeServices.SetProperty(colli, "mass", temp_wert);
                UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(object_temp, "collider", colli) });
                RuntimeServices.SetProperty(object_temp, "suspensionDistance", 0.1f);
                float temp_wert_fg = 0.5f;
                object friction = RuntimeServices.GetProperty(object_temp, "forwardFriction");
                RuntimeServices.SetProperty(friction, "stiffness", temp_wert_fg);
                UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(object_temp, "forwardFriction", friction) });
                float temp_wert_fs = 0.5f;
                friction = RuntimeServices.GetProperty(object_temp, "sidewaysFriction");
                RuntimeServices.SetProperty(friction, "stiffness", temp_wert_fs);
                UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(object_temp, "sidewaysFriction", friction) });
            }
            if (RuntimeServices.EqualityOperator(typ, 2)) {
                int temp_wert = 5500;
                object spring = RuntimeServices.GetProperty(object_temp, "suspensionSpring");
                RuntimeServices.SetProperty(spring, "spring", temp_wert);
                UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(object_temp, "suspensionSpring", spring) });
                temp_wert = 50;
                spring = RuntimeServices.GetProperty(object_temp, "suspensionSpring");
                RuntimeServices.SetProperty(spring, "damper", temp_wert);
                UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(object_temp, "suspensionSpring", spring) });
                temp_wert = 0;
                spring = RuntimeServices.GetProperty(object_temp, "suspensionSpring");
                RuntimeServices.SetProperty(spring, "targetPosition", temp_wert);
                UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(object_temp, "suspensionSpring", spring) });
                RuntimeServices.SetProperty(object_temp, "material", mat_wheel);
                temp_wert = 1;
                object colli = RuntimeServices.GetProperty(object_temp, "collider");
                RuntimeServices.SetProperty(colli, "mass", temp_wert);
                UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(object_temp, "collider", colli) });
                RuntimeServices.SetProperty(object_temp, "suspensionDistance", 0.1f);
                float temp_wert_fg = 0.5f;
                object friction = RuntimeServices.GetProperty(object_temp, "forwardFriction");
                RuntimeServices.SetProperty(friction, "stiffness", temp_wert_fg);
                UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(object_temp, "forwardFriction", friction) });
                float temp_wert_fs = 0.5f;
                friction = RuntimeServices.GetProperty(object_temp, "sidewaysFriction");
                RuntimeServices.SetProperty(friction, "stiffness", temp_wert_fs);
                UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(object_temp, "sidewaysFriction", friction) });
            }
            return wheel.collider;
        }
        return null;
    }

    /// <summary>
    /// Acts only while the target speed is not 0. It brakes, stops the engine sound, and plays the
    /// empty-tank sound. In "karriere" mode it offers the "truck_reset" dialog, whose reset refills
    /// an empty tank to 10.
    /// </summary>
    public void Tank_Leer()
    {
        if (!(truck_speed == 0)) {
            Brake();
            truck_audio[RuntimeServices.NormalizeArrayIndex(truck_audio, akt_truck)].Stop();
            Klang(truck_audio[RuntimeServices.NormalizeArrayIndex(truck_audio, akt_truck)], "truck/tank_leer", 1, 1f, false);
            if (!RuntimeServices.EqualityOperator(scriptGame, null) && RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(scriptGame, "spiel_modus"), "karriere"))
                UnityRuntimeServices.Invoke(gui_script, "Init_Dialog", new object[] { RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.Invoke(scriptLang, "_LANG", new object[] { "lang_empty_fuel" }), RuntimeServices.Invoke(scriptLang, "_LANG", new object[] { "lang_costs_transport" })), "truck_reset", string.Empty }, typeof(MonoBehaviour));
        }
    }

    /// <summary>
    /// Reads the profile, raises each of the five tank slots of the current profile to 30 if below,
    /// and writes the profile back.
    /// </summary>
    public void Tank_Check()
    {
        UnityRuntimeServices.Invoke(scriptProfile, "Read_Profile", new object[0], typeof(MonoBehaviour));
        if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", RuntimeServices.GetSlice(scriptProfile, "profil_tank1", new object[] { RuntimeServices.GetProperty(scriptProfile, "akt_profil") }), 30)))
            RuntimeServices.SetSlice(scriptProfile, "profil_tank1", new object[] { RuntimeServices.GetProperty(scriptProfile, "akt_profil"), 30 });
        if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", RuntimeServices.GetSlice(scriptProfile, "profil_tank2", new object[] { RuntimeServices.GetProperty(scriptProfile, "akt_profil") }), 30)))
            RuntimeServices.SetSlice(scriptProfile, "profil_tank2", new object[] { RuntimeServices.GetProperty(scriptProfile, "akt_profil"), 30 });
        if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", RuntimeServices.GetSlice(scriptProfile, "profil_tank3", new object[] { RuntimeServices.GetProperty(scriptProfile, "akt_profil") }), 30)))
            RuntimeServices.SetSlice(scriptProfile, "profil_tank3", new object[] { RuntimeServices.GetProperty(scriptProfile, "akt_profil"), 30 });
        if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", RuntimeServices.GetSlice(scriptProfile, "profil_tank4", new object[] { RuntimeServices.GetProperty(scriptProfile, "akt_profil") }), 30)))
            RuntimeServices.SetSlice(scriptProfile, "profil_tank4", new object[] { RuntimeServices.GetProperty(scriptProfile, "akt_profil"), 30 });
        if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", RuntimeServices.GetSlice(scriptProfile, "profil_tank5", new object[] { RuntimeServices.GetProperty(scriptProfile, "akt_profil") }), 30)))
            RuntimeServices.SetSlice(scriptProfile, "profil_tank5", new object[] { RuntimeServices.GetProperty(scriptProfile, "akt_profil"), 30 });
        UnityRuntimeServices.Invoke(scriptProfile, "Write_Profile", new object[0], typeof(MonoBehaviour));
    }

    /// <summary>
    /// Truck 2, 4, 3, 6 or 5 loads tank slot 1 to 5 of the current profile. Any other truck number
    /// keeps the current akt_tank.
    /// </summary>
    public void Hole_Tankstand()
    {
        int nr = akt_truck;
        if (nr == 2)
            akt_tank = RuntimeServices.UnboxSingle(RuntimeServices.GetSlice(scriptProfile, "profil_tank1", new object[] { RuntimeServices.GetProperty(scriptProfile, "akt_profil") }));
        else if (nr == 4)
            akt_tank = RuntimeServices.UnboxSingle(RuntimeServices.GetSlice(scriptProfile, "profil_tank2", new object[] { RuntimeServices.GetProperty(scriptProfile, "akt_profil") }));
        else if (nr == 3)
            akt_tank = RuntimeServices.UnboxSingle(RuntimeServices.GetSlice(scriptProfile, "profil_tank3", new object[] { RuntimeServices.GetProperty(scriptProfile, "akt_profil") }));
        else if (nr == 6)
            akt_tank = RuntimeServices.UnboxSingle(RuntimeServices.GetSlice(scriptProfile, "profil_tank4", new object[] { RuntimeServices.GetProperty(scriptProfile, "akt_profil") }));
        else if (nr == 5)
            akt_tank = RuntimeServices.UnboxSingle(RuntimeServices.GetSlice(scriptProfile, "profil_tank5", new object[] { RuntimeServices.GetProperty(scriptProfile, "akt_profil") }));
    }

    /// <summary>
    /// Nothing is saved in "hs_spiel" mode. Otherwise the fuel of truck 2, 4, 3, 6 or 5 goes to
    /// slot 1 to 5 as a whole number, and the profile is written even when the truck number has no
    /// slot.
    /// </summary>
    public void Setze_Tankstand()
    {
        if (!RuntimeServices.EqualityOperator(scriptGame, null) && RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(scriptGame, "spiel_modus"), "hs_spiel"))
            return;
        int nr = akt_truck;
        if (nr == 2)
            RuntimeServices.SetSlice(scriptProfile, "profil_tank1", new object[] { RuntimeServices.GetProperty(scriptProfile, "akt_profil"), UnityBuiltins.parseInt(akt_tank) });
        else if (nr == 4)
            RuntimeServices.SetSlice(scriptProfile, "profil_tank2", new object[] { RuntimeServices.GetProperty(scriptProfile, "akt_profil"), UnityBuiltins.parseInt(akt_tank) });
        else if (nr == 3)
            RuntimeServices.SetSlice(scriptProfile, "profil_tank3", new object[] { RuntimeServices.GetProperty(scriptProfile, "akt_profil"), UnityBuiltins.parseInt(akt_tank) });
        else if (nr == 6)
            RuntimeServices.SetSlice(scriptProfile, "profil_tank4", new object[] { RuntimeServices.GetProperty(scriptProfile, "akt_profil"), UnityBuiltins.parseInt(akt_tank) });
        else if (nr == 5)
            RuntimeServices.SetSlice(scriptProfile, "profil_tank5", new object[] { RuntimeServices.GetProperty(scriptProfile, "akt_profil"), UnityBuiltins.parseInt(akt_tank) });
        UnityRuntimeServices.Invoke(scriptProfile, "Write_Profile", new object[0], typeof(MonoBehaviour));
    }

    /// <summary>
    /// A 300 by 20 slider centred at the bottom of the screen shows the steer angle within ±limit;
    /// on a 1280-wide screen it starts at x = 490. Its return value is not used, so it only
    /// displays.
    /// </summary>
    public void Draw_Lenkrad()
    {
        if (akt_truck > 0) {
            int out_x_size = 300;
            int out_y_size = 20;
            int out_x = (Screen.width - out_x_size) / 2;
            int out_y = Screen.height - out_y_size;
            GUI.HorizontalSlider(new Rect(out_x, out_y, out_x_size, out_y_size), lenk_achse, max_lenk_achse * -1, max_lenk_achse);
        }
    }

    /// <summary>
    /// The tacho is 400 by 200 at the bottom-left. Its y is the screen height minus 200 plus 4, so
    /// 4 pixels lie below the screen edge.
    /// </summary>
    public void Init_Tacho()
    {
        tacho_breite = 400;
        tacho_hoehe = 200;
        tf = 1024 / tacho_breite;
        tacho_x = 0;
        tacho_y = Screen.height - (int)tacho_hoehe + 4;
        bmpTacho = (Texture2D)Resources.Load("cockpit/tacho_anlage");
        bmpTachoNadel = (Texture2D)Resources.Load("cockpit/tacho_nadel");
    }

    /// <summary>
    /// The left needle shows speed at 90 + |speed| × 1.8 degrees, so speed 50 gives 180. The middle
    /// needle is fixed at 160. The right needle shows fuel at 140 + tank × 0.8, from 140 when empty
    /// to 220 when full. Pivots come from artwork coordinates divided by tf. Resetting GUI.matrix
    /// after each needle keeps the rotations from adding up.
    /// </summary>
    public void Draw_Tacho()
    {
        if (akt_truck == 0)
            return;
        // BG
        GUI.skin.label.alignment = TextAnchor.MiddleCenter;
        if (bmpTacho != null)
            GUI.Label(new Rect(tacho_x, tacho_y, tacho_breite, tacho_hoehe), bmpTacho);
        // Nadel L
        float gr = 1.8f;
        float tmp_speed = cc_wheelFL.rpm / 5;
        tacho_angle = 90 + Mathf.Abs(tmp_speed) * gr;
        float out_x = tacho_x + 503 / tf;
        float out_y = tacho_y + 500 / tf;
        GUIUtility.RotateAroundPivot(tacho_angle, new Vector2(out_x, out_y));
        if (bmpTachoNadel != null)
            GUI.Label(new Rect(out_x, out_y, 10, 200 / tf), bmpTachoNadel);
        GUI.matrix = Matrix4x4.identity;
        // Nadel M
        tacho_angle = 160;
        out_x = tacho_x + 120 / tf;
        out_y = tacho_y + 501 / tf;
        GUIUtility.RotateAroundPivot(tacho_angle, new Vector2(out_x, out_y));
        if (bmpTachoNadel != null)
            GUI.Label(new Rect(out_x, out_y, 10, 100 / tf), bmpTachoNadel);
        GUI.matrix = Matrix4x4.identity;
        // Nadel R
        tacho_angle = 140 + akt_tank * 80 / 100;
        out_x = tacho_x + 920 / tf;
        out_y = tacho_y + 501 / tf;
        GUIUtility.RotateAroundPivot(tacho_angle, new Vector2(out_x, out_y));
        if (bmpTachoNadel != null)
            GUI.Label(new Rect(out_x, out_y, 10, 100 / tf), bmpTachoNadel);
        GUI.matrix = Matrix4x4.identity;
    }

    /// <summary>
    /// wie 0 removes existing mirrors; wie 1 creates them if none exist and a truck is being
    /// driven.
    /// </summary>
    public void Setze_Rueckspiegel(object wie)
    {
        if (RuntimeServices.EqualityOperator(wie, 0) && !RuntimeServices.EqualityOperator(rspiegel1_cam, null))
            Destroy_Rueckspiegel();
        if (RuntimeServices.EqualityOperator(wie, 1) && RuntimeServices.EqualityOperator(rspiegel1_cam, null) && akt_truck > 0)
            Init_Rueckspiegel(akt_truck);
    }

    /// <summary>
    /// The setting "show_rueckspiegel" defaults to 1 when it was never stored, and 0 turns mirrors
    /// off. Two cameras render into 128 by 256 textures with a 32-bit depth buffer, at depth -10,
    /// field of view 40 and far plane 100. Each sits at the truck's rspiegel_1 or rspiegel_2
    /// marker, is parented to it so it moves with the truck, and hides the marker. A missing marker
    /// leaves its camera at the world origin.
    /// </summary>
    public void Init_Rueckspiegel(object truck_nr)
    {
        int anzeige = PlayerPrefs.GetInt("show_rueckspiegel", 1);
        if (anzeige == 0)
            return;
        int ghost_dist = 100;
        int ghost_fov = 40;
        rspiegel1_cam = new GameObject("rspiegel_cam1");
        UnityRuntimeServices.Invoke(rspiegel1_cam, "AddComponent", new object[] { typeof(Camera) }, typeof(MonoBehaviour));
        UnityRuntimeServices.Invoke(rspiegel1_cam, "AddComponent", new object[] { typeof(MiniCamScript) }, typeof(MonoBehaviour));
        UnityRuntimeServices.Invoke(rspiegel1_cam, "AddComponent", new object[] { typeof(InvertCameraScript) }, typeof(MonoBehaviour));
        int depth = -10;
        object cam = RuntimeServices.GetProperty(rspiegel1_cam, "camera");
        RuntimeServices.SetProperty(cam, "depth", depth);
        UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(rspiegel1_cam, "camera", cam) });
        cam = RuntimeServices.GetProperty(rspiegel1_cam, "camera");
        RuntimeServices.SetProperty(cam, "fieldOfView", ghost_fov);
        UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(rspiegel1_cam, "camera", cam) });
        GameObject h_spiegel = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "truck_", truck_nr), "/rspiegel_1"), typeof(string)));
        if (h_spiegel != null) {
            Vector3 rpos = h_spiegel.transform.position;
            object cam_transform = RuntimeServices.GetProperty(rspiegel1_cam, "transform");
            RuntimeServices.SetProperty(cam_transform, "position", rpos);
            UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(rspiegel1_cam, "transform", cam_transform) });
            // Adding (0, 180, 180) turns the camera to face opposite the marker's forward and
            // rolls it half a turn.
            Vector3 euler = h_spiegel.transform.rotation.eulerAngles + new Vector3(0, 180, 180);
            cam_transform = RuntimeServices.GetProperty(rspiegel1_cam, "transform");
            object cam_rotation = RuntimeServices.GetProperty(cam_transform, "rotation");
            RuntimeServices.SetProperty(cam_rotation, "eulerAngles", euler);
            UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(cam_transform, "rotation", cam_rotation), new UnityRuntimeServices.MemberValueTypeChange(rspiegel1_cam, "transform", cam_transform) });
            h_spiegel.renderer.enabled = false;
            Transform par = h_spiegel.transform;
            cam_transform = RuntimeServices.GetProperty(rspiegel1_cam, "transform");
            RuntimeServices.SetProperty(cam_transform, "parent", par);
            UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(rspiegel1_cam, "transform", cam_transform) });
        }
        rspiegel1_tex = new RenderTexture(128, 256, 32);
        RenderTexture tex = rspiegel1_tex;
        cam = RuntimeServices.GetProperty(rspiegel1_cam, "camera");
        RuntimeServices.SetProperty(cam, "targetTexture", tex);
        UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(rspiegel1_cam, "camera", cam) });
        cam = RuntimeServices.GetProperty(rspiegel1_cam, "camera");
        RuntimeServices.SetProperty(cam, "farClipPlane", ghost_dist);
        UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(rspiegel1_cam, "camera", cam) });
        UnityRuntimeServices.Invoke(rspiegel1_cam, "AddComponent", new object[] { typeof(Skybox) }, typeof(MonoBehaviour));
        rspiegel2_cam = new GameObject("rspiegel_cam2");
        UnityRuntimeServices.Invoke(rspiegel2_cam, "AddComponent", new object[] { typeof(Camera) }, typeof(MonoBehaviour));
        UnityRuntimeServices.Invoke(rspiegel2_cam, "AddComponent", new object[] { typeof(MiniCamScript) }, typeof(MonoBehaviour));
        UnityRuntimeServices.Invoke(rspiegel2_cam, "AddComponent", new object[] { typeof(InvertCameraScript) }, typeof(MonoBehaviour));
        depth = -10;
        cam = RuntimeServices.GetProperty(rspiegel2_cam, "camera");
        RuntimeServices.SetProperty(cam, "depth", depth);
        UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(rspiegel2_cam, "camera", cam) });
        cam = RuntimeServices.GetProperty(rspiegel2_cam, "camera");
        RuntimeServices.SetProperty(cam, "fieldOfView", ghost_fov);
        UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(rspiegel2_cam, "camera", cam) });
        h_spiegel = GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "truck_", truck_nr), "/rspiegel_2"), typeof(string)));
        if (h_spiegel != null) {
            Vector3 rpos = h_spiegel.transform.position;
            object cam_transform = RuntimeServices.GetProperty(rspiegel2_cam, "transform");
            RuntimeServices.SetProperty(cam_transform, "position", rpos);
            UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(rspiegel2_cam, "transform", cam_transform) });
            Vector3 euler = h_spiegel.transform.rotation.eulerAngles + new Vector3(0, 180, 180);
            cam_transform = RuntimeServices.GetProperty(rspiegel2_cam, "transform");
            object cam_rotation = RuntimeServices.GetProperty(cam_transform, "rotation");
            RuntimeServices.SetProperty(cam_rotation, "eulerAngles", euler);
            UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(cam_transform, "rotation", cam_rotation), new UnityRuntimeServices.MemberValueTypeChange(rspiegel2_cam, "transform", cam_transform) });
            h_spiegel.renderer.enabled = false;
            Transform par = h_spiegel.transform;
            cam_transform = RuntimeServices.GetProperty(rspiegel2_cam, "transform");
            RuntimeServices.SetProperty(cam_transform, "parent", par);
            UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(rspiegel2_cam, "transform", cam_transform) });
        }
        rspiegel2_tex = new RenderTexture(128, 256, 32);
        RenderTexture tmptex = rspiegel2_tex;
        cam = RuntimeServices.GetProperty(rspiegel2_cam, "camera");
        RuntimeServices.SetProperty(cam, "targetTexture", tmptex);
        UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(rspiegel2_cam, "camera", cam) });
        cam = RuntimeServices.GetProperty(rspiegel2_cam, "camera");
        RuntimeServices.SetProperty(cam, "farClipPlane", ghost_dist);
        UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(rspiegel2_cam, "camera", cam) });
        UnityRuntimeServices.Invoke(rspiegel2_cam, "AddComponent", new object[] { typeof(Skybox) }, typeof(MonoBehaviour));
        rspiegel1_spr = (Texture2D)Resources.Load("3d/objekte/spiegel_r");
        rspiegel2_spr = (Texture2D)Resources.Load("3d/objekte/spiegel_l");
    }

    /// <summary>
    /// Destroys both mirror cameras and their render textures. The fields still refer to the
    /// destroyed objects afterwards.
    /// </summary>
    public void Destroy_Rueckspiegel()
    {
        UnityEngine.Object.Destroy((UnityEngine.Object)RuntimeServices.Coerce(rspiegel1_cam, typeof(UnityEngine.Object)));
        UnityEngine.Object.Destroy((UnityEngine.Object)RuntimeServices.Coerce(rspiegel2_cam, typeof(UnityEngine.Object)));
        UnityEngine.Object.Destroy(rspiegel1_tex);
        UnityEngine.Object.Destroy(rspiegel2_tex);
    }

    /// <summary>
    /// Frame images 170 by 304 are drawn at the left and right edges from y = 100, and the camera
    /// images 130 by 260 go 10 in from each edge and 20 lower. On a 1280-wide screen the right
    /// image starts at x = 1140. Camera 1 is drawn on the left and camera 2 on the right.
    /// </summary>
    public void Draw_Rueckspiegel()
    {
        int spiegel_hoehe = 260;
        int spiegel_breite = 130;
        if (!rspiegel_an)
            return;
        if (!RuntimeServices.ToBool(rspiegel1_cam))
            return;
        int start_h = 100;
        if (rspiegel1_spr != null)
            GUI.DrawTexture(new Rect(0, start_h, 170, 304), rspiegel1_spr);
        if (rspiegel2_spr != null)
            GUI.DrawTexture(new Rect(Screen.width - 170, start_h, 170, 304), rspiegel2_spr);
        GUI.DrawTexture(new Rect(10, start_h + 20, spiegel_breite, spiegel_hoehe), (Texture)RuntimeServices.Coerce(RuntimeServices.GetProperty(RuntimeServices.GetProperty(rspiegel1_cam, "camera"), "targetTexture"), typeof(Texture)));
        GUI.DrawTexture(new Rect(Screen.width - spiegel_breite - 10, start_h + 20, spiegel_breite, spiegel_hoehe), (Texture)RuntimeServices.Coerce(RuntimeServices.GetProperty(RuntimeServices.GetProperty(rspiegel2_cam, "camera"), "targetTexture"), typeof(Texture)));
    }

    /// <summary>
    /// Loads "sound/&lt;datei&gt;" from Resources on every call and assigns it even when loading
    /// fails, which replaces the previous clip. Pitch, volume and looping are set, and the clip
    /// played, only when it loaded. A null source is ignored.
    /// </summary>
    public void Klang(AudioSource obj, string datei, float audio_pitch, float vol, bool loop_an)
    {
        if (obj == null)
            return;
        obj.clip = (AudioClip)Resources.Load(RuntimeServices.op_Addition("sound/", datei));
        if (obj.clip != null) {
            obj.pitch = audio_pitch;
            obj.volume = vol;
            obj.loop = loop_an;
            obj.Play();
        }
    }

    public void Main()
    {
    }
}
