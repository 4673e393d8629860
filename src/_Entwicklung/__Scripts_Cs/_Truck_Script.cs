/// <summary>
/// Drives one player-controlled truck, with an optional coupled trailer, in a Unity scene.
/// Init_KomplettZug, Init_Truck and Init_Trailer spawn the prefabs from Resources, rename them
/// "truck_N" and "trailer_N", and add rigidbodies, colliders and a CharacterJoint coupling.
/// Enter_Truck then looks those names up again and sets akt_truck and akt_trailer, which gate most
/// of the per-frame work. Update moves the truck by translating its transform with a smoothed speed
/// and reads the keyboard. LateUpdate spins the wheels, aims the direction arrow and rebuilds the
/// follow camera, and OnGUI draws the speedometer and two rear-view mirror textures. Exit_Truck
/// clears akt_truck and akt_trailer again.
/// </summary>
[System.Serializable]
public class _Truck_Script : UnityEngine.MonoBehaviour
{
    private UnityEngine.Shader sky_shader;
    /// <summary>
    /// Friction material built once in Make_TruckPhysics. It goes on every truck wheel collider
    /// made by Init_Wheel and on the colliders of the last four trailer wheels made by
    /// Init_Trailer.
    /// </summary>
    private UnityEngine.PhysicMaterial mat_wheel;
    /// <summary>
    /// The six truck wheel objects found under "truck_N/" by Init_Truck or Enter_Truck. Any of them
    /// may be null when the prefab lacks that child; Update_Wheel skips null entries.
    /// </summary>
    private UnityEngine.GameObject wheelFL;
    private UnityEngine.GameObject wheelFR;
    private UnityEngine.GameObject wheelRL1;
    private UnityEngine.GameObject wheelRR1;
    private UnityEngine.GameObject wheelRL2;
    private UnityEngine.GameObject wheelRR2;
    /// <summary>
    /// Slots 1 to trailerAnzahlWheel hold the trailer's wheels and slot 0 is never filled, so 41
    /// slots cover the 1-based search up to Wheel40 used by Init_Trailer and
    /// Init_Akt_Trailer_Wheels.
    /// </summary>
    private UnityEngine.GameObject[] trailerWheel;
    /// <summary>
    /// Number of trailer wheels found by the last Init_Trailer or Init_Akt_Trailer_Wheels call;
    /// Update_Wheels walks trailerWheel from 1 up to this value.
    /// </summary>
    private int trailerAnzahlWheel;
    private UnityEngine.GameObject main_cam;
    private UnityEngine.GameObject objTruck;
    private UnityEngine.GameObject objTrailer;
    /// <summary>
    /// Speed actually applied, in world units per second along the truck's local z axis; it eases
    /// toward neu_truck_speed in Update_Truck and is negative when reversing.
    /// </summary>
    private float truck_speed;
    /// <summary>
    /// Target speed that throttle input changes through Setze_Gas, which keeps it between -10 and
    /// 40; Brake, NotStop, Reset_Truck and Exit_Truck set it to 0.
    /// </summary>
    private float neu_truck_speed;
    /// <summary>
    /// Grows or shrinks by 0.1 per frame while steering, staying within about -30 to 30, and drops
    /// back to 0 in any frame without horizontal input.
    /// </summary>
    private float rad_einschlag;
    private float motor_rpm;
    private int motor_gear;
    /// <summary>
    /// AudioSources indexed by truck number, not by order of creation. Init_Truck fills slot nr,
    /// and Setze_Gas, Brake and Exit_Truck read slot akt_truck, so truck numbers must stay within 0
    /// to 10 to fit the 11 slots.
    /// </summary>
    private UnityEngine.AudioSource[] truck_audio;
    /// <summary>
    /// Second AudioSource per truck number, also added by Init_Truck; it plays the brake and horn
    /// sounds so they do not cut off the looping engine sound in truck_audio.
    /// </summary>
    private UnityEngine.AudioSource[] wheels_audio;
    /// <summary>
    /// Number of the truck the player is driving, or 0 when on foot. It also selects the
    /// truck_audio and wheels_audio slots and builds the "truck_N/..." lookup paths used by
    /// Exit_Truck and the camera code.
    /// </summary>
    private int akt_truck;
    /// <summary>
    /// Number of the trailer coupled to the driven truck, between 1 and 9 when set by Enter_Truck,
    /// and 0 when there is none; trailer steering and trailer wheel spin run only while it is above
    /// 0.
    /// </summary>
    private int akt_trailer;
    private bool truck_brake;
    /// <summary>
    /// Time.time at which Update_Fahrdaten takes its next distance sample; each sample pushes it
    /// one second ahead.
    /// </summary>
    private float timer_fahrdaten;
    /// <summary>
    /// Whole units of fahr_strecke, which sums the straight-line distances between the
    /// once-per-second samples.
    /// </summary>
    private int fahr_meter;
    private float fahr_strecke;
    /// <summary>
    /// Truck position at the previous distance sample; Init_Truck and Reset_Fahrdaten set it so the
    /// first sample does not count the move from spawn.
    /// </summary>
    private UnityEngine.Vector3 last_pos;
    private UnityEngine.Texture2D bmpTacho;
    /// <summary>
    /// Shared by the three needles in Draw_Tacho; only the first needle's angle depends on speed.
    /// </summary>
    private float tacho_angle;
    private UnityEngine.Texture2D bmpTachoNadel;
    private float tacho_breite;
    private float tacho_hoehe;
    private float tf; //tachofaktor
    private int tacho_x;
    private int tacho_y;
    /// <summary>
    /// True from construction; when false, Draw_Rueckspiegel draws nothing even if the mirror
    /// cameras exist.
    /// </summary>
    private bool rspiegel_an;
    /// <summary>
    /// Held as object, so every access goes through late-bound property calls. It stays null until
    /// Init_Rueckspiegel creates the GameObject, and its camera renders into rspiegel1_tex.
    /// </summary>
    private object rspiegel1_cam;
    private UnityEngine.RenderTexture rspiegel1_tex;
    private object rspiegel2_cam;
    private UnityEngine.RenderTexture rspiegel2_tex;
    private UnityEngine.Texture2D bmpMinicamHG;
    private UnityEngine.Texture2D rspiegel1_spr;
    private UnityEngine.Texture2D rspiegel2_spr;
    /// <summary>
    /// Scene object "Truck_Camera", found in Awake and kept inactive until Enter_Truck. The
    /// direction arrow is parented to it.
    /// </summary>
    private UnityEngine.GameObject truck_camera;
    /// <summary>
    /// Per-view offset chosen by Kamera_Pos. Update_Truck_Kamera applies the position in the
    /// truck's local axes and the rotation in the camera's own axes each LateUpdate.
    /// </summary>
    private UnityEngine.Vector3 truck_cam_zusatz_pos;
    private UnityEngine.Vector3 truck_cam_zusatz_rot;
    /// <summary>
    /// Player adjustments accumulated by Zoom_Truck_Camera and Rotate_Truck_Camera with no limit;
    /// Kamera_Pos puts both back to 0 whenever the view changes or the truck is reset.
    /// </summary>
    private float truck_spieler_zoom;
    private float truck_spieler_rotate;
    private UnityEngine.Vector3 alt_truck_camera_pos;
    private UnityEngine.Vector3 alt_truck_camera_rot;
    /// <summary>
    /// View index that the c key cycles through 1, 2 and 3. Kamera_Pos also has a case 4, which the
    /// cycling never selects.
    /// </summary>
    private int truck_camera_nr;
    /// <summary>
    /// Walking player objects found in Awake; Show_FPC switches all three together when entering or
    /// leaving a truck.
    /// </summary>
    private UnityEngine.GameObject FPC;
    private UnityEngine.GameObject FPC_camera;
    private UnityEngine.GameObject FPC_graphics;
    /// <summary>
    /// Arrow instance created in Make_RichtungsPfeil. zielPfeil is the scene object it turns
    /// toward, set by Init_RichtungsPfeil.
    /// </summary>
    private UnityEngine.GameObject hdlPfeil;
    private UnityEngine.GameObject zielPfeil;
    /// <summary>
    /// The "GameScript" component on the same GameObject, fetched in Start and possibly null. The
    /// arrow logic reads its akt_mission by late binding, and Kupplung_Break calls into it.
    /// </summary>
    private object scriptGame;

    /// <summary>
    /// Sets the starting state before Awake runs. motor_gear starts at -1, while Exit_Truck and
    /// NotStop later set it to 0. The two audio arrays and the trailer wheel array get fixed sizes
    /// here, and every later index into them is a truck number or a wheel number.
    /// </summary>
    public _Truck_Script()
    {
      this.sky_shader = UnityEngine.Shader.Find("RenderFX/Skybox");
      this.trailerWheel = new UnityEngine.GameObject[41];
      this.trailerAnzahlWheel = 0;
      this.truck_speed = 0.0f;
      this.neu_truck_speed = 0.0f;
      this.rad_einschlag = 0.0f;
      this.motor_rpm = 0.0f;
      this.motor_gear = -1;
      this.truck_audio = new UnityEngine.AudioSource[11];
      this.wheels_audio = new UnityEngine.AudioSource[11];
      this.akt_truck = 0;
      this.akt_trailer = 0;
      this.truck_brake = false;
      this.timer_fahrdaten = 0.0f;
      this.fahr_meter = 0;
      this.tacho_angle = 0.0f;
      this.rspiegel_an = true;
      this.truck_spieler_zoom = 0.0f;
      this.truck_spieler_rotate = 0.0f;
      this.truck_camera_nr = 1;
    }

    /// <summary>
    /// GameObject.Find only finds active objects, so the camera reference is taken before the
    /// camera is switched off. Make_TruckPhysics runs in Awake so that mat_wheel exists before any
    /// Start or later call spawns wheels through Init_Wheel.
    /// </summary>
    public void Awake()
    {
        _Truck_Script self_ = this;
        self_.truck_camera = UnityEngine.GameObject.Find("Truck_Camera");
        self_.truck_camera.active = false;
        self_.FPC = UnityEngine.GameObject.Find("First Person Controller");
        self_.FPC_graphics = UnityEngine.GameObject.Find("First Person Controller/Graphics");
        self_.FPC_camera = UnityEngine.GameObject.Find("Main Camera");
        self_.Make_TruckPhysics();
    }

    /// <summary>
    /// Runs after every Awake, so truck_camera is already set when Make_RichtungsPfeil parents the
    /// arrow to it. scriptGame stays null when no GameScript component is attached.
    /// </summary>
    public void Start()
    {
        _Truck_Script self_ = this;
        self_.scriptGame = ((UnityEngine.Component)this).GetComponent("GameScript");
        self_.Init_Tacho();
        self_.Make_RichtungsPfeil();
    }

