/// <summary>
/// Keeps a 100-entry highscore table per mission and draws it with Unity's immediate-mode GUI,
/// either from a local save file or from a web server. Three parallel arrays (names, scores, dates)
/// hold the table and are shared by every path: HS_Read, HS_WorldRead, HS_Reset and HS_Make_Eintrag
/// all overwrite them before OnGUI shows them. HS_Zeigen opens the list window and HS_Eintrag opens
/// the entry window. Submitting an entry inserts it into the local file through HS_Check, then
/// HS_Make_Eintrag and HS_Write, and/or posts it to the server through HS_WorldEintrag. Language
/// strings and mission data come from other components found in Start, so Start must run before any
/// window is drawn.
/// </summary>
[System.Serializable]
public class HiscoreScript : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Base address of the server script; HS_WorldRead and HS_WorldEintrag add their own query
    /// strings to it.
    /// </summary>
    private string hs_world_url;

    public UnityEngine.GUISkin customSkin;

    /// <summary>
    /// Selects the list source: 1 is the local file, 2 is the server. DrawHighscoreWindow uses it
    /// to choose which button turns red and which source to reload from.
    /// </summary>
    private int hs_modus;

    /// <summary>
    /// Index 0 is never used; entries run from 1 to 100, so all three arrays have 101 slots.
    /// </summary>
    public string[] hs_name;

    public int[] hs_punkte;

    public string[] hs_datum;

    private object hs_datei;

    /// <summary>
    /// Page of the list window, from 1 to 10, with ten rows per page.
    /// </summary>
    private int hs_seite;

    private string hs_eintrag_datei;

    private string hs_eintrag_name;

    /// <summary>
    /// Holds a boxed int set by HS_Eintrag; it is unboxed again when the entry is submitted.
    /// </summary>
    private object hs_eintrag_punkte;

    private object winHighscore;

    /// <summary>
    /// While true, OnGUI draws the list window every frame; the OK button clears it.
    /// </summary>
    private bool anHighscore;

    private object winEintrag;

    public bool anEintrag;

    /// <summary>
    /// Both target toggles start true and keep their last state from one entry dialog to the next.
    /// </summary>
    private bool lokal_eintrag;

    private bool welt_eintrag;

    /// <summary>
    /// Mission shown in the list window, starting at 1. The arrows wrap it between 1 and the count
    /// reported by scriptDaten.
    /// </summary>
    private int selMission;

    private UnityEngine.Font fntHiscoreListe;

    private object scriptMain;

    private object scriptDaten;

    private object scriptLang;

    public HiscoreScript()
    {
        hs_world_url = "http://www.highscore-server.example/__Wii-HS__/hiscore.php";
        // The constructor presets the local list, page 1 and mission 1; HS_Zeigen sets these again
        // each time the list opens.
        hs_modus = 1;
        hs_name = new string[101];
        hs_punkte = new int[101];
        hs_datum = new string[101];
        hs_seite = 1;
        anHighscore = false;
        anEintrag = false;
        lokal_eintrag = true;
        welt_eintrag = true;
        selMission = 1;
    }

    public void Start()
    {
        // Every row label uses this font; OnGUI assigns it to the skin each frame.
        fntHiscoreListe = (UnityEngine.Font)UnityEngine.Resources.Load("fonts/Arial20");
        UnityEngine.GameObject g;
        g = UnityEngine.GameObject.Find("MAIN_VAR");
        if (g != null)
            scriptMain = UnityEngine.GameObject.Find("MAIN_VAR").GetComponent("MainVarScript");
        UnityEngine.GameObject.Find("_MAIN").GetComponent("DialogScript");
        scriptLang = GetComponent("LanguageScript");
        // Mission data comes from GameScript if it exists and from MainMenueScript otherwise. Both
        // are reached only through dynamic property access: akt_mission, mission_anzahl and
        // mission_titel.
        scriptDaten = UnityEngine.GameObject.Find("_MAIN").GetComponent("GameScript");
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(scriptDaten, null))
            scriptDaten = UnityEngine.GameObject.Find("_MAIN").GetComponent("MainMenueScript");
    }

    public void Update()
    {
        // Pressing Ctrl+Shift+E opens the entry dialog with the name "Test" and a random score
        // from 10000 to 99998. The upper bound of Random.Range for ints is exclusive.
        if (UnityEngine.Input.GetKey("left ctrl") && UnityEngine.Input.GetKey("left shift") && UnityEngine.Input.GetKeyDown("e"))
            HS_Eintrag("Test", UnityEngine.Random.Range(10000, 99999));
    }

    public void OnGUI()
    {
        // The skin and label font are set again on every OnGUI pass, because the draw methods
        // change the label alignment and content colour as they go.
        UnityEngine.GUI.skin = customSkin;
        UnityEngine.GUI.skin.label.font = fntHiscoreListe;
        if (anHighscore)
        {
            string title = string.Empty;
            int wW = 600;
            int wH = 440;
            int wX = (UnityEngine.Screen.width - wW) / 2;
            int wY = (UnityEngine.Screen.height - wH) / 2;
            // Both windows are centred on the screen. For example, on an 800-pixel-wide screen the
            // 600-pixel list window starts at x = 100. The window id passed to the lambda is
            // ignored.
            winHighscore = UnityEngine.GUI.Window(98, new UnityEngine.Rect(wX, wY, wW, wH), id => DrawHighscoreWindow(), title);
        }
        if (anEintrag)
        {
            string title = string.Empty;
            int wW = 300;
            int wH = 300;
            int wX = (UnityEngine.Screen.width - wW) / 2;
            int wY = (UnityEngine.Screen.height - wH) / 2;
            // The entry window uses id 99, so it can be shown at the same time as the list window
            // (id 98).
            winEintrag = UnityEngine.GUI.Window(99, new UnityEngine.Rect(wX, wY, wW, wH), id => DrawEintragWindow(), title);
        }
    }

    public void DrawHighscoreWindow()
    {
        UnityEngine.GUI.skin.label.alignment = UnityEngine.TextAnchor.MiddleCenter;
        UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new object[] {
            new UnityEngine.Rect(10, 10, 580, 20),
            ("" + Boo.Lang.Runtime.RuntimeServices.Invoke(scriptLang, "_LANG", new object[] {
                "lang_hs_page"
            }) + " " + hs_seite)
        }, typeof(UnityEngine.MonoBehaviour));
        // The button for the active source is tinted red, and the other one is white.
        if (hs_modus == 1)
            UnityEngine.GUI.contentColor = UnityEngine.Color.red;
        else
            UnityEngine.GUI.contentColor = UnityEngine.Color.white;
        if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.Invoke(typeof(UnityEngine.GUI), "Button", new object[] {
                new UnityEngine.Rect(10, 40, 120, 20),
                Boo.Lang.Runtime.RuntimeServices.Invoke(scriptLang, "_LANG", new object[] {
                    "lang_hs_local_list"
                })
            })))
        {
            hs_modus = 1;
            // Switching to the local list reloads from the file "mission_N" for the selected
            // mission.
            HS_Read(Boo.Lang.Runtime.RuntimeServices.op_Addition("mission_", selMission));
        }
        if (hs_modus == 2)
            UnityEngine.GUI.contentColor = UnityEngine.Color.red;
        else
            UnityEngine.GUI.contentColor = UnityEngine.Color.white;
        if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.Invoke(typeof(UnityEngine.GUI), "Button", new object[] {
                new UnityEngine.Rect(600 - 130, 40, 120, 20),
                Boo.Lang.Runtime.RuntimeServices.Invoke(scriptLang, "_LANG", new object[] {
                    "lang_hs_world_list"
                })
            })))
        {
            hs_modus = 2;
            // The world list loads asynchronously, so the table keeps its old contents until the
            // coroutine finishes.
            StartCoroutine_Auto(HS_WorldRead(selMission));
        }
        UnityEngine.GUI.contentColor = UnityEngine.Color.white;
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(140, 40, 40, 20), "<"))
        {
            // Going left from mission 1 wraps to the last mission. Afterwards the list is reloaded
            // from whichever source is active.
            if (selMission > 1)
                selMission = selMission - 1;
            else
                selMission = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Boo.Lang.Runtime.RuntimeServices.GetProperty(scriptDaten, "mission_anzahl"));
            if (hs_modus == 1)
                HS_Read(Boo.Lang.Runtime.RuntimeServices.op_Addition("mission_", selMission));
            if (hs_modus == 2)
                StartCoroutine_Auto(HS_WorldRead(selMission));
        }
        // The title is looked up by indexing scriptDaten.mission_titel with selMission, for
        // example "3. " followed by mission_titel[3].
        UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new object[] {
            new UnityEngine.Rect(190, 40, 230, 20),
            Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.op_Addition(selMission, ". "), Boo.Lang.Runtime.RuntimeServices.GetSlice(scriptDaten, "mission_titel", new object[] {
                                selMission
                            }))
        }, typeof(UnityEngine.MonoBehaviour));
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(420, 40, 40, 20), ">"))
        {
            // Going right from the last mission wraps back to mission 1.
            if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThan", selMission, Boo.Lang.Runtime.RuntimeServices.GetProperty(scriptDaten, "mission_anzahl"))))
                selMission = selMission + 1;
            else
                selMission = 1;
            if (hs_modus == 1)
                HS_Read(Boo.Lang.Runtime.RuntimeServices.op_Addition("mission_", selMission));
            if (hs_modus == 2)
                StartCoroutine_Auto(HS_WorldRead(selMission));
        }
        int offY = 80;
        for (int i = 1; i <= 10; i = i + 1)
        {
            // Converts a row on the current page to a table rank. For example, page 3, row 4 gives
            // (3 - 1) * 10 + 4 = 24. The values stay within 1 to 100 because hs_seite is kept
            // between 1 and 10.
            int nr = (hs_seite - 1) * 10 + i;
            UnityEngine.GUI.skin.label.alignment = UnityEngine.TextAnchor.MiddleLeft;
            UnityEngine.GUI.Label(new UnityEngine.Rect(10, offY + (i - 1) * 30, 40, 30), nr.ToString());
            UnityEngine.GUI.Label(new UnityEngine.Rect(50, offY + (i - 1) * 30, 340, 30), hs_name[nr]);
            string p = hs_punkte[nr].ToString();
            UnityEngine.GUI.Label(new UnityEngine.Rect(390, offY + (i - 1) * 30, 100, 30), p);
            UnityEngine.GUI.Label(new UnityEngine.Rect(490, offY + (i - 1) * 30, 100, 30), hs_datum[nr]);
        }
        // OK only hides the window; the loaded table stays in the arrays.
        if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.Invoke(typeof(UnityEngine.GUI), "Button", new object[] {
                new UnityEngine.Rect(250, 400, 100, 20),
                Boo.Lang.Runtime.RuntimeServices.Invoke(scriptLang, "_LANG", new object[] {
                    "lang_ok"
                })
            })))
            anHighscore = false;
        // The page arrows wrap around, so page 1 goes back to page 10 and page 10 goes forward to
        // page 1.
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(10, 400, 40, 20), "<"))
            if (hs_seite > 1)
                hs_seite = hs_seite - 1;
            else
                hs_seite = 10;
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(550, 400, 40, 20), ">"))
            if (hs_seite < 10)
                hs_seite = hs_seite + 1;
            else
                hs_seite = 1;
        // Brought to the front on every frame so that other windows do not cover the list.
        UnityEngine.GUI.BringWindowToFront(98);
    }

    public void DrawEintragWindow()
    {
        int h = 300;
        UnityEngine.GUI.skin.label.alignment = UnityEngine.TextAnchor.MiddleCenter;
        UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new object[] {
            new UnityEngine.Rect(10, 10, 280, 20),
            Boo.Lang.Runtime.RuntimeServices.Invoke(scriptLang, "_LANG", new object[] {
                "lang_hs_entry"
            })
        }, typeof(UnityEngine.MonoBehaviour));
        UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new object[] {
            new UnityEngine.Rect(10, 30, 280, 40),
            Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.Invoke(scriptLang, "_LANG", new object[] {
                                "lang_hs_scored"
                            }), ": "), hs_eintrag_punkte.ToString())
        }, typeof(UnityEngine.MonoBehaviour));
        UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new object[] {
            new UnityEngine.Rect(10, 70, 280, 40),
            Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.Invoke(scriptLang, "_LANG", new object[] {
                                "lang_hs_enter_name"
                            }), ".")
        }, typeof(UnityEngine.MonoBehaviour));
        UnityEngine.GUI.skin.label.alignment = UnityEngine.TextAnchor.MiddleLeft;
        UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new object[] {
            new UnityEngine.Rect(10, 120, 100, 20),
            Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.Invoke(scriptLang, "_LANG", new object[] {
                                "lang_hs_name"
                            }), ":")
        }, typeof(UnityEngine.MonoBehaviour));
        // The name field is bound to hs_eintrag_name, so each keystroke is stored there at once.
        // HS_Eintrag sets its starting text.
        hs_eintrag_name = UnityEngine.GUI.TextField(new UnityEngine.Rect(10, 140, 280, 20), hs_eintrag_name);
        UnityEngine.GUI.contentColor = UnityEngine.Color.black;
        lokal_eintrag = Boo.Lang.Runtime.RuntimeServices.UnboxBoolean(UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Toggle", new object[] {
            new UnityEngine.Rect(10, 180, 140, 20),
            lokal_eintrag,
            Boo.Lang.Runtime.RuntimeServices.Invoke(scriptLang, "_LANG", new object[] {
                "lang_hs_local_list"
            })
        }, typeof(UnityEngine.MonoBehaviour)));
        welt_eintrag = Boo.Lang.Runtime.RuntimeServices.UnboxBoolean(UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Toggle", new object[] {
            new UnityEngine.Rect(10, 200, 140, 20),
            welt_eintrag,
            Boo.Lang.Runtime.RuntimeServices.Invoke(scriptLang, "_LANG", new object[] {
                "lang_hs_world_list"
            })
        }, typeof(UnityEngine.MonoBehaviour)));
        UnityEngine.GUI.skin = customSkin;
        UnityEngine.GUI.contentColor = UnityEngine.Color.white;
        if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.Invoke(typeof(UnityEngine.GUI), "Button", new object[] {
                new UnityEngine.Rect(190, h - 30, 100, 20),
                Boo.Lang.Runtime.RuntimeServices.Invoke(scriptLang, "_LANG", new object[] {
                    "lang_hs_make_entry"
                })
            })))
        {
            // The local entry goes into the file name captured when the dialog opened. The world
            // entry reads akt_mission again at submit time. Either, both or neither can be sent,
            // depending on the toggles.
            if (lokal_eintrag)
                HS_Make_Eintrag(hs_eintrag_datei, hs_eintrag_name, Boo.Lang.Runtime.RuntimeServices.UnboxInt32(hs_eintrag_punkte));
            if (welt_eintrag)
                StartCoroutine_Auto(HS_WorldEintrag(Boo.Lang.Runtime.RuntimeServices.GetProperty(scriptDaten, "akt_mission"), hs_eintrag_name, Boo.Lang.Runtime.RuntimeServices.UnboxInt32(hs_eintrag_punkte)));
            // The dialog closes right away; the world upload keeps running in its coroutine.
            anEintrag = false;
        }
        if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.Invoke(typeof(UnityEngine.GUI), "Button", new object[] {
                new UnityEngine.Rect(10, h - 30, 100, 20),
                Boo.Lang.Runtime.RuntimeServices.Invoke(scriptLang, "_LANG", new object[] {
                    "lang_cancel"
                })
            })))
            anEintrag = false;
        UnityEngine.GUI.BringWindowToFront(99);
    }

    public System.Collections.IEnumerator HS_WorldRead(object mnr)
    {
        // Server list ids are "schwer_" followed by the mission number. Local files use "mission_"
        // instead.
        string akt_id = ("schwer_" + mnr);
        // Time.time is appended so that requests made at different times have different URLs.
        string akt_data_url = (hs_world_url + "?art=hs_zeigen&id=" + akt_id + "&time=" + UnityEngine.Time.time);
        UnityEngine.Debug.Log(("HS_WordlRead: data_url " + akt_data_url));
        UnityEngine.WWW www = new UnityEngine.WWW(akt_data_url);
        yield return www;
        // If the request fails, the error is logged and the arrays and window state are left
        // unchanged.
        if (www.error != null)
        {
            UnityEngine.Debug.Log(("HS_WorldRead: " + www.error));
            yield break;
        }
        UnityEngine.Debug.Log(("HS_WorldRead: " + www.data + " " + www.bytes.Length));
        System.Text.UTF8Encoding enc = new System.Text.UTF8Encoding();
        UnityEngine.Debug.Log(enc.GetString(www.bytes));
        // The response is read as UTF-8 text made of '&'-separated key=value pairs. Keys n1..n100,
        // p1..p100 and d1..d100 carry each rank's name, score and date.
        string wo = enc.GetString(www.bytes);
        UnityEngine.Debug.Log(("wo: " + wo));
        for (int i = 1; i <= 100; i = i + 1)
        {
            hs_name[i] = RWert(("n" + i), wo);
            string p = RWert(("p" + i), wo);
            hs_punkte[i] = UnityScript.Lang.UnityBuiltins.parseInt(p);
            hs_datum[i] = RWert(("d" + i), wo);
            UnityEngine.Debug.Log((hs_name[i] + " - " + hs_punkte[i] + " - " + hs_datum[i]));
        }
        // Opens the list window once the data has arrived, even if it was not already open.
        anHighscore = true;
        yield break;
    }

    public System.Collections.IEnumerator HS_WorldEintrag(object mnr, string pseudo, int punkte)
    {
        string akt_id = ("schwer_" + mnr);
        // The payload is passed through codieren before it is placed in the data parameter. The
        // response is not examined, and the log line runs only after the request completes.
        string akt_data_url = (hs_world_url + "?art=hs_eintrag&data=" +
        codieren(("art=hs_eintrag&id=" + akt_id + "&pseudo=" + pseudo + "&punkte=" + punkte)));
        UnityEngine.WWW www = new UnityEngine.WWW(akt_data_url);
        yield return www;
        UnityEngine.Debug.Log(("HS_WorldEintrag: " + akt_data_url));
        yield break;
    }

    /// <summary>
    /// Encodes each character as three digits. It adds 13 to the character code, left-pads the
    /// result to three digits, and writes them in the order third, first, second. For example, 'a'
    /// (97) becomes 110, giving "011", and '&amp;' (38) becomes 051, giving "105". The output is
    /// three times as long as the input.
    /// </summary>
    public string codieren(object was)
    {
        string neu = string.Empty;
        for (int i = 0; Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThan", i, Boo.Lang.Runtime.RuntimeServices.GetProperty(was, "length"))); i = i + 1)
        {
            string b = string.Empty;
            int a = System.Convert.ToInt32(Boo.Lang.Runtime.RuntimeServices.GetSlice(Boo.Lang.Runtime.RuntimeServices.Invoke(was, "Substring", new object[] {
                        i, 1
                    }), string.Empty, new object[] {
                0
            }));
            a = a + 13;
            b = a.ToString();
            if (UnityScript.Lang.Extensions.get_length(b) < 3)
                b = Boo.Lang.Runtime.RuntimeServices.op_Addition("0", b);
            string koppel = string.Empty;
            koppel = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(b.Substring(2, 1), b.Substring(0, 1)), b.Substring(1, 1));
            neu = Boo.Lang.Runtime.RuntimeServices.op_Addition(neu, koppel);
        }
        return neu;
    }

    /// <summary>
    /// Returns the value of the key was in the '&amp;'-separated pairs of wo, or an empty string if
    /// the key is not there. If a key appears more than once, the last match wins. For example, in
    /// "n1=Ann&amp;p1=500", RWert("p1", ...) gives "500".
    /// </summary>
    public string RWert(object was, object wo)
    {
        object liste = UnityScript.Lang.UnityRuntimeServices.Invoke(wo, "Split", new object[] {
                '&'
            }, typeof(UnityEngine.MonoBehaviour));
        string erg = string.Empty;
        for (int i = 0; Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThan", i, Boo.Lang.Runtime.RuntimeServices.GetProperty(liste, "length"))); i = i + 1)
        {
            object teil = UnityScript.Lang.UnityRuntimeServices.Invoke(Boo.Lang.Runtime.RuntimeServices.GetSlice(liste, string.Empty, new object[] {
                        i
                    }), "Split", new object[] {
                '='
            }, typeof(UnityEngine.MonoBehaviour));
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Boo.Lang.Runtime.RuntimeServices.GetSlice(teil, string.Empty, new object[] {
                        0
                    }), was))
                erg = (string)(Boo.Lang.Runtime.RuntimeServices.Coerce(Boo.Lang.Runtime.RuntimeServices.GetSlice(teil, string.Empty, new object[] {
                            1
                        }), typeof(string)));
        }
        return erg;
    }

    /// <summary>
    /// Resets the page and mission to 1 before loading. anHighscore is set at once, so in mode 2
    /// the window shows the previous table until HS_WorldRead replaces it.
    /// </summary>
    public void HS_Zeigen(string datei, object modus)
    {
        hs_modus = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(modus);
        hs_seite = 1;
        selMission = 1;
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(modus, 1))
        {
            // HS_Check makes sure the file exists, creating a default file if it cannot be read,
            // and then HS_Read loads it.
            HS_Check(datei);
            HS_Read(datei);
        }
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(modus, 2))
            StartCoroutine_Auto(HS_WorldRead(selMission));
        anHighscore = true;
    }

    public void HS_Eintrag(string name, int punkte)
    {
        // The target file is chosen when the dialog opens, from the current akt_mission, for
        // example "mission_4".
        object df = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", "mission_", Boo.Lang.Runtime.RuntimeServices.GetProperty(scriptDaten, "akt_mission"));
        hs_eintrag_datei = (string)(Boo.Lang.Runtime.RuntimeServices.Coerce(df, typeof(string)));
        hs_eintrag_punkte = punkte;
        hs_eintrag_name = name;
        anEintrag = true;
    }

    /// <summary>
    /// Inserts a score into the local table for datei and saves it. HS_Check runs first so that the
    /// arrays hold that file's contents before the insert.
    /// </summary>
    public void HS_Make_Eintrag(string datei, string name, int punkte)
    {
        HS_Check(datei);
        int pos = -1;
        int i = 100;
        // The loop runs from rank 100 down to 1, so pos ends as the best rank whose score is not
        // above punkte. For example, with scores 500, 300, 0 and so on, 300 gets pos 2, ahead of
        // the existing 300. If every score is higher, pos stays -1.
        for (; i >= 1; i = i - 1)
        {
            if (!(punkte < hs_punkte[i]))
                pos = i;
        }
        if (!(pos < 1))
        {
            UnityEngine.Debug.Log(("platz: " + pos));
            i = 100;
            // Moves ranks pos to 99 down by one, dropping rank 100, to free slot pos. Because the
            // loop runs from the bottom up, no entry is overwritten before it has been copied.
            for (; i > pos; i = i - 1)
            {
                hs_punkte[i] = hs_punkte[i - 1];
                hs_datum[i] = hs_datum[i - 1];
                hs_name[i] = hs_name[i - 1];
            }
            hs_punkte[pos] = punkte;
            hs_name[pos] = name;
            // The date is the local date as two-digit day.month.year, for example 07.03.24.
            string neues_datum = System.DateTime.Now.ToString("dd.MM.yy");
            hs_datum[pos] = neues_datum;
            UnityEngine.Debug.Log(("datum: " + neues_datum));
        }
        // The file is written even when the score did not qualify. In that case the table just
        // read back is saved unchanged.
        HS_Write(datei);
    }

    public void HS_Check(string datei)
    {
        // Local tables live at "save/<datei>.dat", relative to the process working directory.
        string hs_pfad = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("save/", datei), ".dat");
        try
        {
            // Opening and closing a reader only tests whether the file can be read. If it can, the
            // table is loaded.
            System.IO.StreamReader datei_reader = new System.IO.StreamReader(hs_pfad);
            datei_reader.Close();
            HS_Read(datei);
        }
        catch (System.Exception)
        {
            // Any failure to open the file gives the default table, which is then saved so that
            // later reads find a file.
            UnityEngine.Debug.Log(("Konnte Datei " + hs_pfad + " nicht lesen!"));
            HS_Reset();
            HS_Write(datei);
        }
    }

    /// <summary>
    /// Default table: every rank is named "---" with 0 points and an empty date.
    /// </summary>
    public void HS_Reset()
    {
        for (int i = 1; i <= 100; i = i + 1)
        {
            hs_name[i] = "---";
            hs_punkte[i] = 0;
            hs_datum[i] = string.Empty;
        }
    }

    public void HS_Write(string datei)
    {
        string hs_pfad = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("save/", datei), ".dat");
        try
        {
            using System.IO.StreamWriter datei_writer = new System.IO.StreamWriter(hs_pfad);
            // The file format is 300 lines, three per rank in the order name, score, date. HS_Read
            // depends on this order.
            for (int i = 1; i <= 100; i = i + 1)
            {
                datei_writer.WriteLine(hs_name[i]);
                datei_writer.WriteLine(hs_punkte[i]);
                datei_writer.WriteLine(hs_datum[i]);
            }
            datei_writer.Close();
            UnityEngine.Debug.Log("HS_Write() fertig!");
        }
        catch (System.Exception)
        {
            // A write failure is only logged, so the arrays and the file can then differ.
            UnityEngine.Debug.Log(("Konnte Datei " + datei + " nicht schreiben!"));
        }
    }

    public void HS_Read(string datei)
    {
        // Resetting first means that ranks the read does not reach keep their default values.
        HS_Reset();
        string hs_pfad = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("save/", datei), ".dat");
        UnityEngine.Debug.Log(("HS_Read() " + hs_pfad));
        try
        {
            using System.IO.StreamReader datei_reader = new System.IO.StreamReader(hs_pfad);
            // Reads three lines per rank in the same order HS_Write uses. An exception stops the
            // loop and leaves the remaining ranks at their defaults.
            for (int i = 1; i <= 100; i = i + 1)
            {
                hs_name[i] = datei_reader.ReadLine();
                hs_punkte[i] = UnityScript.Lang.UnityBuiltins.parseInt(datei_reader.ReadLine());
                hs_datum[i] = datei_reader.ReadLine();
            }
            datei_reader.Close();
            UnityEngine.Debug.Log("HS_Read() fertig!");
        }
        catch (System.Exception)
        {
            UnityEngine.Debug.Log(("Konnte Datei " + datei + " nicht lesen!"));
        }
    }
}
