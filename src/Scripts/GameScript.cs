/*
 * Runs a truck-driving game session in Unity. It builds the city scene from resource modules,
 * reads the mission list from a localized text file, and runs missions in career mode ("karriere")
 * or score mode ("hs_spiel"), chosen by the "modus" player preference. Start reads the profile,
 * builds the scene, parses the missions and then sets up the chosen mode; only after that does it
 * clear the loading flag that gates Update and OnGUI. Sibling components are found by name and
 * held as untyped references, then called late-bound through the UnityScript runtime services.
 * Mission progress lives in shared fields: the current mission number, two reached flags, the
 * marker objects, and the score or payout counters that collisions reduce.
 */
using System;
using Boo.Lang.Runtime;

[System.Serializable]
public class GameScript : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Price of the next truck, indexed by the number of trucks the profile owns now, since
    /// Check_TruckKauf reads truck_kosten[max_truck]. Index 5 is also the balance
    /// Enter_MissionPunkt requires before it shows the final message. With one truck owned, the
    /// next costs 40000.
    /// </summary>
    public int[] truck_kosten = new int[] { 0, 40000, 80000, 130000, 200000, 400000 };

    /// <summary>
    /// Transparent shader that Make_MissionPunkt gives to every mission marker, so the 0.2 alpha of
    /// the yellow marker colour shows through.
    /// </summary>
    private UnityEngine.Shader alpha_shader = UnityEngine.Shader.Find("Transparent/Diffuse");

    /// <summary>
    /// Toggled by the right mouse button in Update while the player is on foot, then pushed to the
    /// look scripts by Sperre_FPC.
    /// </summary>
    private bool cam_locked = false;

    /// <summary>
    /// Read from the "modus" preference in Start. The code compares it only with "karriere" and
    /// "hs_spiel"; any other value skips all mode-specific setup, scoring and score HUD.
    /// </summary>
    public string spiel_modus;

    /// <summary>
    /// Untyped so it can be reached through late-bound calls. It stays null until Init_MiniCam
    /// runs, and Draw_MiniCam and eventMiniCam return early while it is null.
    /// </summary>
    private object mini_cam;

    private bool mini_cam_an = true;

    private UnityEngine.RenderTexture cam_tex;

    private bool mini_cam_get_x = true;

    private UnityEngine.Texture2D bmpMinicamHG;

    /// <summary>
    /// Size of every per-mission array. Slot 0 is never filled, so missions are numbered 1 to 30,
    /// and an akt_mission of 0 means no mission.
    /// </summary>
    private int mission_max = 30 + 1;

    /// <summary>
    /// The mission arrays below are parallel and indexed by mission number; Init_Missionen fills
    /// one slot of each from one file record. The *_ort arrays hold display texts, while
    /// mission_start and mission_ende hold the names of scene marker objects.
    /// </summary>
    private string[] mission_start_ort;

    private string[] mission_ende_ort;

    private UnityEngine.GameObject[] mission_ziel;

    public string[] mission_titel;

    public string[] mission_text;

    private int[] mission_min;

    /// <summary>
    /// Base payout per mission. Waehle_Mission copies it into karriere_mission_gewinn, which
    /// collisions then reduce.
    /// </summary>
    public int[] mission_gewinn;

    private string[] mission_start;

    private string[] mission_ende;

    private string[] mission_skybox;

    private string[] mission_ladung;

    /// <summary>
    /// Trailer class each mission needs, 1 to 5. Setze_HS_Mission maps it to a truck id (1→2, 2→4,
    /// 3→3, 4→6, 5→5), and Check_TruckKauf compares it with the owned truck count.
    /// </summary>
    public int[] mission_trailer;

    /// <summary>
    /// Number of records parsed from the mission file. A profile whose status equals it has
    /// completed every mission.
    /// </summary>
    public int mission_anzahl = 0;

    private int akt_gewinn = 13000;

    /// <summary>
    /// Number of the running mission, 0 while none is active. Update_Entfernung, Draw_Mission_HUD
    /// and Delete_Mission all treat 0 as idle.
    /// </summary>
    public int akt_mission = 0;

    /// <summary>
    /// Two-step progress. The start flag is set when the pickup marker is reached (score mode sets
    /// it at once), and the end flag when the mission is delivered. Waehle_Mission and
    /// Delete_Mission clear both.
    /// </summary>
    private bool mission_start_erreicht = false;

    private bool mission_ende_erreicht = false;

    private UnityEngine.GameObject mission_start_obj;

    private UnityEngine.GameObject mission_ende_obj;

    /// <summary>
    /// Capacity of mp_punkt. With slot 0 unused, up to 50 objects named "mp_…" can be registered.
    /// </summary>
    private int max_mp = 50 + 1;

    private UnityEngine.GameObject[] mp_punkt;

    private int mp_anzahl = 0;

    /// <summary>
    /// Time.time after which Update_Entfernung next recomputes ziel_entf, limiting the refresh to
    /// once per second.
    /// </summary>
    private float update_entf_timer = 0;

    private int ziel_entf = 0;

    /// <summary>
    /// Collision counters shown by eventStatHUD, raised by Setze_Stat and zeroed by Reset_Stat
    /// whenever a mission is set up.
    /// </summary>
    private int Stat_Kupplung = 0;

    private int Stat_Baeume = 0;

    private int Stat_Laternen = 0;

    private int Stat_Gebaeude = 0;

    /// <summary>
    /// Score-mode points. They are set to 100000 per mission, then reduced by 1 every 0.1 s in
    /// Draw_Spielstand_HUD and by collision penalties in Gerammt, never below 0.
    /// </summary>
    private int spiel_punkte = 0;

    /// <summary>
    /// Size of the last penalty and the Time.time until which it stays on screen in red. A timer of
    /// 0 means no penalty has been shown since the score mission started.
    /// </summary>
    private int spiel_abzug = 0;

    private float spiel_abzug_timer = 0;

    /// <summary>
    /// Next Time.time at which the score-mode countdown takes one more point.
    /// </summary>
    private float spiel_punkte_timer = 0;

    private UnityEngine.Rect spielPunkteRect;

    private UnityEngine.Rect spielAbzugRect;

    /// <summary>
    /// Large and small fonts for the score value and the red penalty label in Draw_Spielstand_HUD.
    /// </summary>
    private UnityEngine.Font fntPunkteGr = (UnityEngine.Font)UnityEngine.Resources.Load("fonts/Comic64");

    private UnityEngine.Font fntPunkteKl = (UnityEngine.Font)UnityEngine.Resources.Load("fonts/Comic32");

    /// <summary>
    /// Highest mission number the profile has completed. It is read in Start and raised in
    /// Enter_MissionPunkt, and compared with mission_anzahl both for truck purchases and for the
    /// final message.
    /// </summary>
    public int profil_spielstand;

    /// <summary>
    /// Number of trucks the career profile owns (profil_truck). It decides how many trucks
    /// Init_Spielstart spawns and which price Check_TruckKauf charges.
    /// </summary>
    public int max_truck = 1;

    /// <summary>
    /// Payout of the running career mission. It starts at mission_gewinn, shrinks with each
    /// collision penalty down to 0, and the remainder is credited to the account on delivery.
    /// </summary>
    public int karriere_mission_gewinn = 0;

    /// <summary>
    /// True until Init_Spielstart ends. While it is set, Update does nothing and OnGUI only draws
    /// the loading picture.
    /// </summary>
    private bool loading = true;

    private UnityEngine.Texture2D hg_bild;

    private UnityEngine.Rect rectHG;

    /// <summary>
    /// References to sibling components, looked up by name in Start and used only through
    /// late-bound calls. A member renamed on those scripts therefore fails only at run time.
    /// </summary>
    private object scriptLang;

    private object truckScript;

    private object scriptProfile;

    private object env_script;

    private object gui_script;

    private object hiscore_script;

    /// <summary>
    /// Picks the loading picture "gfx/&lt;n&gt;" from the "lade_bild" preference (default 1) and
    /// computes a rectangle that covers the whole screen while keeping the picture's aspect ratio.
    /// The picture is first fitted to the screen width; if that leaves it shorter than the screen,
    /// it is scaled up to full height and the overflow is split evenly on both sides. Example: a
    /// 1024×512 picture on a 1920×1080 screen gives rwei 1.875 and neuH 960. Since 960 &lt; 1080,
    /// scale becomes 1.125, the size becomes 2160×1080, and the rectangle starts at x = -120, y =
    /// 0.
    /// </summary>
    public void Awake()
    {
        int r = UnityEngine.PlayerPrefs.GetInt("lade_bild", 1);
        hg_bild = (UnityEngine.Texture2D)UnityEngine.Resources.Load(RuntimeServices.op_Addition("gfx/", r));
        float rwei = UnityScript.Lang.UnityBuiltins.parseFloat(UnityEngine.Screen.width) / UnityScript.Lang.UnityBuiltins.parseFloat(hg_bild.width);
        float neuH = UnityScript.Lang.UnityBuiltins.parseFloat(hg_bild.height) * rwei;
        float scale = 1f;
        // Resize : topbottom
        if (neuH < UnityEngine.Screen.height)
        {
            scale = UnityEngine.Screen.height / neuH;
            neuH = UnityEngine.Screen.height;
        }

        // Resize : sides
        float neuW = UnityEngine.Screen.width * scale;
        rectHG = new UnityEngine.Rect((UnityEngine.Screen.width - neuW) / 2, (UnityEngine.Screen.height - neuH) / 2, neuW, neuH);
    }

    /// <summary>
    /// Coroutine that Unity runs once. The profile must be read before profil_status is taken for
    /// the current profile. Init_Szene must come before Init_Missionen, because the latter looks up
    /// the "szene" root and the markers the former instantiates. A wait for a physics step
    /// separates scene building from mission parsing. The final yield waits for Init_Spielstart,
    /// whose end clears loading.
    /// </summary>
    public System.Collections.IEnumerator Start()
    {
        // Score and penalty labels sit 400 px from the right edge. The penalty box starts 70 px
        // lower, so it overlaps the bottom of the score box.
        spielPunkteRect = new UnityEngine.Rect(UnityEngine.Screen.width - 400, 0, 300, 80);
        spielAbzugRect = new UnityEngine.Rect(UnityEngine.Screen.width - 400, 70, 300, 80);
        spiel_modus = UnityEngine.PlayerPrefs.GetString("modus");
        UnityEngine.Debug.Log(RuntimeServices.InvokeBinaryOperator("op_Addition", "spiel_modus: ", spiel_modus));
        scriptLang = GetComponent("LanguageScript");
        truckScript = GetComponent("Truck_Script");
        env_script = GetComponent("Environment_Script");
        gui_script = GetComponent("GameGUIScript");
        hiscore_script = GetComponent("HiscoreScript");
        scriptProfile = GetComponent("ProfilDataScript");
        UnityScript.Lang.UnityRuntimeServices.Invoke(scriptProfile, "Read_Profile", new object[] {}, typeof(UnityEngine.MonoBehaviour));
        // profil_status is indexed by the current profile number, and its value is the highest
        // completed mission.
        profil_spielstand = RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(scriptProfile, "profil_status", new object[] { RuntimeServices.GetProperty(scriptProfile, "akt_profil") }));
        Init_Szene();
        yield return new UnityEngine.WaitForFixedUpdate();
        Init_Missionen();
        yield return StartCoroutine_Auto(Init_Spielstart());
    }

    /// <summary>
    /// Handles input every frame. With left Ctrl held, digits 1–9 teleport the walker to
    /// portal_1…portal_9. The right mouse button toggles the view lock, but only while akt_truck is
    /// 0. Update_Entfernung is called every frame but limits itself to one refresh per second.
    /// </summary>
    public void Update()
    {
        if (loading) return;
        if (UnityEngine.Input.GetKey("left ctrl"))
        {
            if (UnityEngine.Input.GetKeyDown("1")) Init_Portal(1);
            if (UnityEngine.Input.GetKeyDown("2")) Init_Portal(2);
            if (UnityEngine.Input.GetKeyDown("3")) Init_Portal(3);
            if (UnityEngine.Input.GetKeyDown("4")) Init_Portal(4);
            if (UnityEngine.Input.GetKeyDown("5")) Init_Portal(5);
            if (UnityEngine.Input.GetKeyDown("6")) Init_Portal(6);
            if (UnityEngine.Input.GetKeyDown("7")) Init_Portal(7);
            if (UnityEngine.Input.GetKeyDown("8")) Init_Portal(8);
            if (UnityEngine.Input.GetKeyDown("9")) Init_Portal(9);
        }

        // Uses the same Ctrl key as the portal jumps, and is blocked while hiscore_script's
        // anEintrag is true.
        if (UnityEngine.Input.GetKey("left ctrl") && UnityEngine.Input.GetKeyDown("j") && !RuntimeServices.ToBool(RuntimeServices.GetProperty(hiscore_script, "anEintrag"))) Jump_Sprungpunkt();
        // akt_truck 0 is the on-foot state throughout this class; Update_Entfernung and
        // eventMiniCam use the walker FPC instead of the truck then.
        if (RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(truckScript, "akt_truck"), 0) && UnityEngine.Input.GetMouseButtonDown(1))
        {
            if (cam_locked) cam_locked = false; else cam_locked = true;
            UnityEngine.Debug.Log(RuntimeServices.op_Addition("Sperre_FPC ", cam_locked));
            Sperre_FPC(cam_locked);
        }

        Update_Entfernung();
    }

    /// <summary>
    /// Draws only the loading picture until setup ends. Afterwards it draws the minimap, mission
    /// header, statistics and score in that order, each drawn over the previous ones.
    /// </summary>
    public void OnGUI()
    {
        if (loading)
            UnityEngine.GUI.DrawTexture(rectHG, hg_bild);
        else
        {
            Draw_MiniCam();
            Draw_Mission_HUD();
            Draw_Stat_HUD();
            Draw_Spielstand_HUD();
        }
    }

    // *******************************************************
    // Start Parameter
    // *******************************************************

    public System.Collections.IEnumerator Init_Spielstart()
    {
        // Sets up the chosen mode. Score mode starts the mission stored in the "mission_nr"
        // preference and waits for it. Career mode spawns one parked truck for each truck the
        // profile owns, up to five, and moves the walker to "start_pos". Any other mode skips both
        // and only clears loading.
        int mission_nr = UnityEngine.PlayerPrefs.GetInt("mission_nr");
        if (RuntimeServices.EqualityOperator(spiel_modus, "hs_spiel"))
        {
            yield return StartCoroutine_Auto(Setze_HS_Mission(mission_nr));
        }

        if (RuntimeServices.EqualityOperator(spiel_modus, "karriere"))
        {
            max_truck = RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(scriptProfile, "profil_truck", new object[] { RuntimeServices.GetProperty(scriptProfile, "akt_profil") }));
            // Trucks 2, 4, 3, 6 and 5 go to truck_pos1 … truck_pos5 in purchase order, each with
            // trailer 0 and no load. Check_TruckKauf spawns the same truck at the same slot when
            // one is bought, so a profile with max_truck 3 sees trucks 2, 4 and 3.
            UnityScript.Lang.UnityRuntimeServices.Invoke(truckScript, "Init_KomplettZug", new object[] { 2, 0, string.Empty, "truck_pos1", 1.6f }, typeof(UnityEngine.MonoBehaviour));
            if (max_truck > 1) UnityScript.Lang.UnityRuntimeServices.Invoke(truckScript, "Init_KomplettZug", new object[] { 4, 0, string.Empty, "truck_pos2", 1.6f }, typeof(UnityEngine.MonoBehaviour));
            if (max_truck > 2) UnityScript.Lang.UnityRuntimeServices.Invoke(truckScript, "Init_KomplettZug", new object[] { 3, 0, string.Empty, "truck_pos3", 1.6f }, typeof(UnityEngine.MonoBehaviour));
            if (max_truck > 3) UnityScript.Lang.UnityRuntimeServices.Invoke(truckScript, "Init_KomplettZug", new object[] { 6, 0, string.Empty, "truck_pos4", 1.6f }, typeof(UnityEngine.MonoBehaviour));
            if (max_truck > 4) UnityScript.Lang.UnityRuntimeServices.Invoke(truckScript, "Init_KomplettZug", new object[] { 5, 0, string.Empty, "truck_pos5", 1.6f }, typeof(UnityEngine.MonoBehaviour));
            // Spielerposition an das Tor stellen
            UnityEngine.GameObject posObj = UnityEngine.GameObject.Find("start_pos");
            if (posObj != null)
            {
                UnityEngine.Vector3 pos;
                pos = posObj.transform.position;
                object FPC;
                FPC = RuntimeServices.GetProperty(truckScript, "FPC");
                object FPCTransform;
                FPCTransform = RuntimeServices.GetProperty(FPC, "transform");
                RuntimeServices.SetProperty(FPCTransform, "position", pos);
                // The runtime helper writes the changed members back along the chain of late-bound
                // reads (transform, then truckScript's FPC), so the new position reaches the
                // objects themselves.
                UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(FPC, "transform", FPCTransform), new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(truckScript, "FPC", FPC) });
            }
        }

        // Clearing this hands control to Update and OnGUI. It happens only after the mode-specific
        // coroutine has finished.
        loading = false;
    }

    /// <summary>
    /// Tries to buy the next truck after a career delivery. It acts only while missions remain
    /// (status &lt; mission_anzahl) and the next mission's trailer class exceeds the number of
    /// trucks owned; the price is truck_kosten[max_truck]. Example: status 3, mission_trailer[4] =
    /// 2, max_truck 1 and a balance of 50000 ≥ 40000 leave a balance of 10000 and profil_truck 2,
    /// spawn truck 4 at truck_pos2, and return true. It returns false whenever nothing is bought,
    /// including when the balance is short.
    /// </summary>
    public bool Check_TruckKauf()
    {
        UnityEngine.Debug.Log("*** Check_TruckKauf()");
        // The balance is read once here for the comparison. The deduction below reads it again
        // from the profile.
        object profil_konto = RuntimeServices.GetSlice(scriptProfile, "profil_konto", new object[] { RuntimeServices.GetProperty(scriptProfile, "akt_profil") });
        max_truck = RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(scriptProfile, "profil_truck", new object[] { RuntimeServices.GetProperty(scriptProfile, "akt_profil") }));
        if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", profil_spielstand, mission_anzahl)))
        {
            // Looks one mission ahead: the trailer class of the mission after the highest
            // completed one.
            int next_truck = mission_trailer[RuntimeServices.NormalizeArrayIndex(mission_trailer, RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", profil_spielstand, 1)))];
            UnityEngine.Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("+++ bis hier ++++ next_truck: ", next_truck), " max_truck: "), max_truck));
            if (next_truck > max_truck)
            {
                if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", profil_konto, truck_kosten[RuntimeServices.NormalizeArrayIndex(truck_kosten, max_truck)])))
                {
                    RuntimeServices.SetSlice(scriptProfile, "profil_konto", new object[] { RuntimeServices.GetProperty(scriptProfile, "akt_profil"), RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.GetSlice(scriptProfile, "profil_konto", new object[] { RuntimeServices.GetProperty(scriptProfile, "akt_profil") }), truck_kosten[RuntimeServices.NormalizeArrayIndex(truck_kosten, max_truck)]) });
                    RuntimeServices.SetSlice(scriptProfile, "profil_truck", new object[] { RuntimeServices.GetProperty(scriptProfile, "akt_profil"), next_truck });
                    // The active truck object and id are saved before spawning and restored
                    // afterwards, and the player is re-entered into that truck. The purchase
                    // therefore does not change which truck is being driven.
                    object TruckObj = RuntimeServices.GetProperty(truckScript, "objTruck");
                    object akt_truck = RuntimeServices.GetProperty(truckScript, "akt_truck");
                    // Uses the same truck id and slot per owned count as Init_Spielstart, so a
                    // bought truck appears where it will after a reload.
                    switch (next_truck)
                    {
                        case 2:
                            UnityScript.Lang.UnityRuntimeServices.Invoke(truckScript, "Init_KomplettZug", new object[] { 4, 0, string.Empty, "truck_pos2", 1.6f }, typeof(UnityEngine.MonoBehaviour));
                            break;
                        case 3:
                            UnityScript.Lang.UnityRuntimeServices.Invoke(truckScript, "Init_KomplettZug", new object[] { 3, 0, string.Empty, "truck_pos3", 1.6f }, typeof(UnityEngine.MonoBehaviour));
                            break;
                        case 4:
                            UnityScript.Lang.UnityRuntimeServices.Invoke(truckScript, "Init_KomplettZug", new object[] { 6, 0, string.Empty, "truck_pos4", 1.6f }, typeof(UnityEngine.MonoBehaviour));
                            break;
                        case 5:
                            UnityScript.Lang.UnityRuntimeServices.Invoke(truckScript, "Init_KomplettZug", new object[] { 5, 0, string.Empty, "truck_pos5", 1.6f }, typeof(UnityEngine.MonoBehaviour));
                            break;
                    }

                    RuntimeServices.SetProperty(truckScript, "objTruck", TruckObj);
                    RuntimeServices.SetProperty(truckScript, "akt_truck", akt_truck);
                    UnityScript.Lang.UnityRuntimeServices.Invoke(truckScript, "Enter_Truck", new object[] { akt_truck }, typeof(UnityEngine.MonoBehaviour));
                    // The profile is saved at once, so the debit and the new truck count persist
                    // even before the later save in Enter_MissionPunkt.
                    UnityScript.Lang.UnityRuntimeServices.Invoke(scriptProfile, "Write_Profile", new object[] {}, typeof(UnityEngine.MonoBehaviour));
                    max_truck = next_truck;
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Draws the score HUD. Career mode shows the remaining payout once a mission is chosen. Score
    /// mode shows the points until delivery and counts them down here, one point per 0.1 s, so 60 s
    /// cost 600 points. Both modes show the last penalty in red for 2 s after a collision.
    /// </summary>
    public void Draw_Spielstand_HUD()
    {
        if (RuntimeServices.EqualityOperator(spiel_modus, "karriere") && akt_mission > 0)
        {
            UnityEngine.GUI.skin.label.font = fntPunkteGr;
            UnityEngine.GUI.skin.label.alignment = UnityEngine.TextAnchor.UpperCenter;
            UnityEngine.GUI.contentColor = UnityEngine.Color.green;
            UnityEngine.GUI.Label(spielPunkteRect, karriere_mission_gewinn.ToString());
            // The label stays until Time.time passes spiel_abzug_timer, which Gerammt sets two
            // seconds after the hit.
            if (!(spiel_abzug_timer == 0) && UnityEngine.Time.time < spiel_abzug_timer)
            {
                UnityEngine.GUI.skin.label.font = fntPunkteKl;
                UnityEngine.GUI.contentColor = UnityEngine.Color.red;
                UnityEngine.GUI.Label(spielAbzugRect, RuntimeServices.op_Addition("- ", spiel_abzug.ToString()));
            }
        }

        if (RuntimeServices.EqualityOperator(spiel_modus, "hs_spiel") && !mission_ende_erreicht)
        {
            UnityEngine.GUI.skin.label.font = fntPunkteGr;
            UnityEngine.GUI.skin.label.alignment = UnityEngine.TextAnchor.UpperCenter;
            UnityEngine.GUI.contentColor = UnityEngine.Color.green;
            UnityEngine.GUI.Label(spielPunkteRect, spiel_punkte.ToString());
            // OnGUI runs for several events per frame. The timer, not the number of calls, ensures
            // a single decrement per 0.1 s.
            if (UnityEngine.Time.time > spiel_punkte_timer)
            {
                if (spiel_punkte > 0) spiel_punkte--;
                spiel_punkte_timer = UnityEngine.Time.time + 0.1F;
            }

            if (!(spiel_abzug_timer == 0) && UnityEngine.Time.time < spiel_abzug_timer)
            {
                UnityEngine.GUI.skin.label.font = fntPunkteKl;
                UnityEngine.GUI.contentColor = UnityEngine.Color.red;
                UnityEngine.GUI.Label(spielAbzugRect, RuntimeServices.op_Addition("- ", spiel_abzug.ToString()));
            }
        }
    }

    public void Draw_Stat_HUD()
    {
    }

    /// <summary>
    /// Draws five left-aligned lines, 20 px apart starting at y = 20. They show the counts of
    /// building, tree, lamp and coupling hits, then the driven distance from truckScript's
    /// fahr_meter in metres. Each label text is fetched from the language script by key.
    /// </summary>
    public void eventStatHUD()
    {
        UnityEngine.GUI.skin.label.font = (UnityEngine.Font)RuntimeServices.Coerce(RuntimeServices.GetProperty(gui_script, "fntArial16"), typeof(UnityEngine.Font));
        UnityEngine.GUI.skin.label.alignment = UnityEngine.TextAnchor.UpperLeft;
        UnityEngine.GUI.contentColor = UnityEngine.Color.white;
        UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new object[] { new UnityEngine.Rect(5, 20, 200, 20), RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.Invoke(scriptLang, "_LANG", new object[] { "lang_crash_buldings" }), " "), Stat_Gebaeude.ToString()) }, typeof(UnityEngine.MonoBehaviour));
        UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new object[] { new UnityEngine.Rect(5, 40, 200, 20), RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.Invoke(scriptLang, "_LANG", new object[] { "lang_crash_trees" }), " "), Stat_Baeume.ToString()) }, typeof(UnityEngine.MonoBehaviour));
        UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new object[] { new UnityEngine.Rect(5, 60, 200, 20), RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.Invoke(scriptLang, "_LANG", new object[] { "lang_crash_latern" }), " "), Stat_Laternen.ToString()) }, typeof(UnityEngine.MonoBehaviour));
        UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new object[] { new UnityEngine.Rect(5, 80, 200, 20), RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.Invoke(scriptLang, "_LANG", new object[] { "lang_crash_achse" }), " "), Stat_Kupplung) }, typeof(UnityEngine.MonoBehaviour));
        UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new object[] { new UnityEngine.Rect(5, 100, 200, 20), RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.Invoke(scriptLang, "_LANG", new object[] { "lang_stat_driving" }), " "), RuntimeServices.GetProperty(truckScript, "fahr_meter").ToString()), " m") }, typeof(UnityEngine.MonoBehaviour));
    }

    /// <summary>
    /// Only the four keys "kupplung", "pflanzen", "laternen" and "gebaeude" raise a counter. Any
    /// other value, such as "pylone" or "truck" passed by Gerammt, changes nothing.
    /// </summary>
    public void Setze_Stat(object was)
    {
        if (RuntimeServices.EqualityOperator(was, "kupplung")) Stat_Kupplung++;
        if (RuntimeServices.EqualityOperator(was, "pflanzen")) Stat_Baeume++;
        if (RuntimeServices.EqualityOperator(was, "laternen")) Stat_Laternen++;
        if (RuntimeServices.EqualityOperator(was, "gebaeude")) Stat_Gebaeude++;
    }

    public void Reset_Stat()
    {
        Stat_Kupplung = 0;
        Stat_Baeume = 0;
        Stat_Laternen = 0;
        Stat_Gebaeude = 0;
    }

    /// <summary>
    /// Collision handler. It always brakes the truck, then picks a penalty and a sound by object
    /// kind: gebaeude 5000, laternen 1000, pflanzen 700, pylone 50, r_schild 50, truck 1000,
    /// trailer 1000, zaun 500. An unknown kind brakes but costs nothing and plays no sound. The
    /// penalty is taken from spiel_punkte in score mode or from karriere_mission_gewinn in career
    /// mode, clamped at 0, and shown for 2 s. kraft is used only for its magnitude in the log.
    /// </summary>
    public void Gerammt(string was, object kraft)
    {
        UnityEngine.Debug.Log(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.op_Addition(RuntimeServices.op_Addition("**** GERAMMT: ", was), " kraft: "), RuntimeServices.GetProperty(kraft, "magnitude")));
        UnityScript.Lang.UnityRuntimeServices.Invoke(truckScript, "Brake", new object[] {}, typeof(UnityEngine.MonoBehaviour));
        int abzug = 0;
        string crash_sound_name = string.Empty;
        if (was == "gebaeude")
        {
            Setze_Stat(was);
            abzug = 5000;
            crash_sound_name = "crash_metall";
        }

        if (was == "laternen")
        {
            Setze_Stat(was);
            abzug = 1000;
            crash_sound_name = "crash_laterne";
        }

        if (was == "pflanzen")
        {
            Setze_Stat(was);
            abzug = 700;
            crash_sound_name = "crash_laterne";
        }

        if (was == "pylone")
        {
            Setze_Stat(was);
            abzug = 50;
            crash_sound_name = "crash_pylon";
        }

        if (was == "r_schild")
        {
            Setze_Stat(was);
            abzug = 50;
            crash_sound_name = "crash_schild";
        }

        if (was == "truck")
        {
            Setze_Stat(was);
            abzug = 1000;
            crash_sound_name = "crash_metall";
        }

        if (was == "trailer")
        {
            Setze_Stat(was);
            abzug = 1000;
            crash_sound_name = "crash_metall";
        }

        if (was == "zaun")
        {
            Setze_Stat(was);
            abzug = 500;
            crash_sound_name = "crash_mauer";
        }

        // The sound plays on the wheel audio source of the current truck, with wheels_audio
        // indexed by akt_truck.
        if (crash_sound_name != string.Empty) UnityScript.Lang.UnityRuntimeServices.Invoke(truckScript, "Klang", new object[] { RuntimeServices.GetSlice(truckScript, "wheels_audio", new object[] { RuntimeServices.GetProperty(truckScript, "akt_truck") }), crash_sound_name, 1f, 1f, false }, typeof(UnityEngine.MonoBehaviour));
        if (abzug > 0 && RuntimeServices.EqualityOperator(spiel_modus, "hs_spiel"))
        {
            // Example: with 3000 points, a building hit gives -2000, which is clamped to 0, while
            // the label still shows "- 5000".
            spiel_punkte = spiel_punkte - abzug;
            spiel_abzug_timer = UnityEngine.Time.time + 2;
            spiel_abzug = abzug;
            if (spiel_punkte < 0) spiel_punkte = 0;
        }

        if (abzug > 0 && RuntimeServices.EqualityOperator(spiel_modus, "karriere"))
        {
            karriere_mission_gewinn -= abzug;
            spiel_abzug_timer = UnityEngine.Time.time + 2;
            spiel_abzug = abzug;
            if (karriere_mission_gewinn < 0) karriere_mission_gewinn = 0;
        }
    }

    /// <summary>
    /// Counts a broken coupling and posts the message for the current mode. Score mode and career
    /// mode use different text keys.
    /// </summary>
    public void Kupplung_Break()
    {
        Setze_Stat("kupplung");
        if (RuntimeServices.EqualityOperator(spiel_modus, "karriere")) RuntimeServices.SetProperty(gui_script, "info_text", UnityScript.Lang.UnityRuntimeServices.Invoke(scriptLang, "_LANG", new object[] { "lang_broken_coupling" }, typeof(UnityEngine.MonoBehaviour)));
        if (RuntimeServices.EqualityOperator(spiel_modus, "hs_spiel")) RuntimeServices.SetProperty(gui_script, "info_text", UnityScript.Lang.UnityRuntimeServices.Invoke(scriptLang, "_LANG", new object[] { "lang_broken_coupling_final" }, typeof(UnityEngine.MonoBehaviour)));
    }

    /// <summary>
    /// Mission header centred in a 600 px box. While the pickup is pending it names the start
    /// place; afterwards it names the destination, with ziel_entf in metres below. Nothing is drawn
    /// while no mission runs or after delivery.
    /// </summary>
    public void Draw_Mission_HUD()
    {
        if (akt_mission > 0 && !mission_ende_erreicht)
        {
            UnityEngine.GUI.skin.label.font = (UnityEngine.Font)RuntimeServices.Coerce(RuntimeServices.GetProperty(gui_script, "fntArial64"), typeof(UnityEngine.Font));
            UnityEngine.GUI.skin.label.alignment = UnityEngine.TextAnchor.UpperCenter;
            UnityEngine.GUI.contentColor = UnityEngine.Color.black;
            int gui_anz_x = (UnityEngine.Screen.width - 600) / 2;
            string txt = string.Empty;
            if (!mission_start_erreicht)
            {
                txt = mission_start_ort[RuntimeServices.NormalizeArrayIndex(mission_start_ort, akt_mission)];
            }

            if (mission_start_erreicht && !mission_ende_erreicht)
            {
                txt = mission_ende_ort[RuntimeServices.NormalizeArrayIndex(mission_ende_ort, akt_mission)];
            }

            UnityEngine.GUI.Label(new UnityEngine.Rect(gui_anz_x, 0, 600, 120), txt);
            UnityEngine.GUI.skin.label.font = (UnityEngine.Font)RuntimeServices.Coerce(RuntimeServices.GetProperty(gui_script, "fntArial32"), typeof(UnityEngine.Font));
            UnityEngine.GUI.Label(new UnityEngine.Rect(gui_anz_x, 80, 600, 80), ziel_entf.ToString() + " m");
        }
    }

    /// <summary>
    /// Measures the straight-line distance from the truck, or from the walker when akt_truck is 0,
    /// to the current target marker, truncated to whole metres. It runs at most once per second.
    /// With no active or an already delivered mission, it returns before touching the timer, so
    /// ziel_entf keeps its last value. A missing target object leaves ziel_entf unchanged but still
    /// re-arms the timer.
    /// </summary>
    public void Update_Entfernung()
    {
        if (akt_mission == 0) return;
        if (mission_ende_erreicht) return;
        UnityEngine.GameObject tmpObj = null;
        if (UnityEngine.Time.time > update_entf_timer)
        {
            if (!mission_start_erreicht) tmpObj = mission_start_obj;
            if (mission_start_erreicht && !mission_ende_erreicht) tmpObj = mission_ende_obj;
            if (tmpObj != null)
                if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.GetProperty(truckScript, "akt_truck"), 0)))
                    ziel_entf = (int)UnityEngine.Vector3.Distance((UnityEngine.Vector3)RuntimeServices.GetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(truckScript, "objTruck"), "transform"), "position"), tmpObj.transform.position);
                else
                    ziel_entf = (int)UnityEngine.Vector3.Distance((UnityEngine.Vector3)RuntimeServices.GetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(truckScript, "FPC"), "transform"), "position"), tmpObj.transform.position);
            update_entf_timer = UnityEngine.Time.time + 1.0F;
        }
    }

    // Missionspunkt beruehrt (MP_Script, TruckTrailerColliderScript): Punkt und Beruehrer in beliebiger Reihenfolge
    public void Enter_MissionPunkt(UnityEngine.GameObject a, UnityEngine.GameObject b)
    {
        // The start marker is checked first, so if both objects are mission markers the start
        // wins. Contact with any other object is ignored.
        if (a == mission_start_obj || b == mission_start_obj) Enter_MissionPunkt("start");
        else if (a == mission_ende_obj || b == mission_ende_obj) Enter_MissionPunkt("ziel");
    }

    /// <summary>
    /// Advances a mission when a marker is touched, and is ignored while the player is on foot.
    /// Reaching "start" once reveals the destination marker, points the truck script's target field
    /// and arrow at it, and shows its name. Reaching "ziel" counts only after the start. If the
    /// truck has no CharacterJoint on its rigidbody, the attempt is refused with a failure message
    /// and can be retried. Otherwise the mission ends: score mode writes a hiscore entry, and
    /// career mode pays out, updates the status and may buy a truck.
    /// </summary>
    public void Enter_MissionPunkt(string was)
    {
        if (RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(truckScript, "akt_truck"), 0)) return;
        if (was == "start" && !mission_start_erreicht)
        {
            UnityEngine.Debug.Log(RuntimeServices.op_Addition("START Missionpunkt: ", was));
            mission_start_erreicht = true;
            // Destination marker name from the mission file. The same string names the target for
            // Init_Zielfeld and Init_RichtungsPfeil.
            string mpName = mission_ende[RuntimeServices.NormalizeArrayIndex(mission_ende, akt_mission)];
            Show_MissionPunkt(mpName);
            UnityScript.Lang.UnityRuntimeServices.Invoke(truckScript, "Init_Zielfeld", new object[] { mpName }, typeof(UnityEngine.MonoBehaviour));
            UnityScript.Lang.UnityRuntimeServices.Invoke(truckScript, "Init_RichtungsPfeil", new object[] { mpName }, typeof(UnityEngine.MonoBehaviour));
            object info = RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.Invoke(scriptLang, "_LANG", new object[] { "lang_to_destination" }), "\n\n");
            RuntimeServices.SetProperty(gui_script, "info_text", RuntimeServices.InvokeBinaryOperator("op_Addition", info, mission_ende_ort[RuntimeServices.NormalizeArrayIndex(mission_ende_ort, akt_mission)]));
        }

        if (was == "ziel" && mission_start_erreicht && !mission_ende_erreicht)
        {
            UnityEngine.Debug.Log(RuntimeServices.op_Addition("ENDE Missionpunkt: ", was));
            // A null objTruck skips this check. The joint is looked up on the truck's own
            // rigidbody.
            if (!RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(truckScript, "objTruck"), null) && RuntimeServices.EqualityOperator(RuntimeServices.Invoke(RuntimeServices.GetProperty(RuntimeServices.GetProperty(truckScript, "objTruck"), "rigidbody"), "GetComponent", new object[] { typeof(UnityEngine.CharacterJoint) }), null))
            {
                // falsch geparkt
                RuntimeServices.SetProperty(gui_script, "info_text", UnityScript.Lang.UnityRuntimeServices.Invoke(scriptLang, "_LANG", new object[] { "lang_failed_mission" }, typeof(UnityEngine.MonoBehaviour)));
                UnityScript.Lang.UnityRuntimeServices.Invoke(truckScript, "Brake", new object[] {}, typeof(UnityEngine.MonoBehaviour));
                return;
            }

            // Set before the mode branches, so repeated contact with the destination does nothing
            // more.
            mission_ende_erreicht = true;
            if (RuntimeServices.EqualityOperator(spiel_modus, "hs_spiel"))
            {
                // The hiscore entry uses the profile's name and the points left at delivery.
                object name_ = RuntimeServices.GetSlice(scriptProfile, "profil_name", new object[] { RuntimeServices.GetProperty(scriptProfile, "akt_profil") });
                UnityScript.Lang.UnityRuntimeServices.Invoke(hiscore_script, "HS_Eintrag", new object[] { name_, spiel_punkte }, typeof(UnityEngine.MonoBehaviour));
                UnityScript.Lang.UnityRuntimeServices.Invoke(truckScript, "Brake", new object[] {}, typeof(UnityEngine.MonoBehaviour));
            }

            if (RuntimeServices.EqualityOperator(spiel_modus, "karriere"))
            {
                UnityScript.Lang.UnityRuntimeServices.Invoke(truckScript, "Brake", new object[] {}, typeof(UnityEngine.MonoBehaviour));
                // Captured first because Delete_Mission, started on the next line, sets
                // akt_mission back to 0.
                int erfuellte_mission = akt_mission;
                StartCoroutine_Auto(Delete_Mission());
                // *** Missionsstatus im Profile erhöhen
                if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", erfuellte_mission, profil_spielstand)))
                {
                    RuntimeServices.SetSlice(scriptProfile, "profil_status", new object[] { RuntimeServices.GetProperty(scriptProfile, "akt_profil"), erfuellte_mission });
                    UnityScript.Lang.UnityRuntimeServices.Invoke(scriptProfile, "Write_Profile", new object[] {}, typeof(UnityEngine.MonoBehaviour));
                    profil_spielstand = erfuellte_mission;
                }

                // The amount credited is the payout left after collision penalties.
                RuntimeServices.SetSlice(scriptProfile, "profil_konto", new object[] { RuntimeServices.GetProperty(scriptProfile, "akt_profil"), RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.GetSlice(scriptProfile, "profil_konto", new object[] { RuntimeServices.GetProperty(scriptProfile, "akt_profil") }), karriere_mission_gewinn) });
                object profil_finale = RuntimeServices.GetSlice(scriptProfile, "profil_finale", new object[] { RuntimeServices.GetProperty(scriptProfile, "akt_profil") });
                object profil_konto = RuntimeServices.GetSlice(scriptProfile, "profil_konto", new object[] { RuntimeServices.GetProperty(scriptProfile, "akt_profil") });
                string txt;
                // The final condition is every mission completed and a balance of at least
                // truck_kosten[5] (400000). The message and the profil_finale flag are set only
                // once. When the condition holds and profil_finale is already 1, this branch posts
                // no text and no purchase check runs.
                if (RuntimeServices.EqualityOperator(profil_spielstand, mission_anzahl) && RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", profil_konto, truck_kosten[5])))
                {
                    if (RuntimeServices.EqualityOperator(profil_finale, 0))
                    {
                        txt = (string)RuntimeServices.Coerce(RuntimeServices.Invoke(scriptLang, "_LANG", new object[] { "lang_reach_final" }), typeof(string));
                        RuntimeServices.SetProperty(gui_script, "info_text", txt);
                        RuntimeServices.SetSlice(scriptProfile, "profil_finale", new object[] { RuntimeServices.GetProperty(scriptProfile, "akt_profil"), 1 });
                        UnityScript.Lang.UnityRuntimeServices.Invoke(scriptProfile, "Write_Profile", new object[] {}, typeof(UnityEngine.MonoBehaviour));
                    }
                }
                else
                {
                    // *** hier truck kauf check!!!
                    if (Check_TruckKauf())
                    {
                        // After a purchase, the truck lines are appended to the success text. The
                        // amount shown is karriere_mission_gewinn after penalties.
                        txt = (string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.Invoke(scriptLang, "_LANG", new object[] { "lang_success" }), "\n"), typeof(string));
                        txt = (string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", txt, RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.Invoke(scriptLang, "_LANG", new object[] { "lang_transfer_money" }), " "), karriere_mission_gewinn), "€\u00A0\n")), typeof(string));
                        txt = (string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", txt, RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.Invoke(scriptLang, "_LANG", new object[] { "lang_get_truck" }), "\n")), typeof(string));
                        txt = (string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", txt, RuntimeServices.Invoke(scriptLang, "_LANG", new object[] { "lang_truck_parking" })), typeof(string));
                        RuntimeServices.SetProperty(gui_script, "info_text", txt);
                    }
                    else
                    {
                        txt = (string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.Invoke(scriptLang, "_LANG", new object[] { "lang_success" }), "\n"), typeof(string));
                        txt = (string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", txt, RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.Invoke(scriptLang, "_LANG", new object[] { "lang_transfer_money" }), " "), karriere_mission_gewinn), "€\u00A0\n")), typeof(string));
                        RuntimeServices.SetProperty(gui_script, "info_text", txt);
                    }
                }

                // Saves again so the credit and any status change made above persist.
                UnityScript.Lang.UnityRuntimeServices.Invoke(scriptProfile, "Write_Profile", new object[] {}, typeof(UnityEngine.MonoBehaviour));
            }
        }
    }

    /// <summary>
    /// Starts score-mode mission m_nr. It clears all markers, builds the truck and trailer matching
    /// the mission's trailer class at the start place, waits a physics step and enters the truck.
    /// It then marks the start as already reached, so only the destination marker is shown and
    /// tracked. Points are reset to 100000, and penalties and statistics to zero. A trailer class
    /// outside 1 to 5 leaves the truck and trailer ids at 0.
    /// </summary>
    public System.Collections.IEnumerator Setze_HS_Mission(object m_nr)
    {
        UnityEngine.Debug.Log(RuntimeServices.InvokeBinaryOperator("op_Addition", "*** Setze_HS_Mission() ", m_nr));
        // Show_MissionPunkt returns a bool, so this yield only hides the markers and then resumes
        // on the next frame.
        yield return Show_MissionPunkt(string.Empty);
        // m_nr arrives boxed; each lookup unboxes it to an int mission number.
        string start_ort = mission_start[RuntimeServices.NormalizeArrayIndex(mission_start, RuntimeServices.UnboxInt32(m_nr))];
        string akt_ladung = mission_ladung[RuntimeServices.NormalizeArrayIndex(mission_ladung, RuntimeServices.UnboxInt32(m_nr))];
        int akt_trailer = mission_trailer[RuntimeServices.NormalizeArrayIndex(mission_trailer, RuntimeServices.UnboxInt32(m_nr))];
        int next_akt_truck = 0;
        int next_akt_trailer = 0;
        switch (akt_trailer)
        {
            case 1:
                next_akt_truck = 2;
                next_akt_trailer = 1;
                break;
            case 2:
                next_akt_truck = 4;
                next_akt_trailer = 2;
                break;
            case 3:
                next_akt_truck = 3;
                next_akt_trailer = 3;
                break;
            case 4:
                next_akt_truck = 6;
                next_akt_trailer = 4;
                break;
            case 5:
                next_akt_truck = 5;
                next_akt_trailer = 5;
                break;
        }

        // Truck and trailer ids come from the table above; for example, class 2 gives truck 4 with
        // trailer 2.
        yield return UnityScript.Lang.UnityRuntimeServices.Invoke(truckScript, "Init_KomplettZug", new object[] { next_akt_truck, next_akt_trailer, akt_ladung, start_ort, 1.6f }, typeof(UnityEngine.MonoBehaviour));
        yield return new UnityEngine.WaitForFixedUpdate();
        UnityScript.Lang.UnityRuntimeServices.Invoke(truckScript, "Enter_Truck", new object[] { next_akt_truck }, typeof(UnityEngine.MonoBehaviour));
        string akt_skybox = mission_skybox[RuntimeServices.NormalizeArrayIndex(mission_skybox, RuntimeServices.UnboxInt32(m_nr))];
        akt_mission = RuntimeServices.UnboxInt32(m_nr);
        // Score mode has no pickup step; the run begins at the start place already loaded.
        mission_start_erreicht = true;
        mission_ende_erreicht = false;
        // Both markers are looked up by the names in the mission file. A missing object leaves
        // null, which Update_Entfernung and Jump_Sprungpunkt then skip.
        mission_start_obj = UnityEngine.GameObject.Find(mission_start[RuntimeServices.NormalizeArrayIndex(mission_start, RuntimeServices.UnboxInt32(m_nr))]);
        mission_ende_obj = UnityEngine.GameObject.Find(mission_ende[RuntimeServices.NormalizeArrayIndex(mission_ende, RuntimeServices.UnboxInt32(m_nr))]);
        string akt_ziel = mission_ende[RuntimeServices.NormalizeArrayIndex(mission_ende, RuntimeServices.UnboxInt32(m_nr))];
        Show_MissionPunkt(akt_ziel);
        UnityScript.Lang.UnityRuntimeServices.Invoke(truckScript, "Init_Zielfeld", new object[] { akt_ziel }, typeof(UnityEngine.MonoBehaviour));
        UnityScript.Lang.UnityRuntimeServices.Invoke(truckScript, "Init_RichtungsPfeil", new object[] { akt_ziel }, typeof(UnityEngine.MonoBehaviour));
        UnityScript.Lang.UnityRuntimeServices.Invoke(truckScript, "Reset_Fahrdaten", new object[] {}, typeof(UnityEngine.MonoBehaviour));
        Reset_Stat();
        spiel_punkte = 100000;
        spiel_punkte_timer = 0;
        spiel_abzug = 0;
        spiel_abzug_timer = 0;
        RuntimeServices.SetProperty(truckScript, "akt_truck", next_akt_truck);
        RuntimeServices.SetProperty(truckScript, "akt_trailer", next_akt_trailer);
        object info = RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.Invoke(scriptLang, "_LANG", new object[] { "lang_to_destination" }), " \n\n");
        RuntimeServices.SetProperty(gui_script, "info_text", RuntimeServices.InvokeBinaryOperator("op_Addition", info, mission_ende_ort[RuntimeServices.NormalizeArrayIndex(mission_ende_ort, RuntimeServices.UnboxInt32(m_nr))]));
        object log_text = RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "*** Ende Setze_HS_Mission ", m_nr), " Start: "), start_ort), " "), akt_ladung), " von ");
        log_text = RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", log_text, mission_start_ort[RuntimeServices.NormalizeArrayIndex(mission_start_ort, akt_mission)]), " - ");
        UnityEngine.Debug.Log(RuntimeServices.InvokeBinaryOperator("op_Addition", log_text, mission_ende_ort[RuntimeServices.NormalizeArrayIndex(mission_ende_ort, akt_mission)]));
    }

    /// <summary>
    /// Restarts the current score-mode mission. It destroys the active truck and the mission's
    /// trailer, waits one physics step, then runs Setze_HS_Mission for the same number without
    /// waiting for it.
    /// </summary>
    public System.Collections.IEnumerator Reset_HS_Mission()
    {
        UnityScript.Lang.UnityRuntimeServices.Invoke(truckScript, "Destroy_Truck", new object[] { RuntimeServices.GetProperty(truckScript, "akt_truck") }, typeof(UnityEngine.MonoBehaviour));
        // The trailer id passed is the mission's trailer class, the same value Setze_HS_Mission
        // used as the trailer id.
        UnityScript.Lang.UnityRuntimeServices.Invoke(truckScript, "Destroy_Trailer", new object[] { mission_trailer[RuntimeServices.NormalizeArrayIndex(mission_trailer, akt_mission)] }, typeof(UnityEngine.MonoBehaviour));
        yield return new UnityEngine.WaitForFixedUpdate();
        StartCoroutine_Auto(Setze_HS_Mission(akt_mission));
    }

    /// <summary>
    /// Handles the choice of a career mission. If the player sits in a truck whose trailer class
    /// differs from the mission's, it only posts a message naming both classes and returns; on foot
    /// the check is skipped. Otherwise it places the mission's trailer with its load at the start
    /// place and freezes it as kinematic. It then sets the start marker as the next target and
    /// copies the mission payout into karriere_mission_gewinn.
    /// </summary>
    public void Waehle_Mission(object nr)
    {
        //*** Richtigen Truck berücksichtigen
        object akt_truck = RuntimeServices.GetProperty(truckScript, "akt_truck");
        int next_akt_trailer = 0;
        // Inverse of the table in Setze_HS_Mission: truck 2→1, 4→2, 3→3, 6→4, 5→5. Any other id,
        // including 0, leaves 0. Example: sitting in truck 4 (class 2) and picking a class 3
        // mission posts "… 2 … 3!" and changes nothing.
        if (RuntimeServices.EqualityOperator(akt_truck, 2)) next_akt_trailer = 1; else if (RuntimeServices.EqualityOperator(akt_truck, 4)) next_akt_trailer = 2; else if (RuntimeServices.EqualityOperator(akt_truck, 3)) next_akt_trailer = 3; else if (RuntimeServices.EqualityOperator(akt_truck, 6)) next_akt_trailer = 4; else if (RuntimeServices.EqualityOperator(akt_truck, 5)) next_akt_trailer = 5;
        int current_akt_trailer = mission_trailer[RuntimeServices.NormalizeArrayIndex(mission_trailer, RuntimeServices.UnboxInt32(nr))];
        if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.GetProperty(truckScript, "akt_truck"), 0)) && current_akt_trailer != next_akt_trailer)
        {
            object txt = RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.Invoke(scriptLang, "_LANG", new object[] { "lang_sit_truck" }), " "), next_akt_trailer), ".\n\n");
            txt = RuntimeServices.InvokeBinaryOperator("op_Addition", txt, RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.Invoke(scriptLang, "_LANG", new object[] { "lang_need_truck" }), " "), current_akt_trailer), "!"));
            RuntimeServices.SetProperty(gui_script, "info_text", txt);
            return;
        }

        // *******************************************************
        string start_ort = mission_start[RuntimeServices.NormalizeArrayIndex(mission_start, RuntimeServices.UnboxInt32(nr))];
        string akt_ladung = mission_ladung[RuntimeServices.NormalizeArrayIndex(mission_ladung, RuntimeServices.UnboxInt32(nr))];
        int akt_trailer = mission_trailer[RuntimeServices.NormalizeArrayIndex(mission_trailer, RuntimeServices.UnboxInt32(nr))];
        // Truck id 0 requests only the trailer, without a truck.
        UnityScript.Lang.UnityRuntimeServices.Invoke(truckScript, "Init_KomplettZug", new object[] { 0, akt_trailer, akt_ladung, start_ort, 1.6f }, typeof(UnityEngine.MonoBehaviour)); // Truck an Missionsstartort (START..0)
        // akt_trailer is set to 0 after spawning, so no trailer counts as attached yet.
        RuntimeServices.SetProperty(truckScript, "akt_trailer", 0);
        UnityEngine.GameObject t_obj = UnityEngine.GameObject.Find(RuntimeServices.op_Addition("trailer_", akt_trailer));
        // The trailer is found by the name "trailer_<class>". Making it kinematic keeps physics
        // from moving it while it waits.
        if (t_obj != null) t_obj.rigidbody.isKinematic = true;
        Show_MissionPunkt(string.Empty);
        string akt_skybox = mission_skybox[RuntimeServices.NormalizeArrayIndex(mission_skybox, RuntimeServices.UnboxInt32(nr))];
        akt_mission = RuntimeServices.UnboxInt32(nr);
        // Both flags start false, so the first marker contact that counts must be the start.
        mission_start_erreicht = false;
        mission_ende_erreicht = false;
        mission_start_obj = UnityEngine.GameObject.Find(mission_start[RuntimeServices.NormalizeArrayIndex(mission_start, RuntimeServices.UnboxInt32(nr))]);
        mission_ende_obj = UnityEngine.GameObject.Find(mission_ende[RuntimeServices.NormalizeArrayIndex(mission_ende, RuntimeServices.UnboxInt32(nr))]);
        karriere_mission_gewinn = mission_gewinn[RuntimeServices.NormalizeArrayIndex(mission_gewinn, RuntimeServices.UnboxInt32(nr))];
        UnityScript.Lang.UnityRuntimeServices.Invoke(truckScript, "Init_RichtungsPfeil", new object[] { start_ort }, typeof(UnityEngine.MonoBehaviour));
        UnityScript.Lang.UnityRuntimeServices.Invoke(truckScript, "Reset_Fahrdaten", new object[] {}, typeof(UnityEngine.MonoBehaviour));
        object info = RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.Invoke(scriptLang, "_LANG", new object[] { "lang_to_start" }), " \n\n");
        RuntimeServices.SetProperty(gui_script, "info_text", RuntimeServices.InvokeBinaryOperator("op_Addition", info, mission_start_ort[RuntimeServices.NormalizeArrayIndex(mission_start_ort, RuntimeServices.UnboxInt32(nr))]));
        Reset_Stat();
        object log_text = RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "*** Waehle_Mission() Nr: ", nr), " Start: "), start_ort), " "), akt_ladung), "von ");
        log_text = RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", log_text, mission_start_ort[RuntimeServices.NormalizeArrayIndex(mission_start_ort, akt_mission)]), " - ");
        UnityEngine.Debug.Log(RuntimeServices.InvokeBinaryOperator("op_Addition", log_text, mission_ende_ort[RuntimeServices.NormalizeArrayIndex(mission_ende_ort, akt_mission)]));
    }

    /// <summary>
    /// Ends the current mission. It hides every marker, destroys the mission's trailer through the
    /// truck script and yields that call's result, then clears akt_mission and both flags. It does
    /// nothing when no mission is active.
    /// </summary>
    public System.Collections.IEnumerator Delete_Mission()
    {
        if (akt_mission == 0) yield break;
        UnityEngine.Debug.Log(RuntimeServices.op_Addition("Delete_Mission ", akt_mission));
        Show_MissionPunkt(string.Empty);
        int akt_trailer = mission_trailer[RuntimeServices.NormalizeArrayIndex(mission_trailer, akt_mission)];
        yield return UnityScript.Lang.UnityRuntimeServices.Invoke(truckScript, "Destroy_Trailer", new object[] { akt_trailer }, typeof(UnityEngine.MonoBehaviour));
        akt_mission = 0;
        mission_start_erreicht = false;
        mission_ende_erreicht = false;
    }

    /// <summary>
    /// Registers the scene's mission markers and parses the mission file
    /// "&lt;lang_pfad&gt;/Missionen". The file is a flat list of ';'-separated fields, 11 per
    /// mission, with line breaks removed so a record may span lines; field 6 of each record is
    /// skipped. A trailing ';' leaves one empty element, which the "- 1" drops: 2 records give 23
    /// elements, and (23 - 1) / 11 = 2 missions. Markers named in the file but absent from the
    /// scene are only logged.
    /// </summary>
    public void Init_Missionen()
    {
        // Needs the "szene" root that Init_Szene creates.
        UnityEngine.GameObject szene = UnityEngine.GameObject.Find("szene");
        mp_anzahl = 0;
        Make_MissionPunkt(szene.transform);
        UnityEngine.Debug.Log(RuntimeServices.op_Addition("*** mp_ Punkte gefunden: ", mp_anzahl));
        string alg_file = "Missionen";
        UnityEngine.TextAsset file = (UnityEngine.TextAsset)UnityEngine.Resources.Load((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.GetProperty(scriptLang, "lang_pfad"), "/"), alg_file), typeof(string)));
        // Removing both '\n' and '\r' handles either line-ending style. A field itself cannot
        // contain ';'.
        string f = file.text.Replace("\n", string.Empty);
        f = f.Replace("\r", string.Empty);
        string[] dat = f.Split(";"[0]);
        int o_len = 11;
        // Integer division drops any incomplete final record.
        mission_anzahl = (dat.Length - 1) / o_len;
        UnityEngine.Debug.Log(RuntimeServices.op_Addition("MissionAnzahl: ", mission_anzahl));
        // +++ Dateiauswertung
        for (int i = 1; i <= mission_anzahl; i++)
        {
            // Example: mission 3 reads elements 22 to 32 of dat.
            int z = (i - 1) * o_len;
            mission_start_ort[RuntimeServices.NormalizeArrayIndex(mission_start_ort, i)] = dat[RuntimeServices.NormalizeArrayIndex(dat, z)];
            mission_ende_ort[RuntimeServices.NormalizeArrayIndex(mission_ende_ort, i)] = dat[RuntimeServices.NormalizeArrayIndex(dat, z + 1)];
            mission_start[RuntimeServices.NormalizeArrayIndex(mission_start, i)] = dat[RuntimeServices.NormalizeArrayIndex(dat, z + 2)];
            mission_ende[RuntimeServices.NormalizeArrayIndex(mission_ende, i)] = dat[RuntimeServices.NormalizeArrayIndex(dat, z + 3)];
            mission_trailer[RuntimeServices.NormalizeArrayIndex(mission_trailer, i)] = UnityScript.Lang.UnityBuiltins.parseInt(dat[RuntimeServices.NormalizeArrayIndex(dat, z + 4)]);
            mission_ladung[RuntimeServices.NormalizeArrayIndex(mission_ladung, i)] = dat[RuntimeServices.NormalizeArrayIndex(dat, z + 5)];
            mission_skybox[RuntimeServices.NormalizeArrayIndex(mission_skybox, i)] = dat[RuntimeServices.NormalizeArrayIndex(dat, z + 7)];
            mission_titel[RuntimeServices.NormalizeArrayIndex(mission_titel, i)] = dat[RuntimeServices.NormalizeArrayIndex(dat, z + 8)];
            mission_text[RuntimeServices.NormalizeArrayIndex(mission_text, i)] = dat[RuntimeServices.NormalizeArrayIndex(dat, z + 9)];
            mission_gewinn[RuntimeServices.NormalizeArrayIndex(mission_gewinn, i)] = UnityScript.Lang.UnityBuiltins.parseInt(dat[RuntimeServices.NormalizeArrayIndex(dat, z + 10)]);
            UnityEngine.GameObject op_start = UnityEngine.GameObject.Find(mission_start[RuntimeServices.NormalizeArrayIndex(mission_start, i)]);
            if (op_start == null)
            {
                UnityEngine.Debug.Log(RuntimeServices.op_Addition("*** ERROR: mp nicht vorhanden: ", mission_start[RuntimeServices.NormalizeArrayIndex(mission_start, i)]));
            }

            UnityEngine.GameObject op_ende = UnityEngine.GameObject.Find(mission_ende[RuntimeServices.NormalizeArrayIndex(mission_ende, i)]);
            if (op_ende == null)
            {
                UnityEngine.Debug.Log(RuntimeServices.op_Addition("*** ERROR: mp nicht vorhanden: ", mission_ende[RuntimeServices.NormalizeArrayIndex(mission_ende, i)]));
            }
        }
    }

    /// <summary>
    /// Jumps the truck to a jump point. It takes the current target marker (the start before
    /// pickup, the destination after) and builds "jump_" plus the second '_'-separated part of its
    /// name, so "mp_hafen" gives "jump_hafen". It then moves the truck to that object's position
    /// and rotation. Nothing happens when there is no target or no such jump object.
    /// </summary>
    public void Jump_Sprungpunkt()
    {
        UnityEngine.GameObject a_mp_obj;
        if (!mission_start_erreicht) a_mp_obj = mission_start_obj; else a_mp_obj = mission_ende_obj;
        if (a_mp_obj == null) return;
        // name_parts[1] requires at least one '_' in the marker's name.
        string[] name_parts = a_mp_obj.name.Split("_"[0]);
        string neu_name = RuntimeServices.op_Addition("jump_", name_parts[1]);
        UnityEngine.GameObject neu_mp_obj = UnityEngine.GameObject.Find(neu_name);
        if (neu_mp_obj != null)
        {
            UnityEngine.Vector3 truck_pos;
            truck_pos = neu_mp_obj.transform.position;
            object TruckObj;
            TruckObj = RuntimeServices.GetProperty(truckScript, "objTruck");
            object Transform;
            Transform = RuntimeServices.GetProperty(TruckObj, "transform");
            RuntimeServices.SetProperty(Transform, "position", truck_pos);
            UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(TruckObj, "transform", Transform), new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(truckScript, "objTruck", TruckObj) });
            UnityEngine.Quaternion truck_rot;
            truck_rot = neu_mp_obj.transform.rotation;
            object TruckObj2;
            TruckObj2 = RuntimeServices.GetProperty(truckScript, "objTruck");
            object Transform2;
            Transform2 = RuntimeServices.GetProperty(TruckObj2, "transform");
            RuntimeServices.SetProperty(Transform2, "rotation", truck_rot);
            UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(TruckObj2, "transform", Transform2), new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(truckScript, "objTruck", TruckObj2) });
            // The trailer gets the same pose only if it exists and the truck still has its
            // CharacterJoint.
            if (!RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(truckScript, "objTrailer"), null) && !RuntimeServices.EqualityOperator(RuntimeServices.Invoke(RuntimeServices.GetProperty(RuntimeServices.GetProperty(truckScript, "objTruck"), "rigidbody"), "GetComponent", new object[] { typeof(UnityEngine.CharacterJoint) }), null))
            {
                UnityEngine.Vector3 trailer_pos;
                trailer_pos = neu_mp_obj.transform.position;
                object TrailerObj;
                TrailerObj = RuntimeServices.GetProperty(truckScript, "objTrailer");
                object Transform3;
                Transform3 = RuntimeServices.GetProperty(TrailerObj, "transform");
                RuntimeServices.SetProperty(Transform3, "position", trailer_pos);
                UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(TrailerObj, "transform", Transform3), new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(truckScript, "objTrailer", TrailerObj) });
                UnityEngine.Quaternion trail_rot;
                trail_rot = neu_mp_obj.transform.rotation;
                object TrailerObj2;
                TrailerObj2 = RuntimeServices.GetProperty(truckScript, "objTrailer");
                object Transform4;
                Transform4 = RuntimeServices.GetProperty(TrailerObj2, "transform");
                RuntimeServices.SetProperty(Transform4, "rotation", trail_rot);
                UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(TrailerObj2, "transform", Transform4), new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(truckScript, "objTrailer", TrailerObj2) });
            }
        }
    }

    /// <summary>
    /// Walks the transform hierarchy depth first (enumerating a Transform yields its children) and
    /// registers every object whose name starts with "mp_" at slots 1, 2, … of mp_punkt. Each
    /// marker is made invisible, shadowless, transparent yellow and unit-scaled, and its collider
    /// is removed, so it stays inert until Show_MissionPunkt activates it. Matched objects are
    /// still searched for nested markers.
    /// </summary>
    public void Make_MissionPunkt(object obj)
    {
        object loop_obj;
        System.Collections.IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(obj);
        while (enumerator.MoveNext())
        {
            loop_obj = enumerator.Current;
            // The length test keeps Substring(0, 3) from running on names shorter than three
            // characters.
            if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", RuntimeServices.GetProperty(RuntimeServices.GetProperty(loop_obj, "name"), "length"), 3)) && RuntimeServices.EqualityOperator(RuntimeServices.Invoke(RuntimeServices.GetProperty(loop_obj, "name"), "Substring", new object[] { 0, 3 }), "mp_"))
            {
                // The count is incremented before storing, which keeps slot 0 empty and mp_anzahl
                // equal to the last filled slot.
                mp_anzahl = mp_anzahl + 1;
                mp_punkt[RuntimeServices.NormalizeArrayIndex(mp_punkt, mp_anzahl)] = (UnityEngine.GameObject)RuntimeServices.Coerce(RuntimeServices.GetProperty(loop_obj, "gameObject"), typeof(UnityEngine.GameObject));
                UnityScript.Lang.UnityRuntimeServices.Update(enumerator, loop_obj);
                mp_punkt[RuntimeServices.NormalizeArrayIndex(mp_punkt, mp_anzahl)].renderer.enabled = false;
                mp_punkt[RuntimeServices.NormalizeArrayIndex(mp_punkt, mp_anzahl)].renderer.castShadows = false;
                mp_punkt[RuntimeServices.NormalizeArrayIndex(mp_punkt, mp_anzahl)].renderer.receiveShadows = false;
                mp_punkt[RuntimeServices.NormalizeArrayIndex(mp_punkt, mp_anzahl)].renderer.material.shader = alpha_shader;
                mp_punkt[RuntimeServices.NormalizeArrayIndex(mp_punkt, mp_anzahl)].renderer.material.color = new UnityEngine.Color(1F, 1F, 0F, 0.2F);
                mp_punkt[RuntimeServices.NormalizeArrayIndex(mp_punkt, mp_anzahl)].transform.localScale = new UnityEngine.Vector3(1, 1, 1);
                RuntimeServices.SetProperty(mp_punkt[RuntimeServices.NormalizeArrayIndex(mp_punkt, mp_anzahl)].collider, "isTrigger", true);
                // Once the collider is gone, a marker can only be touched after Show_MissionPunkt
                // adds a BoxCollider.
                if (!RuntimeServices.EqualityOperator(mp_punkt[RuntimeServices.NormalizeArrayIndex(mp_punkt, mp_anzahl)].collider, null))
                {
                    UnityEngine.Object.Destroy((UnityEngine.Object)RuntimeServices.Coerce(mp_punkt[RuntimeServices.NormalizeArrayIndex(mp_punkt, mp_anzahl)].collider, typeof(UnityEngine.Object)));
                }
            }

            Make_MissionPunkt(loop_obj);
            UnityScript.Lang.UnityRuntimeServices.Update(enumerator, loop_obj);
        }
    }

    /// <summary>
    /// Makes exactly the named marker active: it becomes visible and gets a BoxCollider if it has
    /// none. Every other registered marker is hidden and loses its collider. A name matching no
    /// marker hides them all, which is how the callers clear the markers. It always returns true,
    /// which lets Setze_HS_Mission yield on it.
    /// </summary>
    public bool Show_MissionPunkt(string was)
    {
        UnityEngine.Debug.Log(RuntimeServices.op_Addition("Show_MissionPunkt ", was));
        for (int i = 1; i <= mp_anzahl; i++)
        {
            // The comparison is on the exact object name, as given in the mission file.
            if (mp_punkt[RuntimeServices.NormalizeArrayIndex(mp_punkt, i)].name == was)
            {
                mp_punkt[RuntimeServices.NormalizeArrayIndex(mp_punkt, i)].renderer.enabled = true;
                if (RuntimeServices.EqualityOperator(mp_punkt[RuntimeServices.NormalizeArrayIndex(mp_punkt, i)].GetComponent(typeof(UnityEngine.BoxCollider)), null))
                {
                    UnityEngine.Debug.Log(RuntimeServices.op_Addition("Mission Punkt Add BoxCollider : ", was));
                    mp_punkt[RuntimeServices.NormalizeArrayIndex(mp_punkt, i)].AddComponent(typeof(UnityEngine.BoxCollider));
                }
            }
            else
            {
                mp_punkt[RuntimeServices.NormalizeArrayIndex(mp_punkt, i)].renderer.enabled = false;
                if (!RuntimeServices.EqualityOperator(mp_punkt[RuntimeServices.NormalizeArrayIndex(mp_punkt, i)].collider, null))
                {
                    UnityEngine.Object.Destroy((UnityEngine.Object)RuntimeServices.Coerce(mp_punkt[RuntimeServices.NormalizeArrayIndex(mp_punkt, i)].collider, typeof(UnityEngine.Object)));
                }
            }
        }

        return true;
    }

    // *******************************************************
    // Mini_Cam
    // *******************************************************

    // Minikamera checken.
    public void Init_MiniCam()
    {
        // Builds an overhead camera with depth -10 and far clip 10000, placed at (-700, 2400,
        // -600) and turned 90° about X so it looks straight down. It renders into a new 1024×1024
        // texture with a 32-bit depth buffer instead of the screen, and Draw_MiniCam and
        // eventMiniCam display that texture. The minimap background texture is loaded last.
        mini_cam = new UnityEngine.GameObject("mini_cam2");
        UnityScript.Lang.UnityRuntimeServices.Invoke(mini_cam, "AddComponent", new object[] { typeof(UnityEngine.Camera) }, typeof(UnityEngine.MonoBehaviour));
        UnityScript.Lang.UnityRuntimeServices.Invoke(mini_cam, "AddComponent", new object[] { typeof(MiniCamScript) }, typeof(UnityEngine.MonoBehaviour)); // Kameraschwenk
        // Darstellungstiefe erhöhen
        int mini_cam_tiefe = -10;
        object Camera;
        Camera = RuntimeServices.GetProperty(mini_cam, "camera");
        RuntimeServices.SetProperty(Camera, "depth", mini_cam_tiefe);
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(mini_cam, "camera", Camera) });
        // Far clipping Plane ***
        int f_clip = 10000;
        object Camera2;
        Camera2 = RuntimeServices.GetProperty(mini_cam, "camera");
        RuntimeServices.SetProperty(Camera2, "farClipPlane", f_clip);
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(mini_cam, "camera", Camera2) });
        UnityEngine.Vector3 vec = new UnityEngine.Vector3(-700, 2400, -600);
        object camTransform;
        camTransform = RuntimeServices.GetProperty(mini_cam, "transform");
        RuntimeServices.SetProperty(camTransform, "position", vec);
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(mini_cam, "transform", camTransform) });
        UnityEngine.Vector3 vec3 = new UnityEngine.Vector3(90, 180, 0);
        object camTransform2;
        camTransform2 = RuntimeServices.GetProperty(mini_cam, "transform");
        object camRotation;
        camRotation = RuntimeServices.GetProperty(camTransform2, "rotation");
        RuntimeServices.SetProperty(camRotation, "eulerAngles", vec3);
        // The runtime helper writes the modified rotation back up the chain of members it was read
        // through.
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(camTransform2, "rotation", camRotation), new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(mini_cam, "transform", camTransform2) });
        cam_tex = new UnityEngine.RenderTexture(1024, 1024, 32);
        UnityEngine.RenderTexture tex = cam_tex;
        object Camera3;
        Camera3 = RuntimeServices.GetProperty(mini_cam, "camera");
        RuntimeServices.SetProperty(Camera3, "targetTexture", tex);
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(mini_cam, "camera", Camera3) });
        // +++ CAM_TexHG
        bmpMinicamHG = (UnityEngine.Texture2D)UnityEngine.Resources.Load("gui/minicam_hg");
    }

    /// <summary>
    /// Destroys the camera object that Init_MiniCam created.
    /// </summary>
    public void Destroy_MiniCam()
    {
        UnityEngine.Object.Destroy((UnityEngine.Object)RuntimeServices.Coerce(mini_cam, typeof(UnityEngine.Object)));
    }

    /// <summary>
    /// Draws the camera texture as a square as tall as the screen, centred horizontally; on
    /// 1920×1080 it covers x 420 to 1500. It is skipped when the camera is missing or mini_cam_an
    /// is false.
    /// </summary>
    public void Draw_MiniCam()
    {
        if (RuntimeServices.EqualityOperator(mini_cam, null)) return;
        if (!mini_cam_an) return;
        int w = UnityEngine.Screen.height;
        int x = (UnityEngine.Screen.width - w) / 2;
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(x, 0, w, w), (UnityEngine.Texture)RuntimeServices.Coerce(RuntimeServices.GetProperty(RuntimeServices.GetProperty(mini_cam, "camera"), "targetTexture"), typeof(UnityEngine.Texture)));
    }

    /// <summary>
    /// Alternative minimap panel that shows the texture at 512×256. The "+" and "-" repeat buttons
    /// move the camera 1 unit along its local forward or back axis on each GUI pass while held.
    /// When mini_cam_get_x is set, the camera also follows the truck, or the walker on foot,
    /// copying x and z while keeping its height.
    /// </summary>
    public void eventMiniCam()
    {
        if (RuntimeServices.EqualityOperator(mini_cam, null)) return;
        UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new object[] { new UnityEngine.Rect(9, 18, 512, 256), RuntimeServices.GetProperty(RuntimeServices.GetProperty(mini_cam, "camera"), "targetTexture") }, typeof(UnityEngine.MonoBehaviour));
        UnityEngine.GUI.contentColor = UnityEngine.Color.black;
        if (UnityEngine.GUI.RepeatButton(new UnityEngine.Rect(8, 274, 30, 20), "+")) UnityScript.Lang.UnityRuntimeServices.Invoke(RuntimeServices.GetProperty(RuntimeServices.GetProperty(mini_cam, "camera"), "transform"), "Translate", new object[] { 0, 0, 1 }, typeof(UnityEngine.MonoBehaviour));
        if (UnityEngine.GUI.RepeatButton(new UnityEngine.Rect(38, 274, 30, 20), "-")) UnityScript.Lang.UnityRuntimeServices.Invoke(RuntimeServices.GetProperty(RuntimeServices.GetProperty(mini_cam, "camera"), "transform"), "Translate", new object[] { 0, 0, -1 }, typeof(UnityEngine.MonoBehaviour));
        if (mini_cam_get_x)
        {
            if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.GetProperty(truckScript, "akt_truck"), 0)))
            {
                object truck_x = RuntimeServices.GetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(truckScript, "objTruck"), "transform"), "position"), "x");
                object Camera;
                Camera = RuntimeServices.GetProperty(mini_cam, "camera");
                object Transform;
                Transform = RuntimeServices.GetProperty(Camera, "transform");
                object Position;
                Position = RuntimeServices.GetProperty(Transform, "position");
                // Setting x on a position read late-bound changes a copy. The helper call writes
                // it back through transform and camera.
                RuntimeServices.SetProperty(Position, "x", truck_x);
                UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(Transform, "position", Position), new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(Camera, "transform", Transform), new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(mini_cam, "camera", Camera) });
                object truck_z = RuntimeServices.GetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(truckScript, "objTruck"), "transform"), "position"), "z");
                object Camera2;
                Camera2 = RuntimeServices.GetProperty(mini_cam, "camera");
                object Transform2;
                Transform2 = RuntimeServices.GetProperty(Camera2, "transform");
                object Position2;
                Position2 = RuntimeServices.GetProperty(Transform2, "position");
                RuntimeServices.SetProperty(Position2, "z", truck_z);
                UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(Transform2, "position", Position2), new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(Camera2, "transform", Transform2), new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(mini_cam, "camera", Camera2) });
            }
            else
            {
                object fpc_x = RuntimeServices.GetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(truckScript, "FPC"), "transform"), "position"), "x");
                object Camera3;
                Camera3 = RuntimeServices.GetProperty(mini_cam, "camera");
                object Transform3;
                Transform3 = RuntimeServices.GetProperty(Camera3, "transform");
                object Position3;
                Position3 = RuntimeServices.GetProperty(Transform3, "position");
                RuntimeServices.SetProperty(Position3, "x", fpc_x);
                UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(Transform3, "position", Position3), new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(Camera3, "transform", Transform3), new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(mini_cam, "camera", Camera3) });
                object fpc_z = RuntimeServices.GetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(truckScript, "FPC"), "transform"), "position"), "z");
                object Camera4;
                Camera4 = RuntimeServices.GetProperty(mini_cam, "camera");
                object Transform4;
                Transform4 = RuntimeServices.GetProperty(Camera4, "transform");
                object Position4;
                Position4 = RuntimeServices.GetProperty(Transform4, "position");
                RuntimeServices.SetProperty(Position4, "z", fpc_z);
                UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(Transform4, "position", Position4), new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(Camera4, "transform", Transform4), new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(mini_cam, "camera", Camera4) });
            }
        }
    }

    // *******************************************************
    // Szene Setup
    // *******************************************************

    public bool Init_Szene()
    {
        // *** Dynamisch Module laden
        UnityEngine.GameObject parObj = new UnityEngine.GameObject("szene");
        // Builds the world under a new root "szene". Nine modules are instantiated, and signs get
        // language textures (Setze_Schilder needs the module named "verbindung_1"). "pylone_"
        // placeholders are replaced, every mesh under "szene" gets a MeshCollider, "dummy_"
        // objects are removed and marker objects are hidden. Finally the environment, the skybox
        // cameras, traffic and fuel points are set up through their scripts.
        Init_SzeneModul("stadt_1", parObj);
        Init_SzeneModul("industrie_1", parObj);
        Init_SzeneModul("verbindung_1", parObj);
        Init_SzeneModul("fabrik_1", parObj);
        Init_SzeneModul("bahnhof_1", parObj);
        Init_SzeneModul("windpark_1", parObj);
        Init_SzeneModul("hafen_1", parObj);
        Init_SzeneModul("see_1", parObj);
        Init_SzeneModul("spedition", parObj);
        // *** Schilder Texturen ändern
        Setze_Schilder();
        // *** Pylone setzen
        UnityEngine.GameObject pylon_par = new UnityEngine.GameObject("pylonen");
        object pylonNeu = UnityEngine.Resources.Load("3d/objekte/pylon");
        // Pylons are parented to "pylonen", outside "szene", so the MeshCollider pass below does
        // not reach them. They carry the BoxCollider and Rigidbody from Setze_Objekt instead.
        Setze_Objekt(parObj.transform, (UnityEngine.GameObject)RuntimeServices.Coerce(pylonNeu, typeof(UnityEngine.GameObject)), "pylone_", pylon_par);
        // Runs before the hide steps, so marker meshes also get colliders first. Hide_Objekt then
        // destroys a collider on markers whose flag is true.
        if (parObj != null) Make_MeshCollider(parObj.transform);
        Remove_Objekt(parObj.transform, "dummy_");
        // **** Hide Portal
        Hide_Objekt(parObj.transform, "portal_", true);
        Hide_Objekt(parObj.transform, "start_pos", true);
        Hide_Objekt(parObj.transform, "truck_pos", true);
        // "grenze" objects are hidden but keep their colliders.
        Hide_Objekt(parObj.transform, "grenze", false);
        Hide_Objekt(parObj.transform, "jump_", true);
        // *** Environment_Script ... Himmel
        UnityScript.Lang.UnityRuntimeServices.Invoke(env_script, "Init_Environment", new object[] {}, typeof(UnityEngine.MonoBehaviour));
        UnityScript.Lang.UnityRuntimeServices.Invoke(env_script, "Add_Skybox_Kamera", new object[] { RuntimeServices.GetProperty(truckScript, "FPC_camera") }, typeof(UnityEngine.MonoBehaviour));
        UnityScript.Lang.UnityRuntimeServices.Invoke(env_script, "Add_Skybox_Kamera", new object[] { RuntimeServices.GetProperty(truckScript, "truck_camera") }, typeof(UnityEngine.MonoBehaviour));
        // *** Auto_Script ... Verkehr
        object carsystemScript = GetComponent("CarSystemScript");
        UnityScript.Lang.UnityRuntimeServices.Invoke(carsystemScript, "Init_CarSystem", new object[] {}, typeof(UnityEngine.MonoBehaviour));
        // *** Truck_Script ... Tankstellen
        UnityScript.Lang.UnityRuntimeServices.Invoke(truckScript, "Init_Tankpunkte", new object[] {}, typeof(UnityEngine.MonoBehaviour));
        // Always returns true.
        return true;
    }

    /// <summary>
    /// Activates or deactivates everything below the named object, while the named object itself
    /// keeps its state. Unknown names are ignored.
    /// </summary>
    public void Show_Modul(string was, bool zustand)
    {
        UnityEngine.GameObject Objekt = UnityEngine.GameObject.Find(was);
        if (Objekt != null) Set_Modul(Objekt.transform, zustand);
    }

    /// <summary>
    /// Recursive: sets active on each child, then on that child's descendants.
    /// </summary>
    public void Set_Modul(object obj, object zustand)
    {
        object loop_obj;
        System.Collections.IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(obj);
        while (enumerator.MoveNext())
        {
            loop_obj = enumerator.Current;
            RuntimeServices.SetProperty(RuntimeServices.GetProperty(loop_obj, "gameObject"), "active", zustand);
            UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(loop_obj, "gameObject", RuntimeServices.GetProperty(loop_obj, "gameObject")) });
            UnityScript.Lang.UnityRuntimeServices.Update(enumerator, loop_obj);
            Set_Modul(loop_obj, zustand);
            UnityScript.Lang.UnityRuntimeServices.Update(enumerator, loop_obj);
        }
    }

    /// <summary>
    /// Loads the prefab "szene/&lt;was&gt;/&lt;was&gt;", instantiates it at this object's position,
    /// parents it under par and scales it by 100. It then renames the copy to was, dropping the
    /// "(Clone)" suffix that Instantiate adds, so GameObject.Find(was), as used by Setze_Schilder,
    /// can locate it.
    /// </summary>
    public void Init_SzeneModul(string was, UnityEngine.GameObject par)
    {
        object neuObj = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("szene/", was), "/"), was)), this.transform.position, UnityEngine.Quaternion.identity);
        UnityEngine.Transform parTransform = par.transform;
        object Transform;
        Transform = RuntimeServices.GetProperty(neuObj, "transform");
        RuntimeServices.SetProperty(Transform, "parent", parTransform);
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(neuObj, "transform", Transform) });
        UnityEngine.Vector3 scale = new UnityEngine.Vector3(100, 100, 100);
        object Transform2;
        Transform2 = RuntimeServices.GetProperty(neuObj, "transform");
        RuntimeServices.SetProperty(Transform2, "localScale", scale);
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(neuObj, "transform", Transform2) });
        RuntimeServices.SetProperty(neuObj, "name", was);
        UnityEngine.Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Init Szene ", was), " ..."));
    }

    /// <summary>
    /// Walks the hierarchy below obj depth first. Every object whose name starts with was has its
    /// renderer disabled and, when destroy_collider is set, its collider destroyed. Matching
    /// objects are still searched for nested matches.
    /// </summary>
    public void Hide_Objekt(object obj, string was, bool destroy_collider)
    {
        object loop_obj;
        System.Collections.IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(obj);
        while (enumerator.MoveNext())
        {
            loop_obj = enumerator.Current;
            if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", RuntimeServices.GetProperty(RuntimeServices.GetProperty(loop_obj, "name"), "length"), UnityScript.Lang.Extensions.get_length(was))) && RuntimeServices.EqualityOperator(RuntimeServices.Invoke(RuntimeServices.GetProperty(loop_obj, "name"), "Substring", new object[] { 0, UnityScript.Lang.Extensions.get_length(was) }), was))
            {
                if (!RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(loop_obj, "renderer"), null))
                {
                    bool visible = false;
                    object Renderer;
                    Renderer = RuntimeServices.GetProperty(loop_obj, "renderer");
                    RuntimeServices.SetProperty(Renderer, "enabled", visible);
                    UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(loop_obj, "renderer", Renderer) });
                    UnityScript.Lang.UnityRuntimeServices.Update(enumerator, loop_obj);
                }

                if (!RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(loop_obj, "collider"), null))
                {
                    if (destroy_collider)
                    {
                        UnityEngine.Object.Destroy((UnityEngine.Object)RuntimeServices.Coerce(RuntimeServices.GetProperty(loop_obj, "collider"), typeof(UnityEngine.Object)));
                        UnityScript.Lang.UnityRuntimeServices.Update(enumerator, loop_obj);
                    }
                }
            }

            Hide_Objekt(loop_obj, was, destroy_collider);
            UnityScript.Lang.UnityRuntimeServices.Update(enumerator, loop_obj);
        }
    }

    /// <summary>
    /// Destroys every object below obj whose name starts with was. Its children are still visited,
    /// because Destroy takes effect only at the end of the frame; they go with their parent.
    /// </summary>
    public void Remove_Objekt(object obj, string was)
    {
        object loop_obj;
        System.Collections.IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(obj);
        while (enumerator.MoveNext())
        {
            loop_obj = enumerator.Current;
            if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", RuntimeServices.GetProperty(RuntimeServices.GetProperty(loop_obj, "name"), "length"), UnityScript.Lang.Extensions.get_length(was))) && RuntimeServices.EqualityOperator(RuntimeServices.Invoke(RuntimeServices.GetProperty(loop_obj, "name"), "Substring", new object[] { 0, UnityScript.Lang.Extensions.get_length(was) }), was))
            {
                UnityEngine.Object.Destroy((UnityEngine.Object)RuntimeServices.Coerce(RuntimeServices.GetProperty(loop_obj, "gameObject"), typeof(UnityEngine.Object)));
                UnityScript.Lang.UnityRuntimeServices.Update(enumerator, loop_obj);
            }

            Remove_Objekt(loop_obj, was);
            UnityScript.Lang.UnityRuntimeServices.Update(enumerator, loop_obj);
        }
    }

    /// <summary>
    /// Adds a MeshCollider to every object below obj that has a MeshRenderer, at any depth.
    /// </summary>
    public void Make_MeshCollider(object obj)
    {
        object loop_obj;
        System.Collections.IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(obj);
        while (enumerator.MoveNext())
        {
            loop_obj = enumerator.Current;
            if (!RuntimeServices.EqualityOperator(RuntimeServices.Invoke(loop_obj, "GetComponent", new object[] { typeof(UnityEngine.MeshRenderer) }), null))
            {
                UnityScript.Lang.UnityRuntimeServices.Invoke(RuntimeServices.GetProperty(loop_obj, "gameObject"), "AddComponent", new object[] { typeof(UnityEngine.MeshCollider) }, typeof(UnityEngine.MonoBehaviour));
                UnityScript.Lang.UnityRuntimeServices.Update(enumerator, loop_obj);
            }

            Make_MeshCollider(loop_obj);
            UnityScript.Lang.UnityRuntimeServices.Update(enumerator, loop_obj);
        }
    }

    /// <summary>
    /// Replaces each placeholder below obj whose name starts with wo. It records the placeholder's
    /// position and rotation, destroys it, and instantiates was with a BoxCollider and a Rigidbody,
    /// raised 0.1 and turned a further 180° about Y, parented under par. Example: a placeholder at
    /// (10, 0, 5) with angles (0, 90, 0) gives a copy at (10, 0.1, 5) with angles (0, 270, 0).
    /// Because the copies go under par, the ongoing walk of obj does not meet them.
    /// </summary>
    public void Setze_Objekt(UnityEngine.Transform obj, UnityEngine.GameObject was, string wo, UnityEngine.GameObject par)
    {
        object loop_obj;
        object put_pos;
        object put_pos_u;
        object neuObj;
        System.Collections.IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(obj);
        while (enumerator.MoveNext())
        {
            loop_obj = enumerator.Current;
            if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", RuntimeServices.GetProperty(RuntimeServices.GetProperty(loop_obj, "name"), "length"), UnityScript.Lang.Extensions.get_length(wo))) && RuntimeServices.EqualityOperator(RuntimeServices.Invoke(RuntimeServices.GetProperty(loop_obj, "name"), "Substring", new object[] { 0, UnityScript.Lang.Extensions.get_length(wo) }), wo))
            {
                put_pos = RuntimeServices.GetProperty(RuntimeServices.GetProperty(loop_obj, "transform"), "position");
                UnityScript.Lang.UnityRuntimeServices.Update(enumerator, loop_obj);
                put_pos_u = RuntimeServices.GetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(loop_obj, "transform"), "rotation"), "eulerAngles");
                UnityScript.Lang.UnityRuntimeServices.Update(enumerator, loop_obj);
                UnityEngine.Object.Destroy((UnityEngine.Object)RuntimeServices.Coerce(RuntimeServices.GetProperty(loop_obj, "gameObject"), typeof(UnityEngine.Object)));
                UnityScript.Lang.UnityRuntimeServices.Update(enumerator, loop_obj);
                neuObj = UnityEngine.Object.Instantiate(was, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity);
                UnityScript.Lang.UnityRuntimeServices.Invoke(neuObj, "AddComponent", new object[] { typeof(UnityEngine.BoxCollider) }, typeof(UnityEngine.MonoBehaviour));
                object new_pos = RuntimeServices.InvokeBinaryOperator("op_Addition", put_pos, new UnityEngine.Vector3(0, 0.1F, 0));
                object Transform;
                Transform = RuntimeServices.GetProperty(neuObj, "transform");
                RuntimeServices.SetProperty(Transform, "position", new_pos);
                UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(neuObj, "transform", Transform) });
                object new_rot = RuntimeServices.InvokeBinaryOperator("op_Addition", put_pos_u, new UnityEngine.Vector3(0, 180, 0));
                object Transform2;
                Transform2 = RuntimeServices.GetProperty(neuObj, "transform");
                object Rotation;
                Rotation = RuntimeServices.GetProperty(Transform2, "rotation");
                RuntimeServices.SetProperty(Rotation, "eulerAngles", new_rot);
                UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(Transform2, "rotation", Rotation), new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(neuObj, "transform", Transform2) });
                UnityScript.Lang.UnityRuntimeServices.Invoke(neuObj, "AddComponent", new object[] { typeof(UnityEngine.Rigidbody) }, typeof(UnityEngine.MonoBehaviour));
                UnityEngine.Transform parTransform = par.transform;
                object Transform3;
                Transform3 = RuntimeServices.GetProperty(neuObj, "transform");
                RuntimeServices.SetProperty(Transform3, "parent", parTransform);
                UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(neuObj, "transform", Transform3) });
            }

            // Recursion continues into the placeholder's children, which are still enumerable
            // because Destroy is deferred to the end of the frame.
            Setze_Objekt((UnityEngine.Transform)RuntimeServices.Coerce(loop_obj, typeof(UnityEngine.Transform)), was, wo, par);
            UnityScript.Lang.UnityRuntimeServices.Update(enumerator, loop_obj);
        }
    }

    /// <summary>
    /// Swaps sign textures only inside the module "verbindung_1", which must already be loaded.
    /// </summary>
    public void Setze_Schilder()
    {
        UnityEngine.Debug.Log("*** Setze_Schilder() ...");
        UnityEngine.GameObject verObj = UnityEngine.GameObject.Find("verbindung_1");
        Change_Schilder(verObj.transform);
    }

    // *** spezielle Objekte ändern
    public void Change_Schilder(object obj)
    {
        // Walks the hierarchy below obj. For every object whose material texture has one of the
        // eight "schild_…" names, it loads the texture of the same name from
        // "<lang_pfad>/schilder/" and puts it in place, giving the signs the current language's
        // texture. Objects without a renderer or texture are only searched for children.
        object loop_obj;
        object alt_schild;
        string neu_schild;
        object prefabNeu;
        System.Collections.IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(obj);
        while (enumerator.MoveNext())
        {
            loop_obj = enumerator.Current;
            if (!RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(loop_obj, "renderer"), null) && !RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(loop_obj, "renderer"), "material"), "mainTexture"), null))
            {
                alt_schild = RuntimeServices.GetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(loop_obj, "renderer"), "material"), "mainTexture"), "name");
                UnityScript.Lang.UnityRuntimeServices.Update(enumerator, loop_obj);
                neu_schild = string.Empty;
                if (RuntimeServices.EqualityOperator(alt_schild, "schild_bahnhof")) neu_schild = "schild_bahnhof";
                if (RuntimeServices.EqualityOperator(alt_schild, "schild_fabrik")) neu_schild = "schild_fabrik";
                if (RuntimeServices.EqualityOperator(alt_schild, "schild_hafen")) neu_schild = "schild_hafen";
                if (RuntimeServices.EqualityOperator(alt_schild, "schild_industrie")) neu_schild = "schild_industrie";
                if (RuntimeServices.EqualityOperator(alt_schild, "schild_see")) neu_schild = "schild_see";
                if (RuntimeServices.EqualityOperator(alt_schild, "schild_spedition")) neu_schild = "schild_spedition";
                if (RuntimeServices.EqualityOperator(alt_schild, "schild_stadt")) neu_schild = "schild_stadt";
                if (RuntimeServices.EqualityOperator(alt_schild, "schild_windpark")) neu_schild = "schild_windpark";
                if (neu_schild != string.Empty)
                {
                    UnityEngine.Debug.Log(RuntimeServices.op_Addition("*** Change_neuschild: ", neu_schild));
                    prefabNeu = UnityEngine.Resources.Load((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.GetProperty(scriptLang, "lang_pfad"), "/schilder/"), neu_schild), typeof(string)));
                    object Renderer;
                    Renderer = RuntimeServices.GetProperty(loop_obj, "renderer");
                    object Material;
                    Material = RuntimeServices.GetProperty(Renderer, "material");
                    RuntimeServices.SetProperty(Material, "mainTexture", prefabNeu);
                    UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(Renderer, "material", Material), new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(loop_obj, "renderer", Renderer) });
                    UnityScript.Lang.UnityRuntimeServices.Update(enumerator, loop_obj);
                }
            }

            Change_Schilder(loop_obj);
            UnityScript.Lang.UnityRuntimeServices.Update(enumerator, loop_obj);
        }
    }

    // *******************************************************
    // UTILITY
    // *******************************************************

    public void Sperre_FPC(object zustand)
    {
        // Passes the lock state to the MouseLook and SpielerScript components on the walker and to
        // MouseLook on its camera, each through a member named cam_locked.
        RuntimeServices.SetProperty(RuntimeServices.Invoke(RuntimeServices.GetProperty(truckScript, "FPC"), "GetComponent", new object[] { "MouseLook" }), "cam_locked", zustand);
        RuntimeServices.SetProperty(RuntimeServices.Invoke(RuntimeServices.GetProperty(truckScript, "FPC"), "GetComponent", new object[] { "SpielerScript" }), "cam_locked", zustand);
        RuntimeServices.SetProperty(RuntimeServices.Invoke(RuntimeServices.GetProperty(truckScript, "FPC_camera"), "GetComponent", new object[] { "MouseLook" }), "cam_locked", zustand);
    }

    /// <summary>
    /// Teleports the object named "First Person Controller" to 10 units above "portal_&lt;nr&gt;".
    /// Nothing happens if either object is missing.
    /// </summary>
    public void Init_Portal(object nr)
    {
        UnityEngine.GameObject portObj = UnityEngine.GameObject.Find((string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", "portal_", nr), typeof(string)));
        if (portObj != null)
        {
            UnityEngine.GameObject FPCObj = UnityEngine.GameObject.Find("First Person Controller");
            if (FPCObj != null) FPCObj.transform.position = portObj.transform.position + new UnityEngine.Vector3(0, 10, 0);
        }
    }

    /// <summary>
    /// Allocates the mission arrays with mission_max (31) slots and mp_punkt with max_mp (51).
    /// Field initializers run before this body, so both sizes are already set.
    /// </summary>
    public GameScript()
    {
        this.mission_start_ort = new string[this.mission_max];
        this.mission_ende_ort = new string[this.mission_max];
        this.mission_ziel = new UnityEngine.GameObject[this.mission_max];
        this.mission_titel = new string[this.mission_max];
        this.mission_text = new string[this.mission_max];
        this.mission_min = new int[this.mission_max];
        this.mission_gewinn = new int[this.mission_max];
        this.mission_start = new string[this.mission_max];
        this.mission_ende = new string[this.mission_max];
        this.mission_skybox = new string[this.mission_max];
        this.mission_ladung = new string[this.mission_max];
        this.mission_trailer = new int[this.mission_max];
        this.mp_punkt = new UnityEngine.GameObject[this.max_mp];
    }

    public void Main()
    {
    }
}