    /// <summary>
    /// Order per frame: move the truck, turn the trailer, read the camera zoom and rotate input,
    /// sample the odometer, then handle the one-shot keys. The camera pose itself is rebuilt later
    /// in LateUpdate.
    /// </summary>
    public void Update()
    {
        _Truck_Script self_ = this;
        if (self_.akt_truck > 0)
            self_.Update_Truck();
        if (self_.akt_trailer > 0)
            self_.Update_Trailer();
        if (self_.akt_truck > 0)
            self_.Update_Spieler_Camera();
        self_.Update_Fahrdaten();
        if (UnityEngine.Input.GetKeyDown("c"))
        {
            // Cycling example: from view 3 the counter becomes 4, which is above 3, so it wraps to
            // 1. Kamera_Pos then applies the new offsets at once.
            self_.truck_camera_nr = self_.truck_camera_nr + 1;
            if (self_.truck_camera_nr > 3)
                self_.truck_camera_nr = 1;
            self_.Kamera_Pos();
            UnityEngine.Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("KameraPos: ", (object)self_.truck_camera_nr));
        }
        // Exit_Truck returns at once when akt_truck is 0, so pressing x on foot does nothing.
        if (UnityEngine.Input.GetKeyUp("x"))
            self_.Exit_Truck();
        if (UnityEngine.Input.GetKeyUp("r") && self_.akt_truck > 0)
            self_.Reset_Truck();
        if (UnityEngine.Input.GetKeyDown("h"))
            self_.Truck_Horn();
    }

    /// <summary>
    /// Runs after every Update, so wheel spin, the arrow and the camera all follow the position the
    /// truck reached by this frame's Translate.
    /// </summary>
    public void LateUpdate()
    {
        _Truck_Script self_ = this;
        self_.Update_Wheels();
        self_.Update_RichtungsPfeil();
        self_.Update_Truck_Kamera();
    }

    /// <summary>
    /// Both draw calls check their own conditions, so while on foot the speedometer draws nothing,
    /// because akt_truck is 0.
    /// </summary>
    public void OnGUI()
    {
        _Truck_Script self_ = this;
        self_.Draw_Tacho();
        self_.Draw_Rueckspiegel();
    }

    /// <summary>
    /// A dynamic and static friction of 1 with the Maximum combine mode means the higher friction
    /// of the two touching colliders is used. With bounciness 0, wheels do not rebound off the
    /// ground.
    /// </summary>
    public void Make_TruckPhysics()
    {
        this.mat_wheel = new UnityEngine.PhysicMaterial();
        this.mat_wheel.dynamicFriction = 1.0f;
        this.mat_wheel.staticFriction = 1.0f;
        this.mat_wheel.bouncyness = 0.0f;
        this.mat_wheel.frictionCombine = UnityEngine.PhysicMaterialCombine.Maximum;
        this.mat_wheel.bounceCombine = UnityEngine.PhysicMaterialCombine.Average;
    }

    /// <summary>
    /// Loads the arrow prefab, switches off its shadows through late-bound property sets on its
    /// MeshRenderer, and scales it to 0.2. It is then parented to truck_camera and shifted 2 units
    /// right and 0.5 up in the camera's local space. It starts hidden, and Init_RichtungsPfeil or
    /// Enter_Truck makes it visible.
    /// </summary>
    public void Make_RichtungsPfeil()
    {
        object obj = UnityEngine.Resources.Load("3d/objekte/3d_pfeil");
        this.hdlPfeil = (UnityEngine.GameObject)
            UnityEngine.Object.Instantiate(
                (UnityEngine.Object) obj,
                UnityEngine.Vector3.zero,
                UnityEngine.Quaternion.identity
        );
        Boo.Lang.Runtime.RuntimeServices.SetProperty(
        this.hdlPfeil.GetComponent(typeof (UnityEngine.MeshRenderer)),
        "castShadows",
        false
    );
        Boo.Lang.Runtime.RuntimeServices.SetProperty(
        this.hdlPfeil.GetComponent(typeof (UnityEngine.MeshRenderer)),
        "receiveShadows",
        false
    );
        float scale = 0.2f;
        this.hdlPfeil.transform.localScale =
        new UnityEngine.Vector3(
            scale,
            scale,
            scale
        );

        this.hdlPfeil.transform.parent = this.truck_camera.transform;
        this.hdlPfeil.transform.position = this.truck_camera.transform.position;
        this.hdlPfeil.transform.Translate(2f, 0.5f, 0f);
        this.hdlPfeil.renderer.enabled = false;
    }

    /// <summary>
    /// Looks the target up by name. Only on success is zielPfeil replaced and the arrow shown; a
    /// missing name logs an error and keeps any earlier target.
    /// </summary>
    public void Init_RichtungsPfeil(string ziel)
    {
        UnityEngine.Debug.Log("Init_Richtungspfeil()");
        UnityEngine.GameObject gameObject = UnityEngine.GameObject.Find((string) ziel);
        if ((UnityEngine.Object)
           gameObject != (UnityEngine.Object) null)
        {
            this.zielPfeil = gameObject;
            this.hdlPfeil.renderer.enabled = true;
        }
        else
            UnityEngine.Debug.Log(
                Boo.Lang.Runtime.RuntimeServices.op_Addition(
                    "ERROR: Ziel Pfeil nicht gefunden: ",
                    ziel
                )
            );
    }


    /// <summary>
    /// Hides the arrow whenever there is no GameScript or its akt_mission equals 0. Otherwise the
    /// arrow turns toward the target, but only about the vertical axis. With no target set, the
    /// arrow keeps its current rotation and visibility.
    /// </summary>
    public void Update_RichtungsPfeil()
    {
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.scriptGame, (object) null)
            || Boo.Lang.Runtime.RuntimeServices.EqualityOperator(
                Boo.Lang.Runtime.RuntimeServices.GetProperty(this.scriptGame, "akt_mission"), 0))
        {
            this.hdlPfeil.renderer.enabled = false;
        }
        else if ((
                    UnityEngine.Object)
                this.zielPfeil != (UnityEngine.Object) null)
        {
            // LookAt can tilt the arrow toward a target above or below it. Zeroing x and then z,
            // each on a freshly read rotation, keeps only the heading: a LookAt result of (330,
            // 45, 0) becomes (0, 45, 0).
            this.hdlPfeil.transform.LookAt(
                this.zielPfeil.transform
                );
            UnityEngine.Quaternion rotation = this.hdlPfeil.transform.rotation;
            UnityEngine.Vector3 eulerAngles = rotation.eulerAngles;
            eulerAngles.x = 0.0f;
            rotation.eulerAngles = eulerAngles;
            this.hdlPfeil.transform.rotation = rotation;
            rotation = this.hdlPfeil.transform.rotation;
            eulerAngles = rotation.eulerAngles;
            eulerAngles.z = 0.0f;
            rotation.eulerAngles = eulerAngles;
            this.hdlPfeil.transform.rotation = rotation;
        }
    }

    /// <summary>
    /// The numbers passed are rates per second, because both helpers multiply by Time.deltaTime.
    /// Holding "+" at 50 frames per second adds 4 × 0.02 = 0.08 zoom each frame.
    /// </summary>
    public void Update_Spieler_Camera()
    {
        _Truck_Script self_ = this;
        if (UnityEngine.Input.GetKey("-"))
            self_.Zoom_Truck_Camera(-4);
        if (UnityEngine.Input.GetKey("+"))
            self_.Zoom_Truck_Camera(4);
        // The scroll wheel and mouse drags use only the sign of the axis value, so a fast and a
        // slow movement give the same step per frame.
        if (UnityEngine.Input.GetAxis("Mouse ScrollWheel") < 0.0)
        {
            UnityEngine.Debug.Log("Mouse ScrollWheel");
            self_.Zoom_Truck_Camera(-5);
        }
        if (UnityEngine.Input.GetAxis("Mouse ScrollWheel") > 0.0)
        {
            self_.Zoom_Truck_Camera(5);
        }

        if (UnityEngine.Input.GetKey("page up"))
            self_.Rotate_Truck_Camera(-10);
        if (UnityEngine.Input.GetKey("page down"))
            self_.Rotate_Truck_Camera(10);

        // While the right mouse button is held, horizontal mouse movement turns the view at 40
        // degrees per second and vertical movement zooms at 5 units per second.
        if (UnityEngine.Input.GetMouseButton(1))
        {
            if (UnityEngine.Input.GetAxis("Mouse X") > 0.0)
                self_.Rotate_Truck_Camera(-40);
            if (UnityEngine.Input.GetAxis("Mouse X") < 0.0)
                self_.Rotate_Truck_Camera(40);

            if (UnityEngine.Input.GetAxis("Mouse Y") > 0.0)
                self_.Zoom_Truck_Camera(5);
            if (UnityEngine.Input.GetAxis("Mouse Y") < 0.0)
                self_.Zoom_Truck_Camera(-5);
        }
    }

    /// <summary>
    /// wie is combined through late-bound operators, so both int and float arguments work. Example:
    /// wie -10 at deltaTime 0.02 lowers truck_spieler_rotate by 0.2 degrees. There is no limit, and
    /// the value keeps adding up until Kamera_Pos resets it.
    /// </summary>
    public void Rotate_Truck_Camera(object wie)
    {
        this.truck_spieler_rotate =
            (float)Boo.Lang.Runtime.RuntimeServices.UnboxSingle(
            Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator(
                "op_Addition",
                (object)truck_spieler_rotate,
                Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator(
                    "op_Multiply",
                    wie,
                    (object)UnityEngine.Time.deltaTime)));
    }

    /// <summary>
    /// Same scheme as Rotate_Truck_Camera. Update_Truck_Kamera uses the result as a distance along
    /// the camera's own forward axis, so positive values move the camera forward and negative
    /// values pull it back.
    /// </summary>
    public void Zoom_Truck_Camera(object wie) =>
        this.truck_spieler_zoom = (float)Boo.Lang.Runtime.RuntimeServices.UnboxSingle(
        Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator(
            "op_Addition",
            (object)truck_spieler_zoom,
            Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator(
                "op_Multiply",
                wie,
                (object)UnityEngine.Time.deltaTime)));

    /// <summary>
    /// Rebuilds the camera pose from scratch every frame. It moves to the truck, keeps only the
    /// truck's heading so the view does not pitch or roll with the body, applies the view offset
    /// and rotation, turns by the player's yaw about world up, and finally moves along its own
    /// forward axis by the zoom.
    /// </summary>
    public void Update_Truck_Kamera()
    {
        if (this.objTruck != (UnityEngine.Object)null &&
            this.akt_truck > 0)
        {
            this.truck_camera.transform.position =
                this.objTruck.transform.position;
            // Zeroing the rotation first discards last frame's pose, so offsets never pile up from
            // frame to frame.
            UnityEngine.Quaternion rotation =
                this.truck_camera.transform.rotation;
            rotation.eulerAngles = UnityEngine.Vector3.zero;
            this.truck_camera.transform.rotation = rotation;
            float y = this.objTruck.transform.rotation.eulerAngles.y;
            rotation = this.truck_camera.transform.rotation;
            UnityEngine.Vector3 eulerAngles = rotation.eulerAngles;
            eulerAngles.y = y;
            rotation.eulerAngles = eulerAngles;
            this.truck_camera.transform.rotation = rotation;

            // The offset is expressed in the truck's axes. For view 2, (0, 15, -1) puts the camera
            // 15 units above the truck and 1 unit behind it, and the 80-degree pitch that follows
            // then looks almost straight down.
            this.truck_camera.transform.Translate(
                truck_cam_zusatz_pos, objTruck.transform);
            this.truck_camera.transform.Rotate(truck_cam_zusatz_rot);
            this.truck_camera.transform.Rotate(new UnityEngine.Vector3(
                0f, truck_spieler_rotate, 0f), UnityEngine.Space.World
            );
            this.truck_camera.transform.Translate(
                new UnityEngine.Vector3(
                    0f,
                    0f,
                    truck_spieler_zoom),
                truck_camera.transform);
        }
    }


    /// <summary>
    /// Applies the offsets for truck_camera_nr and gives the camera an immediate pose. While a
    /// truck is active, Update_Truck_Kamera rebuilds that pose every LateUpdate from the same
    /// offsets. A view number outside 1 to 4 leaves both offsets at zero, so the camera sits at the
    /// truck's origin.
    /// </summary>
    public void Kamera_Pos()
    {
        if (this.akt_truck == 0)
            return;
        this.truck_spieler_rotate = 0.0f;
        this.truck_spieler_zoom = 0.0f;
        this.truck_cam_zusatz_pos = new UnityEngine.Vector3(0.0f, 0.0f, 0.0f);
        this.truck_cam_zusatz_rot = new UnityEngine.Vector3(0.0f, 0.0f, 0.0f);
        switch (this.truck_camera_nr)
        {
            case 1:
                this.truck_cam_zusatz_pos = new UnityEngine.Vector3(0.0f, 2f, 0.0f);
                this.truck_cam_zusatz_rot =
                    new UnityEngine.Vector3(0.0f, 0.0f, 0.0f);
                break;
            case 2:
                this.truck_cam_zusatz_pos = new UnityEngine.Vector3(0.0f, 15f, -1f);
                this.truck_cam_zusatz_rot =
                    new UnityEngine.Vector3(90f - 10f, 0.0f, 0.0f);
                break;
            case 3:
                this.truck_cam_zusatz_pos = new UnityEngine.Vector3(0.0f, 0.5f, 2.9f);
                this.truck_cam_zusatz_rot =
                    new UnityEngine.Vector3(0.0f, 0.0f, 0.0f);
                break;
            case 4:
                this.truck_cam_zusatz_pos = new UnityEngine.Vector3(0.0f, 3f, -5f);
                this.truck_cam_zusatz_rot =
                    new UnityEngine.Vector3(20f, 0.0f, 0.0f);
                break;
        }
        this.truck_camera.transform.localPosition = this.truck_cam_zusatz_pos;

        UnityEngine.Quaternion localRotation = this.truck_camera.transform.localRotation;
        localRotation.eulerAngles = this.truck_cam_zusatz_rot;
        this.truck_camera.transform.localRotation = localRotation;

    }

    public void N_Update_Truck_Kamera()
    {
    }

    /// <summary>
    /// Variant of Kamera_Pos that copies the local position and rotation of a marker child such as
    /// "truck_2/cam_top" instead of using fixed numbers. When the marker is missing it logs an
    /// error, and the offsets stay at zero.
    /// </summary>
    public void N_Kamera_Pos()
    {
        if (this.akt_truck == 0)
            return;
        this.truck_spieler_rotate = 0.0f;
        this.truck_spieler_zoom = 0.0f;
        this.truck_cam_zusatz_pos = new UnityEngine.Vector3(0.0f, 0.0f, 0.0f);
        this.truck_cam_zusatz_rot = new UnityEngine.Vector3(0.0f, 0.0f, 0.0f);
        string str = null;
        if (this.truck_camera_nr == 1)
            str = "cam_front";
        if (this.truck_camera_nr == 2)
            str = "cam_top";
        if (this.truck_camera_nr == 3)
            str = "cam_side";
        UnityEngine.GameObject gameObject =
        UnityEngine.GameObject.Find(
            Boo.Lang.Runtime.RuntimeServices.op_Addition(
                Boo.Lang.Runtime.RuntimeServices.op_Addition(
                    Boo.Lang.Runtime.RuntimeServices.op_Addition(
                        "truck_",
                        (object)this.akt_truck),
                    "/"),
                str));

        if ((UnityEngine.Object)
            gameObject != (UnityEngine.Object) null)
        {
            this.truck_cam_zusatz_pos =
                gameObject.transform.localPosition;
            this.truck_cam_zusatz_rot =
                gameObject.transform.localRotation.eulerAngles;
        }
        else
            UnityEngine.Debug.Log(
                Boo.Lang.Runtime.RuntimeServices.op_Addition(
                    Boo.Lang.Runtime.RuntimeServices.op_Addition(
                    "ERROR zcam truck_",
                        (object)this.akt_truck),
                    " nicht gefunden!"));
    }

    /// <summary>
    /// Moves the truck by editing its transform directly rather than by applying rigidbody forces.
    /// Steering changes the heading only while the truck is moving.
    /// </summary>
    public void Update_Truck()
    {
        _Truck_Script self_ = this;
        if (this.objTruck != (UnityEngine.Object)null)
        {
            // Eases the speed toward the target, covering 3 × deltaTime of the remaining gap each
            // frame. Example: target 20, speed 0, deltaTime 0.02 gives +1.2, and the next frame
            // adds 1.128.
            this.truck_speed += (this.neu_truck_speed - this.truck_speed) * 3f*
                             UnityEngine.Time.deltaTime;
            float step = this.truck_speed * UnityEngine.Time.deltaTime;
            this.objTruck.transform.Translate(0.0f, 0.0f, step);
            float turnSpeed = 20f;

            // The turn direction flips when reversing, so right input turns the heading right
            // going forward and left going backward, at 20 degrees per second. rad_einschlag
            // changes by a fixed 0.1 per frame, whatever the frame time.
            if ((double) UnityEngine.Input.GetAxis("Horizontal") > 0.0)
            {
                if ((double) this.truck_speed > 0.0)
                {
                    float y = this.objTruck.transform.rotation.eulerAngles.y +
                         turnSpeed * UnityEngine.Time.deltaTime;
                    UnityEngine.Quaternion rotation = this.objTruck.transform.rotation;
                    UnityEngine.Vector3 eulerAngles = rotation.eulerAngles;
                    eulerAngles.y = y;
                    rotation.eulerAngles = eulerAngles;
                    this.objTruck.transform.rotation = rotation;
                }
                else if ((double) this.truck_speed < 0.0)
                {
                    float y = this.objTruck.transform.rotation.eulerAngles.y -
                         turnSpeed * UnityEngine.Time.deltaTime;
                    UnityEngine.Quaternion rotation = this.objTruck.transform.rotation;
                    UnityEngine.Vector3 eulerAngles = rotation.eulerAngles;
                    eulerAngles.y = y;
                    rotation.eulerAngles = eulerAngles;
                    this.objTruck.transform.rotation = rotation;
                }
                if ((double) this.rad_einschlag < 30.0)
                    this.rad_einschlag += 0.1f;
            }
            else if ((double) UnityEngine.Input.GetAxis("Horizontal") < 0.0)
            {
                if ((double) this.truck_speed > 0.0)
                {
                    float y = this.objTruck.transform.rotation.eulerAngles.y -
                         turnSpeed * UnityEngine.Time.deltaTime;
                    UnityEngine.Quaternion rotation = this.objTruck.transform.rotation;
                    UnityEngine.Vector3 eulerAngles = rotation.eulerAngles;
                    eulerAngles.y = y;
                    rotation.eulerAngles = eulerAngles;
                    this.objTruck.transform.rotation = rotation;
                }
                else if ((double) this.truck_speed < 0.0)
                {
                    float y = this.objTruck.transform.rotation.eulerAngles.y +
                           turnSpeed * UnityEngine.Time.deltaTime;
                    UnityEngine.Quaternion rotation = this.objTruck.transform.rotation;
                    UnityEngine.Vector3 eulerAngles = rotation.eulerAngles;
                    eulerAngles.y = y;
                    rotation.eulerAngles = eulerAngles;
                    this.objTruck.transform.rotation = rotation;
                }
                if ((double) this.rad_einschlag > -30.0)
                    this.rad_einschlag -= 0.1f;
            }
            else
            {
                // Without steering input, speeds below 0.3 in either direction snap to 0 so the
                // truck does not creep forever. neu_truck_speed is left unchanged.
                if (UnityEngine.Mathf.Abs(this.truck_speed) < 0.3f)
                    this.truck_speed = 0.0f;
                this.rad_einschlag = 0.0f;
            }
            // Up and down are read every frame while held, so the target speed ramps continuously.
            // Space acts only on the frame it is pressed.
            if (UnityEngine.Input.GetKey("up"))
                self_.Setze_Gas(1);
            if (UnityEngine.Input.GetKey("down"))
                self_.Setze_Gas(-1);
            if (UnityEngine.Input.GetKeyDown("space"))
                self_.Brake();
            // eulerAngles.z is already between 0 and 360, so Abs does not change it. Values from
            // 50 to 290 mean a roll past 50 degrees one way or past 70 degrees the other way: z =
            // 60 stops the truck, while z = 300, a -60 roll, does not. A stopped, tipped truck
            // needs Reset_Truck.
            float tilt = UnityEngine.Mathf.Abs(this.objTruck.transform.rotation.eulerAngles.z);
            if ((double) tilt > 50.0 && (double) tilt < 290.0)
            {
                this.truck_speed = 0.0f;
                this.neu_truck_speed = 0.0f;
            }
        }
    }


    /// <summary>
    /// Keys a and s turn the trailer itself about the vertical axis at 5 degrees per second. Each
    /// step happens only while the truck-to-trailer angle is within ±40 degrees.
    /// </summary>
    public void Update_Trailer()
    {
        _Truck_Script self_ = this;
        float turnSpeed = 5f;
        if (UnityEngine.Input.GetKey("a") && self_.Check_Dreh_Trailer())
        {
            float y = this.objTrailer.transform.rotation.eulerAngles.y + turnSpeed * UnityEngine.Time.deltaTime;
            UnityEngine.Quaternion rotation = this.objTrailer.transform.rotation;
            UnityEngine.Vector3 eulerAngles = rotation.eulerAngles;
            eulerAngles.y = y;
            rotation.eulerAngles = eulerAngles;
            this.objTrailer.transform.rotation = rotation;
        }
        if (UnityEngine.Input.GetKey("s") && self_.Check_Dreh_Trailer())
        {
            float y = this.objTrailer.transform.rotation.eulerAngles.y - turnSpeed * UnityEngine.Time.deltaTime;
            UnityEngine.Quaternion rotation = this.objTrailer.transform.rotation;
            UnityEngine.Vector3 eulerAngles = rotation.eulerAngles;
            eulerAngles.y = y;
            rotation.eulerAngles = eulerAngles;
            this.objTrailer.transform.rotation = rotation;
        }
    }


    /// <summary>
    /// DeltaAngle gives the signed shortest difference, from -180 to 180. Example: trailer heading
    /// 350 and truck heading 10 give 20, which is allowed. Both objTruck and objTrailer must be
    /// set.
    /// </summary>
    public bool Check_Dreh_Trailer()
    {
        float angle = UnityEngine.Mathf.DeltaAngle(this.objTrailer.transform.rotation.eulerAngles.y,
                    this.objTruck.transform.rotation.eulerAngles.y);
        return (double) angle < 40.0
               && (double) angle > -40.0;
    }

    /// <summary>
    /// wie gives the direction: 1 for throttle, -1 for reverse or slowing, 0 to change nothing.
    /// </summary>
    public void Setze_Gas(int wie)
    {
        // Pulling back while the target is still forward lowers it at 8 per second instead of 4.
        // Example: target 20 with down held for 0.5 s drops to 16.
        if ((double) this.neu_truck_speed > 0.0 && wie < 0)
            this.neu_truck_speed += wie * 8 * UnityEngine.Time.deltaTime;
        else
            this.neu_truck_speed += wie * 4 * UnityEngine.Time.deltaTime;
        // Clamps the target to 40 forward and 10 in reverse.
        if ((double) this.neu_truck_speed > 40.0)
            this.neu_truck_speed = 40f;
        if ((double) this.neu_truck_speed < -10.0)
            this.neu_truck_speed = -10f;

        // Engine pitch follows the current speed, not the target. Example: truck_speed 25 gives
        // 25/50 = 0.5, so the pitch is 1.5, and idle gives 1. Calls with wie 0 from Reset_Truck
        // and NotStop use this part only to refresh the pitch.
        float pitch = UnityScript.Lang.UnityBuiltins.parseFloat(
            UnityEngine.Mathf.Abs(this.truck_speed / 50f));
        UnityEngine.AudioSource[] truckAudio1 = this.truck_audio;
        if ((UnityEngine.Object)
           truckAudio1[
            Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array) truckAudio1,
                this.akt_truck)] != (UnityEngine.Object) null)
        {
            UnityEngine.AudioSource[] truckAudio2 = this.truck_audio;
            truckAudio2[
                Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array) truckAudio2,
                    this.akt_truck)].pitch = pitch + 1f;
        }
    }

    /// <summary>
    /// Sets the target to 0, so the truck slows along Update_Truck's easing curve instead of
    /// stopping at once. It then restarts the looping gear_1 engine sound and plays the brake sound
    /// once on the wheel source. truck_brake stays true until Exit_Truck.
    /// </summary>
    public void Brake()
    {
        UnityEngine.Debug.Log("BRAKE!");
        this.truck_brake = true;
        this.neu_truck_speed = 0.0f;
        _Truck_Script self_ = this;
        UnityEngine.AudioSource[] truckAudio = this.truck_audio;
        UnityEngine.AudioSource engineSource =
            truckAudio[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array) truckAudio, this.akt_truck)];

        self_.Klang(engineSource, "truck/gear_1", 1f, true);
        UnityEngine.AudioSource[] wheelsAudio = this.wheels_audio;
        UnityEngine.AudioSource wheelSource = wheelsAudio[
            Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array) wheelsAudio,
                this.akt_truck)];
        self_.Klang(wheelSource, "truck/bremsen_1", 1f, false);
    }

    /// <summary>
    /// Stands a tipped truck back up. It clears pitch and roll, each on a freshly read rotation,
    /// keeps the heading, lifts the truck 1 unit, stops it, and resets the camera view. It needs
    /// objTruck and always returns true.
    /// </summary>
    public bool Reset_Truck()
    {
        _Truck_Script self_ = this;
        UnityEngine.Quaternion rotation =
            this.objTruck.transform.rotation;
        UnityEngine.Vector3 eulerAngles =
            rotation.eulerAngles;
        eulerAngles.x = 0.0f;
        rotation.eulerAngles = eulerAngles;
        this.objTruck.transform.rotation = rotation;
        rotation = this.objTruck.transform.rotation;
        eulerAngles = rotation.eulerAngles;
        eulerAngles.z = 0.0f;
        rotation.eulerAngles = eulerAngles;
        this.objTruck.transform.rotation = rotation;
        this.objTruck.transform.position = this.objTruck.transform.position+new UnityEngine.Vector3(0f, 1f, 0f);
        self_.Setze_Gas(0);
        this.truck_speed = 0.0f;
        this.neu_truck_speed = 0.0f;
        self_.Kamera_Pos();
        return true;
    }

    /// <summary>
    /// Builds the clip name by appending the truck number: truck 3 plays
    /// "sound/truck/truck_air_horn_03". The horn uses the wheel source, without looping, so the
    /// engine loop keeps running.
    /// </summary>
    public void Truck_Horn()
    {
        if (this.akt_truck <= 0)
            return;
        _Truck_Script self_ = this;
        UnityEngine.AudioSource[] wheelsAudio = this.wheels_audio;
        UnityEngine.AudioSource obj =
            wheelsAudio[
                Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array) wheelsAudio,
                    this.akt_truck)];
        self_.Klang(obj, Boo.Lang.Runtime.RuntimeServices.op_Addition("truck/truck_air_horn_0",(object)this.akt_truck), 1f, false);
    }

    /// <summary>
    /// Samples at most once per second and only while driving. Each sample adds the straight-line
    /// distance from the last sample, so a curve driven within one second counts as its chord.
    /// Example: 10 units per second adds about 10 per sample.
    /// </summary>
    public void Update_Fahrdaten()
    {
        if ((double) UnityEngine.Time.time <= (double) this.timer_fahrdaten || this.akt_truck <= 0)
            return;
        float distance = UnityEngine.Vector3.Distance(this.last_pos, this.objTruck.transform.position);
        this.fahr_strecke += distance;
        this.fahr_meter = (int) this.fahr_strecke;
        this.last_pos = this.objTruck.transform.position;
        this.timer_fahrdaten = UnityEngine.Time.time + 1f;
    }

    /// <summary>
    /// Moving last_pos to the current position keeps the next sample from counting the distance
    /// driven before the reset. It needs objTruck and always returns true.
    /// </summary>
    public bool Reset_Fahrdaten()
    {
        this.fahr_meter = 0;
        this.fahr_strecke = 0.0f;
        this.last_pos = this.objTruck.transform.position;
        return true;
    }

    /// <summary>
    /// Spins the truck wheels only while driving. Trailer wheels spin only when a trailer is
    /// coupled and its object still exists, walking slots 1 to trailerAnzahlWheel.
    /// </summary>
    public void Update_Wheels()
    {
        _Truck_Script self_ = this;
        if (self_.akt_truck > 0)
        {
            self_.Update_Wheel(self_.wheelFL);
            self_.Update_Wheel(self_.wheelFR);
            self_.Update_Wheel(self_.wheelRL1);
            self_.Update_Wheel(self_.wheelRR1);
            self_.Update_Wheel(self_.wheelRL2);
            self_.Update_Wheel(self_.wheelRR2);
        }
        if (self_.akt_trailer <= 0)
            return;
        if ((UnityEngine.Object)
           self_.objTrailer != (UnityEngine.Object) null)
        {
            int index = 1;
            while (index <= self_.trailerAnzahlWheel)
            {
                UnityEngine.GameObject[] trailerWheel = self_.trailerWheel;
                UnityEngine.GameObject gameObject =
                    trailerWheel[
                        Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex(
                            (System.Array) trailerWheel,
                            index)];
                self_.Update_Wheel(gameObject);
                ++index;
            }
        }
    }

    /// <summary>
    /// Turns a wheel about its local x axis by twice truck_speed, in degrees, every frame, without
    /// deltaTime: at truck_speed 10 each wheel turns 20 degrees a frame, and reversing spins it
    /// backward. Null wheels are skipped.
    /// </summary>
    public void Update_Wheel(UnityEngine.GameObject obj)
    {
        if ((UnityEngine.Object) obj == (UnityEngine.Object) null)
            return;
        float angle = this.truck_speed * 2f;
        obj.transform.Rotate(new UnityEngine.Vector3(angle, 0.0f, 0.0f), UnityEngine.Space.Self);
    }

    /// <summary>
    /// Puts the player into the existing scene object "truck_N"; numbers of 0 or less return at
    /// once. The truck must already exist, because its transform is read right away. Unlike
    /// Init_Truck, the wheels are only looked up again here, so no colliders are added.
    /// </summary>
    public void Enter_Truck(object truck_nr)
    {
        _Truck_Script self = this;
        UnityEngine.Debug.Log(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition",(object)"Enter_Truck() ", truck_nr));
        if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", truck_nr, 0)))
            return;
        self.Show_FPC(false);
        // akt_truck must be set before Kamera_Pos is called below, since Kamera_Pos returns early
        // while it is 0.
        this.akt_truck = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(truck_nr);
        this.objTruck = UnityEngine.GameObject.Find((string) Boo.Lang.Runtime.RuntimeServices.Coerce(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", (object) "truck_", truck_nr), typeof (string)));
        this.truck_camera.active = true;
        this.truck_camera.transform.position = this.objTruck.transform.position + new UnityEngine.Vector3(0.0f, 3.5f, 0.0f);

        UnityEngine.Quaternion rotation = this.truck_camera.transform.rotation;
        rotation.eulerAngles = this.objTruck.transform.rotation.eulerAngles;
        this.truck_camera.transform.rotation = rotation;

        // Engine loop by truck number: 1 uses gear_1, 2 and 3 use gear_2, and 4 to 6 use gear_3.
        // Other numbers start no engine sound. Each plays on the truck_audio slot filled by
        // Init_Truck.
        object nr = truck_nr;
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(nr, 1))
        {
            UnityEngine.AudioSource[] truckAudio = this.truck_audio;
            self.Klang(truckAudio[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array) truckAudio, Boo.Lang.Runtime.RuntimeServices.UnboxInt32(truck_nr))], "truck/gear_1", 1f, true);
        }
        else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(nr, 2))
        {
            UnityEngine.AudioSource[] truckAudio = this.truck_audio;
            self.Klang(truckAudio[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array) truckAudio, Boo.Lang.Runtime.RuntimeServices.UnboxInt32(truck_nr))], "truck/gear_2", 1f, true);
        }
        else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(nr, 3))
        {
            UnityEngine.AudioSource[] truckAudio = this.truck_audio;
            self.Klang(truckAudio[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array) truckAudio, Boo.Lang.Runtime.RuntimeServices.UnboxInt32(truck_nr))], "truck/gear_2", 1f, true);
        }
        else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(nr, 4))
        {
            UnityEngine.AudioSource[] truckAudio = this.truck_audio;
            self.Klang(truckAudio[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array) truckAudio, Boo.Lang.Runtime.RuntimeServices.UnboxInt32(truck_nr))], "truck/gear_3", 1f, true);
        }
        else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(nr, 5))
        {
            UnityEngine.AudioSource[] truckAudio = this.truck_audio;
            self.Klang(truckAudio[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array) truckAudio, Boo.Lang.Runtime.RuntimeServices.UnboxInt32(truck_nr))], "truck/gear_3", 1f, true);
        }
        else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(nr, 6))
        {
            UnityEngine.AudioSource[] truckAudio = this.truck_audio;
            self.Klang(truckAudio[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array) truckAudio, Boo.Lang.Runtime.RuntimeServices.UnboxInt32(truck_nr))], "truck/gear_3", 1f, true);
        }
        this.wheelFL = UnityEngine.GameObject.Find((string) Boo.Lang.Runtime.RuntimeServices.Coerce(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", (object) "truck_", truck_nr), (object) "/WheelFL"), typeof (string)));
        this.wheelFR = UnityEngine.GameObject.Find((string) Boo.Lang.Runtime.RuntimeServices.Coerce(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", (object) "truck_", truck_nr), (object) "/WheelFR"), typeof (string)));
        this.wheelRL1 = UnityEngine.GameObject.Find((string) Boo.Lang.Runtime.RuntimeServices.Coerce(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", (object) "truck_", truck_nr), (object) "/WheelRL1"), typeof (string)));
        this.wheelRR1 = UnityEngine.GameObject.Find((string) Boo.Lang.Runtime.RuntimeServices.Coerce(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", (object) "truck_", truck_nr), (object) "/WheelRR1"), typeof (string)));
        this.wheelRL2 = UnityEngine.GameObject.Find((string) Boo.Lang.Runtime.RuntimeServices.Coerce(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", (object) "truck_", truck_nr), (object) "/WheelRL2"), typeof (string)));
        this.wheelRR2 = UnityEngine.GameObject.Find((string) Boo.Lang.Runtime.RuntimeServices.Coerce(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", (object) "truck_", truck_nr), (object) "/WheelRR2"), typeof (string)));
        // Replaces the generic speedometer background from Init_Tacho with one for this truck
        // number. If Resources has no such texture the field becomes null and Draw_Tacho skips the
        // background but still draws the needles.
        this.bmpTacho = (UnityEngine.Texture2D) UnityEngine.Resources.Load((string) Boo.Lang.Runtime.RuntimeServices.Coerce(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", (object) "cockpit/tacho_anlage_", truck_nr), typeof (string)));
        self.Kamera_Pos();
        self.Init_Rueckspiegel(truck_nr);
        // The arrow becomes visible whenever a GameScript exists; Update_RichtungsPfeil hides it
        // again in the next LateUpdate if akt_mission is 0.
        if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.scriptGame, (object) null) && this.hdlPfeil != (UnityEngine.Object) null)
            this.hdlPfeil.renderer.enabled = true;
        // A trailer counts as coupled only when the truck carries a CharacterJoint, as added by
        // Init_Kupplung. Without one, akt_trailer keeps its earlier value, which Exit_Truck sets
        // to 0.
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(((UnityEngine.Component) this.objTruck.rigidbody).GetComponent(typeof (UnityEngine.CharacterJoint)), (object) null))
            return;
        object trailerName = Boo.Lang.Runtime.RuntimeServices.GetProperty(Boo.Lang.Runtime.RuntimeServices.GetProperty(((UnityEngine.Component) this.objTruck.rigidbody).GetComponent(typeof (UnityEngine.CharacterJoint)), "connectedBody"), "name");
        UnityEngine.Debug.Log(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition",(object)"Connected Trailer: ", trailerName));
        // Takes the trailer number from the connected body's name by splitting at '_' and parsing
        // element 1, so "trailer_3" gives 3.
        object nameParts = UnityScript.Lang.UnityRuntimeServices.Invoke(trailerName,"Split", new object[1] { (object) '_' }, typeof(UnityEngine.MonoBehaviour));
        object trailerNr = UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityScript.Lang.UnityBuiltins), "parseInt", new object[1]
        {
        (object) Boo.Lang.Runtime.RuntimeServices.GetSlice(nameParts, string.Empty, new object[1]
        {
          (object) 1
        })
        }, typeof(UnityEngine.MonoBehaviour));
        // Only trailer numbers 1 to 9 are accepted. Other values leave akt_trailer and objTrailer
        // unchanged.
        if (!Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThan", trailerNr, (object) 0)) || !Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThan", trailerNr, (object) 10)))
            return;
        this.akt_trailer = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(trailerNr);
        this.objTrailer = (UnityEngine.GameObject) Boo.Lang.Runtime.RuntimeServices.Coerce(Boo.Lang.Runtime.RuntimeServices.GetProperty(Boo.Lang.Runtime.RuntimeServices.GetProperty(((UnityEngine.Component) this.objTruck.rigidbody).GetComponent(typeof (UnityEngine.CharacterJoint)), "connectedBody"), "gameObject"), typeof (UnityEngine.GameObject));
        self.Init_Akt_Trailer_Wheels((object) this.akt_trailer);
    }

    /// <summary>
    /// Returns the player to walking. The exit point "truck_N/ausstieg" is looked up while
    /// akt_truck still holds the number, and the engine source is stopped before akt_truck is
    /// cleared, because both use that number. The truck and trailer stay in the scene.
    /// </summary>
    public void Exit_Truck()
    {
        _Truck_Script self = this;
        if (this.akt_truck == 0)
            return;
        self.Destroy_Rueckspiegel();
        this.truck_camera.active = false;
        self.Show_FPC(true);
        UnityEngine.GameObject gameObject =
            UnityEngine.GameObject.Find(
                Boo.Lang.Runtime.RuntimeServices.op_Addition(
                    Boo.Lang.Runtime.RuntimeServices.op_Addition(
                        "truck_",
                        (object)this.akt_truck),
                    "/ausstieg")
            );
        // The player appears 1 unit above the exit marker and turns to face the truck. Pitch and
        // roll are then cleared so the player stands upright.
        this.FPC.transform.position = gameObject.transform.position + new UnityEngine.Vector3(0.0f, 1f, 0.0f);
        this.FPC.transform.LookAt(this.objTruck.transform);
        UnityEngine.Quaternion rotation = this.FPC.transform.rotation;
        UnityEngine.Vector3 eulerAngles = rotation.eulerAngles;
        eulerAngles.x = 0.0f;
        rotation.eulerAngles = eulerAngles;
        this.FPC.transform.rotation = rotation;
        rotation = this.FPC.transform.rotation;
        eulerAngles = rotation.eulerAngles;
        eulerAngles.z = 0.0f;
        rotation.eulerAngles = eulerAngles;
        this.FPC.transform.rotation = rotation;
        this.truck_brake = false;
        this.truck_speed = 0.0f;
        this.neu_truck_speed = 0.0f;
        this.motor_gear = 0;
        this.motor_rpm = 0.0f;
        UnityEngine.AudioSource[] truckAudio = this.truck_audio;
        truckAudio[
            Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array) truckAudio,
                this.akt_truck)].Stop();
        this.akt_truck = 0;
        this.akt_trailer = 0;
        if (!(this.hdlPfeil !=
              (UnityEngine.Object) null))
            return;
        this.hdlPfeil.renderer.enabled = false;
    }

    /// <summary>
    /// zustand must unbox to a bool. The player body, its camera and its graphics are switched
    /// together, and the call does nothing when FPC was not found in Awake.
    /// </summary>
    public void Show_FPC(object zustand)
    {
        if (this.FPC == (UnityEngine.Object) null)
            return;
        this.FPC.active =
            (bool)
                Boo.Lang.Runtime.RuntimeServices.UnboxBoolean(zustand);
        this.FPC_camera.active = (bool) Boo.Lang.Runtime.RuntimeServices.UnboxBoolean(zustand);
        this.FPC_graphics.active = (bool) Boo.Lang.Runtime.RuntimeServices.UnboxBoolean(zustand);
    }

    /// <summary>
    /// Stops the truck at once, unlike Brake, which only zeroes the target and lets the speed ease
    /// down. Setze_Gas(0) then sets the engine pitch from the new speed of 0, which is 1.
    /// </summary>
    public void NotStop(string was)
    {
        _Truck_Script self = this;
        this.truck_speed = 0.0f;
        this.neu_truck_speed = 0.0f;
        this.motor_gear = 0;
        this.motor_rpm = 0.0f;
        self.Setze_Gas(0);
    }

    /// <summary>
    /// Spawns a truck, a trailer or both at the named start point, 2 units above it and with its
    /// rotation and a uniform scale sc. Numbers of 0 or less skip that part: truck_nr 0 with
    /// trailer_nr 2 spawns only the trailer and couples nothing. A missing start point only logs an
    /// error.
    /// </summary>
    public void Init_KomplettZug(
        object truck_nr,
        object trailer_nr,
        string ladung,
        string pos_name,
        float sc)
    {
        _Truck_Script self_ = this;
        UnityEngine.GameObject startPoint =
        UnityEngine.GameObject.Find(pos_name);

        if ((UnityEngine.Object) startPoint == (UnityEngine.Object) null)
            UnityEngine.Debug.Log(
                Boo.Lang.Runtime.RuntimeServices.op_Addition(
                    "ERROR Init_KomplettZug() Startpunkt nicht gefunden: ",
                    pos_name));
        else
        {
            UnityEngine.Vector3 position =
            startPoint.transform.position +
            new UnityEngine.Vector3(
                0.0f,
                2f,
                0.0f);
            UnityEngine.Vector3 eulerAngles =
                startPoint.transform.rotation.eulerAngles;
            UnityEngine.Debug.Log(
                Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator(
                    "op_Addition",
                    Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator(
                        "op_Addition",
                        Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator(
                            "op_Addition",
                            Boo.Lang.Runtime.RuntimeServices.op_Addition(
                                Boo.Lang.Runtime.RuntimeServices.op_Addition(
                                    Boo.Lang.Runtime.RuntimeServices.op_Addition(
                                        Boo.Lang.Runtime.RuntimeServices.op_Addition(
                                            "*** Init_KomplettZug() : ",
                                            pos_name),
                                        " "),
                                    (object) position),
                                " truck: "),
                            truck_nr),
                        (object) " trailer: "),
                    trailer_nr));
            if (Boo.Lang.Runtime.RuntimeServices.ToBool(
                    Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator(
                        "op_GreaterThan",
                        truck_nr,
                        0)))
            {
                // Init_Truck sets objTruck, which this line and Init_Trailer's pose copy both
                // depend on, so it must run first.
                self_.Init_Truck(truck_nr);
                this.objTruck.transform.position = position;
                UnityEngine.Quaternion truckRotation = this.objTruck.transform.rotation;
                truckRotation.eulerAngles = eulerAngles;
                this.objTruck.transform.rotation = truckRotation;
                this.objTruck.transform.localScale = new UnityEngine.Vector3(sc, sc, sc);
            }
            if (!Boo.Lang.Runtime.RuntimeServices.ToBool(
                    Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThan",
                        trailer_nr,
                        0)))
                return;
            // The coupling is made only when a truck was requested in this call, after the trailer
            // exists so that objTrailer's rigidbody can be linked. The load is added before the
            // trailer is moved, and as a child it moves with it.
            self_.Init_Trailer(trailer_nr);
            if (Boo.Lang.Runtime.RuntimeServices.ToBool(
                    Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator(
                        "op_GreaterThan",
                        truck_nr,
                        0)))
                self_.Init_Kupplung();
            self_.Init_Ladung(trailer_nr, ladung);
            // The trailer is placed at the same start position as the truck, with the same
            // rotation and scale.
            this.objTrailer.transform.position = position;
            UnityEngine.Quaternion trailerRotation = this.objTrailer.transform.rotation;
            trailerRotation.eulerAngles = eulerAngles;
            this.objTrailer.transform.rotation = trailerRotation;
            this.objTrailer.transform.localScale = new UnityEngine.Vector3(sc,sc,sc);
        }
    }

    /// <summary>
    /// Loads the load prefab "ladung/X/X" for a load name X and attaches it under
    /// "trailer_N/ladung". It returns false without a trailer, for an empty name, or when the
    /// prefab is missing. It returns true when the load slot does not exist, even though nothing
    /// was attached.
    /// </summary>
    public bool Init_Ladung(object trailer_nr, string was)
    {
        if ((UnityEngine.Object) this.objTrailer == (UnityEngine.Object) null)
            return false;
        else if (was == string.Empty)
            return false;
        else
        {
            UnityEngine.GameObject ladungSlot =
            UnityEngine.GameObject.Find(
                Boo.Lang.Runtime.RuntimeServices.op_Addition(
                    Boo.Lang.Runtime.RuntimeServices.op_Addition(
                        "trailer_",
                        (object)trailer_nr),
                    "/ladung"));

            if ((UnityEngine.Object) ladungSlot != (UnityEngine.Object) null)
            {
                object obj = UnityEngine.Resources.Load(
                    Boo.Lang.Runtime.RuntimeServices.op_Addition(
                        Boo.Lang.Runtime.RuntimeServices.op_Addition(
                            Boo.Lang.Runtime.RuntimeServices.op_Addition(
                                "ladung/",
                                was),
                            "/"),
                        was));
                if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(
                        obj,
                        (object) null))
                    return false;
                UnityEngine.GameObject ladungObj =
                    (UnityEngine.GameObject)
                    UnityEngine.Object.Instantiate(
                        (UnityEngine.Object)
                        Boo.Lang.Runtime.RuntimeServices.Coerce(
                            obj,
                            typeof(UnityEngine.Object)));
                // The world position is set before parenting, so the load keeps the slot's
                // position. It then takes the trailer's heading.
                ladungObj.transform.position = ladungSlot.transform.position;
                ladungObj.transform.parent = ladungSlot.transform;

                float y = this.objTrailer.transform.rotation.eulerAngles.y;
                UnityEngine.Quaternion rotation = ladungObj.transform.rotation;
                UnityEngine.Vector3 eulerAngles = rotation.eulerAngles;
                eulerAngles.y = y;
                rotation.eulerAngles = eulerAngles;
                ladungObj.transform.rotation = rotation;
                // Renaming the instance to "obj" makes its child reachable by the fixed path
                // "trailer_N/ladung/obj/colli" on the next line.
                ladungObj.transform.name = "obj";
                UnityEngine.GameObject colli =
                    UnityEngine.GameObject.Find(
                        Boo.Lang.Runtime.RuntimeServices.op_Addition(
                            Boo.Lang.Runtime.RuntimeServices.op_Addition(
                                Boo.Lang.Runtime.RuntimeServices.op_Addition(
                                    "trailer_",
                                    (object) trailer_nr),
                                "/ladung/obj"),
                            "/colli"));
                if ((UnityEngine.Object) colli != (UnityEngine.Object) null)
                {
                    // The load's collision child gets a BoxCollider and is hidden. Renaming it to
                    // "colli_ladung" means a later lookup of the same path will not find it again.
                    colli.AddComponent(typeof (UnityEngine.BoxCollider));
                    colli.renderer.enabled = false;
                    colli.transform.name = "colli_ladung";
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Joins the truck to the trailer with a CharacterJoint on the truck. It returns false when
    /// there is no truck; objTrailer must be set as well. jointType is fixed at 1, so the
    /// CharacterJoint branch always runs.
    /// </summary>
    public bool Init_Kupplung()
    {
        if ((UnityEngine.Object) this.objTruck == (UnityEngine.Object) null)
            return false;
        else
        {
            // More solver iterations per physics step make the joint between the two bodies hold
            // more firmly.
            this.objTruck.rigidbody.solverIterationCount = 100;
            int jointType = 1;
            if (jointType == 1)
            {
                this.objTruck.AddComponent(typeof(UnityEngine.CharacterJoint));
                Boo.Lang.Runtime.RuntimeServices.SetProperty(
                    this.objTruck.GetComponent(typeof(UnityEngine.CharacterJoint)),
                    "connectedBody",
                    this.objTrailer.rigidbody);
                Boo.Lang.Runtime.RuntimeServices.SetProperty(
                    this.objTruck.GetComponent(typeof(UnityEngine.CharacterJoint)),
                    "axis",
                    (object)UnityEngine.Vector3.up);
                // lowTwistLimit and highTwistLimit are struct values, so reading them gives a
                // copy. After the limit is set on the copy, PropagateValueTypeChanges writes it
                // back to the joint; without that, the ±90 degree twist limits would never reach
                // it.
                int lowLimit = -90;
                object lowJoint =
                    this.objTruck.GetComponent(typeof(UnityEngine.CharacterJoint));
                object lowTwistLimit = Boo.Lang.Runtime.RuntimeServices.GetProperty(lowJoint, "lowTwistLimit");
                Boo.Lang.Runtime.RuntimeServices.SetProperty(
                    lowTwistLimit,
                    "limit",
                    (object)lowLimit);
                UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(
                    new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[1]
                    {
                        new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(lowJoint,
                            "lowTwistLimit",
                            lowTwistLimit)
                    });
                int highLimit = 90;
                object highJoint =
                    this.objTruck.GetComponent(typeof(UnityEngine.CharacterJoint));
                object highTwistLimit = Boo.Lang.Runtime.RuntimeServices.GetProperty(highJoint, "highTwistLimit");
                Boo.Lang.Runtime.RuntimeServices.SetProperty(
                    highTwistLimit,
                    "limit",
                    (object)highLimit);
                UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(
                    new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[1]
                    {
                        new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(
                            highJoint,
                            "highTwistLimit",
                            highTwistLimit)
                    });
                // The twist axis points up, so the trailer can turn ±90 degrees relative to the
                // truck about the vertical axis. A zero swing axis is also set.
                Boo.Lang.Runtime.RuntimeServices.SetProperty(
                    this.objTruck.GetComponent(typeof(UnityEngine.CharacterJoint)),
                    "swingAxis",
                    new UnityEngine.Vector3(0.0f, 0.0f, 0.0f));
            }
            if (jointType == 2)
            {
                this.objTruck.AddComponent(typeof(UnityEngine.HingeJoint));
                Boo.Lang.Runtime.RuntimeServices.SetProperty(
                    this.objTruck.GetComponent(typeof(UnityEngine.HingeJoint)),
                    "connectedBody",
                    this.objTrailer.rigidbody);
            }
            return true;
        }
    }

    /// <summary>
    /// Passes the event on to GameScript's Kupplung_Break by a late-bound call. Without a
    /// GameScript it does nothing.
    /// </summary>
    public void Kupplung_Break()
    {
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.scriptGame, (object) null))
            return;
        UnityScript.Lang.UnityRuntimeServices.Invoke(this.scriptGame, "Kupplung_Break", new object[0], typeof(UnityEngine.MonoBehaviour));
    }

    public void Korrekt_Kupplung()
    {
    }

    /// <summary>
    /// Exit_Truck runs first, because it still needs akt_truck and objTruck to find the exit point
    /// and stop the engine sound. Then the wheel references are cleared and the truck object is
    /// destroyed.
    /// </summary>
    public void Destroy_Truck()
    {
        _Truck_Script self_ = this;
        self_.Exit_Truck();
        this.akt_truck = 0;
        this.wheelFL = (UnityEngine.GameObject) null;
        this.wheelFR = (UnityEngine.GameObject) null;
        this.wheelRL1 = (UnityEngine.GameObject) null;
        this.wheelRR1 = (UnityEngine.GameObject) null;
        this.wheelRL2 = (UnityEngine.GameObject) null;
        this.wheelRR2 = (UnityEngine.GameObject) null;
        UnityEngine.Object.Destroy(this.objTruck);
    }

    /// <summary>
    /// akt_trailer is cleared first, so trailer steering and trailer wheel updates stop before the
    /// object goes away.
    /// </summary>
    public void Destroy_Trailer()
    {
        this.akt_trailer = 0;
        UnityEngine.Object.Destroy(this.objTrailer);
    }

    /// <summary>
    /// Builds the resource path from the number, so nr 2 loads "3d/truck2/truck2". The clone is
    /// renamed "truck_2", the name every later lookup uses. Spawning the same number twice leaves
    /// two objects with one name, and lookups by that name may then return either.
    /// </summary>
    public void Init_Truck(object nr)
    {
        _Truck_Script self_ = this;
        UnityEngine.GameObject clone =
            (UnityEngine.GameObject)UnityEngine.Object.Instantiate(
                UnityEngine.Resources.Load(Boo.Lang.Runtime.RuntimeServices.op_Addition(
                    Boo.Lang.Runtime.RuntimeServices.op_Addition(
                        Boo.Lang.Runtime.RuntimeServices.op_Addition(
                            "3d/truck",
                            nr.ToString()),
                        "/truck"),
                    nr.ToString())));
        clone.transform.name =
            (string) Boo.Lang.Runtime.RuntimeServices.Coerce(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", (object) "truck_", nr), typeof(string));
        // Temporary spawn position; Init_KomplettZug moves the truck to its start point right
        // after this method returns.
        clone.transform.position = new UnityEngine.Vector3(-15f, 1f, 5f);
        // The prefab's "colli" child becomes an invisible BoxCollider, which gives the truck body
        // its collision shape.
        UnityEngine.GameObject colli = UnityEngine.GameObject.Find((string) Boo.Lang.Runtime.RuntimeServices.Coerce(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", (object) "truck_", nr), (object) "/colli"), typeof(string)));
        if (colli != (UnityEngine.Object) null)
        {
            colli.renderer.enabled = false;
            colli.AddComponent(typeof(UnityEngine.BoxCollider));
        }
        UnityEngine.GameObject truck = UnityEngine.GameObject.Find((string) Boo.Lang.Runtime.RuntimeServices.Coerce(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", (object) "truck_", nr), typeof(string)));
        if (truck != (UnityEngine.Object) null)
        {
            truck.AddComponent(typeof(UnityEngine.Rigidbody));
            truck.rigidbody.mass = 1f;
            // Moves the center of mass 1 unit down and 2 units forward in the truck's local space,
            // with a mass of 1.
            truck.rigidbody.centerOfMass = new UnityEngine.Vector3(0.0f, -1f, 2f);
            truck.rigidbody.isKinematic = false;
            truck.rigidbody.solverIterationCount = 100;

            this.objTruck = truck;
            // Tags the truck for TruckTrailerColliderScript with its number and type 1;
            // Init_Trailer uses type 2 for trailers.
            truck.AddComponent(typeof(TruckTrailerColliderScript));
            Boo.Lang.Runtime.RuntimeServices.SetProperty(truck.GetComponent(typeof(TruckTrailerColliderScript)), "this_truck_nr", nr);
            Boo.Lang.Runtime.RuntimeServices.SetProperty(truck.GetComponent(typeof(TruckTrailerColliderScript)), "this_typ", (object) 1);
        }
        UnityEngine.GameObject ausstieg = UnityEngine.GameObject.Find(
            (string) Boo.Lang.Runtime.RuntimeServices.Coerce(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition",
                Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition",
                    (object) "truck_", nr), (object) "/ausstieg"), typeof(string)));
        if (ausstieg != (UnityEngine.Object) null)
            ausstieg.renderer.enabled = false;

        // Starts the odometer from the spawn point so the first sample does not count the move
        // from the origin.
        self_.last_pos = self_.objTruck.transform.position;
        self_.wheelFL = self_.Init_Wheel((string)
            Boo.Lang.Runtime.RuntimeServices.Coerce(
                Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition",
                    Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", (object) "truck_", nr),
                    (object) "/WheelFL"), typeof(string)));
        self_.wheelFR = self_.Init_Wheel(
            (string) Boo.Lang.Runtime.RuntimeServices.Coerce(
                Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition",
                    Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition",
                        (object) "truck_", nr), (object) "/WheelFR"), typeof(string)));
        self_.wheelRL1 = self_.Init_Wheel(
            (string) Boo.Lang.Runtime.RuntimeServices.Coerce(
                Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition",
                    Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition",
                        (object) "truck_", nr), (object) "/WheelRL1"),typeof(string)));
        self_.wheelRR1 = self_.Init_Wheel(
            (string) Boo.Lang.Runtime.RuntimeServices.Coerce(
                Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition",
                    Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition",
                        (object) "truck_", nr), (object) "/WheelRR1"), typeof(string)));
        self_.wheelRL2 = self_.Init_Wheel(
            (string) Boo.Lang.Runtime.RuntimeServices.Coerce(
                Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition",
                    Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition",
                        (object) "truck_", nr), (object) "/WheelRL2"), typeof(string)));
        self_.wheelRR2 = self_.Init_Wheel(
            (string) Boo.Lang.Runtime.RuntimeServices.Coerce(
                Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition",
                    Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition",
                        (object) "truck_", nr), (object) "/WheelRR2"), typeof (string)));
        // Two AudioSources are added to the truck and stored in slot nr of the two arrays. A
        // rolloff factor of 0.05 makes the sound fade only slowly with distance.
        UnityEngine.AudioSource[] truckAudio = this.truck_audio;
        truckAudio[
                Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array) truckAudio,
                    Boo.Lang.Runtime.RuntimeServices.UnboxInt32(nr))] =
            (UnityEngine.AudioSource) this.objTruck.AddComponent(
                typeof(UnityEngine.AudioSource));
        UnityEngine.AudioSource[] truckAudio1 = this.truck_audio;
        truckAudio1[
                Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array) truckAudio1,
                    Boo.Lang.Runtime.RuntimeServices.UnboxInt32(nr))].rolloffFactor = 0.05f;
        UnityEngine.AudioSource[] wheelsAudio = this.wheels_audio;
        wheelsAudio[
                Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array) wheelsAudio,
                    Boo.Lang.Runtime.RuntimeServices.UnboxInt32(nr))] =
            (UnityEngine.AudioSource) this.objTruck.AddComponent(
                typeof(UnityEngine.AudioSource));
        UnityEngine.AudioSource[] wheelsAudio1 = this.wheels_audio;
        wheelsAudio1[
                Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array) wheelsAudio1,
                    Boo.Lang.Runtime.RuntimeServices.UnboxInt32(nr))].rolloffFactor = 0.05f;
    }

    /// <summary>
    /// Spawns trailer prefab "3d/trailerN/trailerN" as "trailer_N", taking the truck's pose when a
    /// truck exists. It adds a light rigidbody with strong angular drag, hides the collision and
    /// load markers, collects the wheels, and returns the new clone.
    /// </summary>
    public UnityEngine.GameObject Init_Trailer(object nr)
    {
        UnityEngine.GameObject clone =
            (UnityEngine.GameObject)
            UnityEngine.Object.Instantiate(
                UnityEngine.Resources.Load(
                    Boo.Lang.Runtime.RuntimeServices.op_Addition(
                        Boo.Lang.Runtime.RuntimeServices.op_Addition(
                            Boo.Lang.Runtime.RuntimeServices.op_Addition(
                                "3d/trailer",
                                nr.ToString()),
                            "/trailer"),
                        nr.ToString())));
        clone.transform.name =
            (string)
            Boo.Lang.Runtime.RuntimeServices.Coerce(
                Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator(
                    "op_Addition",
                    (object) "trailer_",
                    nr),
                typeof (string));
        if ((UnityEngine.Object) this.objTruck != (UnityEngine.Object) null)
        {
            clone.transform.position =
                this.objTruck.transform.position;
            clone.transform.rotation =
                this.objTruck.transform.rotation;
        }
        UnityEngine.GameObject colli =
            UnityEngine.GameObject.Find(
                (string)
                Boo.Lang.Runtime.RuntimeServices.Coerce(
                    Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator(
                        "op_Addition",
                        Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator(
                            "op_Addition",
                            (object) "trailer_", nr),
                        (object) "/colli"),
                    typeof (string)));
        if (colli != (UnityEngine.Object) null)
        {
            colli.renderer.enabled = false;
            colli.AddComponent(typeof (UnityEngine.BoxCollider));
        }
        UnityEngine.GameObject trailer =
            UnityEngine.GameObject.Find(
                (string)
                Boo.Lang.Runtime.RuntimeServices.Coerce(
                    Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator(
                        "op_Addition",
                        (object)
                        "trailer_",
                        nr),
                    typeof (string)));

        if (trailer != (UnityEngine.Object) null)
        {
            trailer.AddComponent(typeof (UnityEngine.Rigidbody));
            trailer.rigidbody.mass = 0.2f;
            trailer.rigidbody.angularDrag = 20f;
            trailer.rigidbody.solverIterationCount = 100;
            this.objTrailer = trailer;
            this.objTrailer.AddComponent(typeof (TruckTrailerColliderScript));
            Boo.Lang.Runtime.RuntimeServices.SetProperty(
                this.objTrailer.GetComponent(typeof (TruckTrailerColliderScript)),
                "this_trailer_nr",
                nr);
            Boo.Lang.Runtime.RuntimeServices.SetProperty(
                this.objTrailer.GetComponent(typeof (TruckTrailerColliderScript)),
                "this_typ",
                (object) 2);
        }
        UnityEngine.GameObject ladung =
            UnityEngine.GameObject.Find(
                (string)
                Boo.Lang.Runtime.RuntimeServices.Coerce(
                    Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator(
                        "op_Addition",
                        Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator(
                            "op_Addition",
                            (object)"trailer_",
                            nr),
                        (object)"/ladung"),
                    typeof (string)));
        if (ladung != (UnityEngine.Object) null)
            ladung.renderer.enabled = false;
        // First pass counts which of Wheel1 to Wheel40 exist. The second pass fetches only Wheel1
        // up to that count, so wheels must be numbered without gaps. With Wheel1, Wheel2 and
        // Wheel4, the count is 3, Wheel3 is not found, and Wheel4 is never stored.
        this.trailerAnzahlWheel = 0;
        int index1 = 1;
        while (index1 <= 40)
        {
            UnityEngine.GameObject wheel =
                UnityEngine.GameObject.Find(
                    (string)
                    Boo.Lang.Runtime.RuntimeServices.Coerce(
                        Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition",
                            Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition",
                                Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition",
                                    (object) "trailer_", nr), (object) "/Wheel"), (object) index1), typeof (string)));
            if (wheel != (UnityEngine.Object) null)
                this.trailerAnzahlWheel = this.trailerAnzahlWheel + 1;
            ++index1;
        }
        int index2 = 1;
        while (index2 <= this.trailerAnzahlWheel)
        {
            UnityEngine.GameObject wheel =
                UnityEngine.GameObject.Find(
                    (string)
                    Boo.Lang.Runtime.RuntimeServices.Coerce(
                        Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator(
                            "op_Addition",
                            Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator(
                                "op_Addition",
                                Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator(
                                    "op_Addition",
                                    (object) "trailer_",
                                    nr),
                                (object) "/Wheel"),
                            (object) index2),
                        typeof (string)));
            if (wheel != (UnityEngine.Object) null)
            {
                UnityEngine.GameObject[] trailerWheel = this.trailerWheel;
                trailerWheel[
                    Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex(
                        (System.Array) trailerWheel,
                        index2)] = wheel;
                // The collider radius is half the wheel's rendered height: a wheel 1.2 units tall
                // gets radius 0.6.
                float y = wheel.renderer.bounds.size.y;
                // Only the last four wheel numbers get a SphereCollider with the wheel material.
                // With 8 wheels these are 5 to 8; with 3 wheels, all of them.
                if (index2 > this.trailerAnzahlWheel - 4)
                {
                    wheel.AddComponent(typeof (UnityEngine.SphereCollider));
                    Boo.Lang.Runtime.RuntimeServices.SetProperty(
                        wheel.collider,
                        "radius",
                        (object)(float) ((double) y / 2.0));
                    Boo.Lang.Runtime.RuntimeServices.SetProperty(
                        wheel.collider,
                        "material",
                        (object) this.mat_wheel);
                }
            }
            ++index2;
        }
        return clone;
    }


    /// <summary>
    /// Collects the wheels of an existing trailer after Enter_Truck. Found wheels are packed into
    /// consecutive slots, so gaps in numbering are tolerated: Wheel1, Wheel2 and Wheel4 fill slots
    /// 1, 2 and 3. No colliders are added here.
    /// </summary>
    public void Init_Akt_Trailer_Wheels(object nr)
    {
        this.trailerAnzahlWheel = 0;
        for (int index = 1; index <= 40; index = index + 1)
        {
            UnityEngine.GameObject wheel =
            UnityEngine.GameObject.Find(
                (string)
                Boo.Lang.Runtime.RuntimeServices.Coerce(
                    Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator(
                        "op_Addition",
                        Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator(
                            "op_Addition",
                            Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator(
                                "op_Addition",
                                (object) "trailer_",
                                nr),
                            (object) "/Wheel"),
                        (object) index),
                    typeof (string)));

            if (wheel != (UnityEngine.Object) null)
            {
                ++this.trailerAnzahlWheel;

                UnityEngine.GameObject[] trailerWheel = this.trailerWheel;
                trailerWheel[
                    Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex(
                        (System.Array) trailerWheel,
                        this.trailerAnzahlWheel)] = wheel;
            }
        }
    }

    /// <summary>
    /// Finds a truck wheel by full path and gives it a SphereCollider using mat_wheel, so mat_wheel
    /// must exist from Awake. A missing wheel is logged and null is returned.
    /// </summary>
    public UnityEngine.GameObject Init_Wheel(string was)
    {
        UnityEngine.GameObject gameObject =
        UnityEngine.GameObject.Find(
            was);
        if ((UnityEngine.Object) gameObject != (UnityEngine.Object) null)
        {
            gameObject.AddComponent(typeof (UnityEngine.SphereCollider));
            Boo.Lang.Runtime.RuntimeServices.SetProperty(gameObject.collider, "material", (object) this.mat_wheel);
            return gameObject;
        }
        else
        {
            UnityEngine.Debug.Log(
                Boo.Lang.Runtime.RuntimeServices.op_Addition(
                    Boo.Lang.Runtime.RuntimeServices.op_Addition(
                        "Wheel ",
                        was),
                    " nicht gefunden!"));
            return (UnityEngine.GameObject) null;
        }
    }

    /// <summary>
    /// The speedometer is drawn 400 by 200 at the bottom-left. tf = 1024 / 400 = 2.56 turns pixel
    /// positions measured on the background texture into screen positions. On a 768-pixel-high
    /// screen tacho_y is 768 - 200 + 4 = 572, so 4 pixels run past the bottom edge.
    /// </summary>
    public void Init_Tacho()
    {
        this.tacho_breite = 400f;
        this.tacho_hoehe = 200f;
        this.tf = 1024f / this.tacho_breite;
        this.tacho_x = 0;
        this.tacho_y = (int) ((double) UnityEngine.Screen.height - (double) this.tacho_hoehe + 4.0);
        this.bmpTacho =
            (UnityEngine.Texture2D) UnityEngine.Resources.Load("cockpit/tacho_anlage");
        this.bmpTachoNadel = (UnityEngine.Texture2D) UnityEngine.Resources.Load("cockpit/tacho_nadel");
    }

    /// <summary>
    /// Draws the background and three needles, each rotated about its own pivot. GUI.matrix is
    /// reset after each needle, because RotateAroundPivot changes that matrix and the rotations
    /// would otherwise add up.
    /// </summary>
    public void Draw_Tacho()
    {
        if (this.akt_truck == 0)
            return;
        int x2 = this.tacho_x;
        int y2 = this.tacho_y;
        if (this.bmpTacho != (UnityEngine.Object) null)
            UnityEngine.GUI.Label(new UnityEngine.Rect((float) x2, (float) y2, this.tacho_breite, this.tacho_hoehe),
                (UnityEngine.Texture) this.bmpTacho);
        // The main needle starts at 90 degrees and turns 3 degrees per unit of speed: at the top
        // speed of 40 it stands at 210, and reversing turns it the same way. Its pivot is texture
        // pixel (503, 500), which is (196.5, 195.3) on screen, and the needle is 200 / 2.56 ≈ 78
        // pixels long.
        this.tacho_angle = 90f + UnityEngine.Mathf.Abs(this.truck_speed) * 3f;
        float x1 = (float) (x2 + 503d / this.tf);
        float y1 = (float) (y2 + 500d / this.tf);

        UnityEngine.GUIUtility.RotateAroundPivot(this.tacho_angle, new UnityEngine.Vector2(x1, y1));
        if (this.bmpTachoNadel != (UnityEngine.Object) null)
            UnityEngine.GUI.Label(new UnityEngine.Rect(x1, y1, 10f, 200 / this.tf),
                (UnityEngine.Texture) this.bmpTachoNadel);
        UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.identity;
        // The two small needles are fixed at 120 degrees, at texture pixels (107, 440) and (910,
        // 451), and are about 19.5 pixels long.
        this.tacho_angle = 120f;
        x1 = (float) (x2 + 107d / this.tf);
        y1 = (float) (y2 + 440d / this.tf);
        UnityEngine.GUIUtility.RotateAroundPivot(this.tacho_angle, new UnityEngine.Vector2(x1, y1));
        if (this.bmpTachoNadel != (UnityEngine.Object) null)
            UnityEngine.GUI.Label(new UnityEngine.Rect(x1, y1, 10f, 50 / this.tf), (UnityEngine.Texture) this.bmpTachoNadel);
        UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.identity;
        this.tacho_angle = 120f;
        x1 = (float) (x2 + 910d / this.tf);
        y1 = (float) (y2 + 451d / this.tf);

        UnityEngine.GUIUtility.RotateAroundPivot(this.tacho_angle, new UnityEngine.Vector2(x1, y1));
        if (this.bmpTachoNadel != (UnityEngine.Object) null)
            UnityEngine.GUI.Label(new UnityEngine.Rect(x1, y1, 10f, 50 / this.tf), (UnityEngine.Texture) this.bmpTachoNadel);
        UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.identity;
    }

    /// <summary>
    /// wie 0 removes the mirrors when they exist. wie 1 builds them only when they do not exist and
    /// a truck is being driven. Other values do nothing.
    /// </summary>
    public void Setze_Rueckspiegel(object wie)
    {
        _Truck_Script self = this;
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(wie, 0)
            && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.rspiegel1_cam, (object) null))
            self.Destroy_Rueckspiegel();
        if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(wie, 1)
            || !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.rspiegel1_cam, (object) null)
            || this.akt_truck <= 0)
            return;
        self.Init_Rueckspiegel(this.akt_truck);
    }

    /// <summary>
    /// A PlayerPrefs value of 0 under "show_rueckspiegel" turns the mirrors off; the default is 1.
    /// Each mirror is a camera with MiniCamScript and InvertCameraScript, rendering at depth -10
    /// into its own 128×256 texture with a far clip of 100. Cameras whose marker child is missing
    /// stay at the world origin.
    /// </summary>
    public void Init_Rueckspiegel(object truck_nr)
    {
        if (UnityEngine.PlayerPrefs.GetInt("show_rueckspiegel", 1) == 0)
            return;
        int num1 = 100;
        this.rspiegel1_cam = new UnityEngine.GameObject("rspiegel_cam1");
        UnityScript.Lang.UnityRuntimeServices.Invoke(this.rspiegel1_cam, "AddComponent", new object[1]
        {
      (object) typeof (UnityEngine.Camera)
        }, (System.Type) null);
        UnityScript.Lang.UnityRuntimeServices.Invoke(this.rspiegel1_cam, "AddComponent", new object[1]
        {
      (object) typeof (MiniCamScript)
        }, (System.Type) null);
        UnityScript.Lang.UnityRuntimeServices.Invoke(this.rspiegel1_cam, "AddComponent", new object[1]
        {
      (object) typeof (InvertCameraScript)
        }, (System.Type) null);
        int num2 = -10;
        object obj1 = Boo.Lang.Runtime.RuntimeServices.GetProperty(this.rspiegel1_cam, "camera");
        Boo.Lang.Runtime.RuntimeServices.SetProperty(obj1, "depth", (object) (float) num2);
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[1]
        {
      new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(this.rspiegel1_cam, "camera", obj1)
        });
        UnityEngine.GameObject gameObject1 = UnityEngine.GameObject.Find((string) Boo.Lang.Runtime.RuntimeServices.Coerce(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", (object) "truck_", truck_nr), (object) "/rspiegel_1"), typeof (string)));
        if (gameObject1 != (UnityEngine.Object) null)
        {
            UnityEngine.Vector3 vector3_1 = gameObject1.transform.position;
            object obj2 = Boo.Lang.Runtime.RuntimeServices.GetProperty(this.rspiegel1_cam, "transform");
            Boo.Lang.Runtime.RuntimeServices.SetProperty(obj2, "position", (object) vector3_1);
            UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[1]
            {
        new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(this.rspiegel1_cam, "transform", obj2)
            });
            // Adds (0, 180, 180) to the marker's angles, because num1 + 80 = 180. The camera faces
            // backward from the marker and is rolled upside down: a marker at (0, 90, 0) gives (0,
            // 270, 180).
            UnityEngine.Vector3 vector3_2 = gameObject1.transform.rotation.eulerAngles + new UnityEngine.Vector3(0.0f, 180f, (float) num1 + 80f);
            object obj3 = Boo.Lang.Runtime.RuntimeServices.GetProperty(this.rspiegel1_cam, "transform");
            object obj4 = Boo.Lang.Runtime.RuntimeServices.GetProperty(obj3, "rotation");
            Boo.Lang.Runtime.RuntimeServices.SetProperty(obj4, "eulerAngles", (object) vector3_2);
            UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[2]
            {
        new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(obj3, "rotation", obj4),
        new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(this.rspiegel1_cam, "transform", obj3)
            });
            
            // The marker is hidden, and the camera becomes its child so it follows the truck as it
            // moves.
            gameObject1.renderer.enabled = false;
            UnityEngine.Transform transform1 = gameObject1.transform;
            object obj5 = Boo.Lang.Runtime.RuntimeServices.GetProperty(this.rspiegel1_cam, "transform");
            Boo.Lang.Runtime.RuntimeServices.SetProperty(obj5, "parent", (object) transform1);
            UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[1]
            {
        new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(this.rspiegel1_cam, "transform", obj5)
            });
        }
        // A 32-bit depth buffer is requested. The camera draws into this texture instead of the
        // screen, and Draw_Rueckspiegel shows it through the camera's targetTexture.
        this.rspiegel1_tex = new UnityEngine.RenderTexture(128, 256, 32);
        UnityEngine.RenderTexture renderTexture1 = this.rspiegel1_tex;
        object obj6 = Boo.Lang.Runtime.RuntimeServices.GetProperty(this.rspiegel1_cam, "camera");
        Boo.Lang.Runtime.RuntimeServices.SetProperty(obj6, "targetTexture", (object) renderTexture1);
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[1]
        {
      new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(this.rspiegel1_cam, "camera", obj6)
        });
        int num3 = num1;
        object obj7 = Boo.Lang.Runtime.RuntimeServices.GetProperty(this.rspiegel1_cam, "camera");
        Boo.Lang.Runtime.RuntimeServices.SetProperty(obj7, "farClipPlane", (object) (float) num3);
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[1]
        {
      new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(this.rspiegel1_cam, "camera", obj7)
        });
        UnityScript.Lang.UnityRuntimeServices.Invoke(this.rspiegel1_cam, "AddComponent", new object[1]
        {
      (object) typeof (UnityEngine.Skybox)
        }, (System.Type) null);
        this.rspiegel2_cam = new UnityEngine.GameObject("rspiegel_cam2");
        UnityScript.Lang.UnityRuntimeServices.Invoke(this.rspiegel2_cam, "AddComponent", new object[1]
        {
      (object) typeof (UnityEngine.Camera)
        }, (System.Type) null);
        UnityScript.Lang.UnityRuntimeServices.Invoke(this.rspiegel2_cam, "AddComponent", new object[1]
        {
      (object) typeof (MiniCamScript)
        }, (System.Type) null);
        UnityScript.Lang.UnityRuntimeServices.Invoke(this.rspiegel2_cam, "AddComponent", new object[1]
        {
      (object) typeof (InvertCameraScript)
        }, (System.Type) null);
        int num4 = -10;
        object obj8 = Boo.Lang.Runtime.RuntimeServices.GetProperty(this.rspiegel2_cam, "camera");
        Boo.Lang.Runtime.RuntimeServices.SetProperty(obj8, "depth", (object) (float) num4);
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[1]
        {
      new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(this.rspiegel2_cam, "camera", obj8)
        });
        UnityEngine.GameObject gameObject2 = UnityEngine.GameObject.Find((string) Boo.Lang.Runtime.RuntimeServices.Coerce(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", (object) "truck_", truck_nr), (object) "/rspiegel_2"), typeof (string)));
        if (gameObject2 != (UnityEngine.Object) null)
        {
            UnityEngine.Vector3 vector3_1 = gameObject2.transform.position;
            object obj2 = Boo.Lang.Runtime.RuntimeServices.GetProperty(this.rspiegel2_cam, "transform");
            Boo.Lang.Runtime.RuntimeServices.SetProperty(obj2, "position", (object) vector3_1);
            UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[1]
            {
        new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(this.rspiegel2_cam, "transform", obj2)
            });
            UnityEngine.Vector3 vector3_2 = gameObject2.transform.rotation.eulerAngles + new UnityEngine.Vector3(0.0f, 180f, (float) num1 + 80f);
            object obj3 = Boo.Lang.Runtime.RuntimeServices.GetProperty(this.rspiegel2_cam, "transform");
            object obj4 = Boo.Lang.Runtime.RuntimeServices.GetProperty(obj3, "rotation");
            Boo.Lang.Runtime.RuntimeServices.SetProperty(obj4, "eulerAngles", (object) vector3_2);
            UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[2]
            {
        new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(obj3, "rotation", obj4),
        new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(this.rspiegel2_cam, "transform", obj3)
            });
            gameObject2.renderer.enabled = false;
            UnityEngine.Transform transform2 = gameObject2.transform;
            object obj5 = Boo.Lang.Runtime.RuntimeServices.GetProperty(this.rspiegel2_cam, "transform");
            Boo.Lang.Runtime.RuntimeServices.SetProperty(obj5, "parent", (object) transform2);
            UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[1]
            {
        new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(this.rspiegel2_cam, "transform", obj5)
            });
        }
        this.rspiegel2_tex = new UnityEngine.RenderTexture(128, 256, 32);
        UnityEngine.RenderTexture renderTexture2 = this.rspiegel2_tex;
        object obj9 = Boo.Lang.Runtime.RuntimeServices.GetProperty(this.rspiegel2_cam, "camera");
        Boo.Lang.Runtime.RuntimeServices.SetProperty(obj9, "targetTexture", (object) renderTexture2);
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[1]
        {
      new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(this.rspiegel2_cam, "camera", obj9)
        });
        int num6 = num1;
        object obj10 = Boo.Lang.Runtime.RuntimeServices.GetProperty(this.rspiegel2_cam, "camera");
        Boo.Lang.Runtime.RuntimeServices.SetProperty(obj10, "farClipPlane", (object) (float) num6);
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[1]
        {
      new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(this.rspiegel2_cam, "camera", obj10)
        });
        UnityScript.Lang.UnityRuntimeServices.Invoke(this.rspiegel2_cam, "AddComponent", new object[1]
        {
      (object) typeof (UnityEngine.Skybox)
        }, (System.Type) null);
        // Frame images drawn around the mirror views; Draw_Rueckspiegel puts spiegel_r on the left
        // side of the screen and spiegel_l on the right.
        this.rspiegel1_spr =
        (UnityEngine.Texture2D) UnityEngine.Resources.Load("3d/objekte/spiegel_r");
        this.rspiegel2_spr =
        (UnityEngine.Texture2D) UnityEngine.Resources.Load("3d/objekte/spiegel_l");
    }

    /// <summary>
    /// Destroying the two GameObjects also removes their cameras and scripts. The render textures
    /// are separate assets and are destroyed on their own. The fields keep their old references.
    /// </summary>
    public void Destroy_Rueckspiegel()
    {
        UnityEngine.Object.Destroy(
            (UnityEngine.Object)
            Boo.Lang.Runtime.RuntimeServices.Coerce(
                this.rspiegel1_cam,
                typeof(UnityEngine.Object)));
        UnityEngine.Object.Destroy(
            (UnityEngine.Object)
            Boo.Lang.Runtime.RuntimeServices.Coerce(
                this.rspiegel2_cam,
                typeof(UnityEngine.Object)));
        UnityEngine.Object.Destroy(this.rspiegel1_tex);
        UnityEngine.Object.Destroy(this.rspiegel2_tex);
    }

    /// <summary>
    /// Draws nothing when the mirrors are switched off or rspiegel1_cam was never set. The frames
    /// are 170×304 at y 100 on both screen edges, and the views are 130×260 inset 10 pixels from
    /// the edge and 20 from the frame top. On a 1024-pixel-wide screen the right frame starts at x
    /// 854 and the right view at x 884.
    /// </summary>
    public void Draw_Rueckspiegel()
    {
        int height = 260;
        int breite = 130;
        int width = UnityEngine.Screen.width;
        if (!this.rspiegel_an)
            return;
        if (!Boo.Lang.Runtime.RuntimeServices.ToBool(this.rspiegel1_cam))
            return;
        width = UnityEngine.Screen.width;
        int top = 100;
        if (this.rspiegel1_spr !=
            (UnityEngine.Object) null)
            UnityEngine.GUI.DrawTexture(
                new UnityEngine.Rect(0.0f,
                    (float) top,
                    170f,
                    304f),
                (UnityEngine.Texture)
                this.rspiegel1_spr);
        if (this.rspiegel2_spr != (UnityEngine.Object) null)
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect((float) (width - 170), (float) top, 170f, 304f),
                (UnityEngine.Texture) this.rspiegel2_spr);
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(10f, (float) (top + 20), (float) breite, (float) height), (UnityEngine.Texture) Boo.Lang.Runtime.RuntimeServices.Coerce(Boo.Lang.Runtime.RuntimeServices.GetProperty(Boo.Lang.Runtime.RuntimeServices.GetProperty(this.rspiegel1_cam, "camera"), "targetTexture"), typeof(UnityEngine.Texture)));
        UnityEngine.GUI.DrawTexture(
            new UnityEngine.Rect(
                (float) (width - breite - 10),
                (float) (top + 20),
                (float) breite,
                (float) height),
            (UnityEngine.Texture)
            Boo.Lang.Runtime.RuntimeServices.Coerce(
                Boo.Lang.Runtime.RuntimeServices.GetProperty(
                    Boo.Lang.Runtime.RuntimeServices.GetProperty(
                        this.rspiegel2_cam,
                        "camera"),
                    "targetTexture"),
                typeof(UnityEngine.Texture)));
    }

    /// <summary>
    /// Loads "sound/" + datei as the source's clip. When no such clip exists the source is left
    /// with no clip and returns before playing. Otherwise it sets pitch, full volume and looping,
    /// and Play restarts the clip from the start. For engine sounds, Setze_Gas overrides the pitch
    /// on later frames.
    /// </summary>
    public void Klang(
        UnityEngine.AudioSource obj,
        string datei,
        float audio_pitch,
        bool loop_an)
    {
        obj.clip =
        (UnityEngine.AudioClip)
        UnityEngine.Resources.Load(
            Boo.Lang.Runtime.RuntimeServices.op_Addition("sound/",
                datei));
        if ((UnityEngine.Object) obj.clip == (UnityEngine.Object) null)
            return;
        obj.pitch = audio_pitch;
        obj.volume = 1f;
        obj.loop = loop_an;
        obj.Play();
    }
    public void Main()
    {
    }
}
