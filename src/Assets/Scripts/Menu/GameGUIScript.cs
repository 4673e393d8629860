/*
 * Draws the in-game HUD icons and modal windows of a Unity scene, and turns mouse clicks on those
 * icons into calls on the sibling game, truck, profile, help and options components. Awake caches
 * those components from the same GameObject and prepares the info window, and Start loads the
 * language-specific icons and fonts. Each frame, Update hit-tests clicks against the icon
 * rectangles and toggles the map with the M key. OnGUI draws at most one overlay per frame, chosen
 * in priority order (info text, then mission list, then map, then dialog), and then the icon bar.
 * The overlays share state only through flags such as info_text, missionAuswahlAn, winKarte and
 * winDialog, which the Init_ methods set and the window callbacks clear.
 */
using UnityEngine;

[System.Serializable()]
public class GameGUIScript : MonoBehaviour {
	/// <summary>
	/// Skin set as GUI.skin before the icon bar, the mission list and the info window are drawn.
	/// </summary>
	public GUISkin customSkin;
	public GUISkin hilfeSkin;
	
	private Shader alpha_shader = Shader.Find("Transparent/Diffuse");
	private Shader font_shader = Shader.Find("TexturedFont");

	// Schriften
	public Font fntArial16;
	public Font fntArial32;
	private Font fntArial40;
	public Font fntArial64;

	private Texture2D bmpHilfe;
	private Texture2D bmpReset;
	private Texture2D bmpEnde;
	private Texture2D bmpOptions;
	private Texture2D bmpAusstieg;
	private Texture2D bmpAuftraege;
	private Texture2D bmpAuftragAbbruch;
	private Texture2D bmpHSSpielReset;
	private Texture2D bmpSpedition;
	private Texture2D bmpTruckReset;

	// Info-Fenster
	public string info_text;// Text, der angezeigt wird
	/// <summary>
	/// Fixed at 400x200 and centred once in Init_InfoFenster, using the screen size at Awake time.
	/// </summary>
	private Rect winInfoRect;
	private Texture2D infofenster_hg;
	
	// Karte
	private Texture2D bmpKarte;// Bild der Karte
	/// <summary>
	/// Toggled by the M key in Update, and drawn in OnGUI only while no info text or mission list
	/// is showing.
	/// </summary>
	private bool winKarte = false;
	private Rect rectKarte;
	private float karten_faktor;// Skalierung der Karte
	private float real_faktor;// Echte Skalierung am Bildschirm
	private Vector3 karten_zentrum;// Karten-Ursprung (Mitte des Bildschirms)
	
	// Tutorial
	private Texture2D bmpTutorial;// Bild des Tutorials
	private bool winTutorial = false;
	private Rect winTutorialRect;

	// Dialog-Fenster
	private bool winDialog = false;
	private string dialog_text = "";// Text, der angezeigt wird
	private string dialog_ja = "";
	private string dialog_nein = "";
	private Rect rectDialog;
	
	// Mission-Auswahl
	private bool missionAuswahlAn = false;// Auswahl der Missionen
	/// <summary>
	/// Current page of the mission list, counted from 1 with ten missions per page.
	/// </summary>
	private int seite_missionAuswahl = 1;
	/// <summary>
	/// Page count, computed in Init_MissionAuswahl by rounding mission_anzahl / 10 up.
	/// </summary>
	private int seiteMissionMax;

	// externe Scripte
	private LanguageScript scriptLang;
	private GameScript scriptGame;
	private Truck_Script scriptTruck;
	private OptionScript scriptOptions;
	private HilfeScript scriptHilfe;
	private ProfilDataScript scriptProfile;
	private HiscoreScript scriptHiscore;

	public void Awake () {
		// Components are looked up by type name on this GameObject, so they must all sit on the
		// same object as this script.
		scriptLang = (LanguageScript)GetComponent("LanguageScript");
		scriptGame = (GameScript)GetComponent("GameScript");
		scriptTruck = (Truck_Script)GetComponent("Truck_Script");
		scriptOptions = (OptionScript)GetComponent("OptionScript");
		scriptHilfe = (HilfeScript)GetComponent("HilfeScript");
		scriptProfile = (ProfilDataScript)GetComponent("ProfilDataScript");
		scriptHiscore = (HiscoreScript)GetComponent("HiscoreScript");

		// Runs in Awake so that info_text is already empty before any OnGUI pass or any Setze_Info
		// call made from Start.
		Init_InfoFenster();
	}

	public void Start () {
		// Runs in Start rather than Awake so that LanguageScript has had its own Awake to set
		// lang_pfad, which every icon path is built from.
		Init_GUI();
	}

	public void Update () {
		Event_GUI();
		
		// The hiscore entry flag blocks the toggle so that typing an "m" into a name does not open
		// the map.
		if(Input.GetKeyDown("m") && scriptHiscore.anEintrag == false) {
			if(!winKarte){Init_Karte();}
			else{winKarte = false;}
		}
	}

	public void OnGUI() {
		// Infofenster ganz oben in der Hierarchie
		if(info_text != ""){GUI_InfoFenster();}
		// Missions-Auswahl
		else if(missionAuswahlAn){Draw_MissionAuswahl();}
		// Karte zeigen
		else if(winKarte) {Draw_Karte();}
		else if(winDialog){Draw_Dialog();}

		// Menu-Icons zeichnen
		Draw_GUI();
	}

	// GUI-Icons initialisieren
	public void Init_GUI() {
		// Icons load from the language folder, except the company logo, which is shared by all
		// languages.
		Debug.Log("Init_GUI() "+scriptLang.lang_pfad);
		bmpHilfe        = (Texture2D)Resources.Load(scriptLang.lang_pfad+"/icons/btn_hilfe");
		bmpEnde         = (Texture2D)Resources.Load(scriptLang.lang_pfad+"/icons/btn_ende");
		bmpOptions      = (Texture2D)Resources.Load(scriptLang.lang_pfad+"/icons/btn_optionen");
		bmpAusstieg     = (Texture2D)Resources.Load(scriptLang.lang_pfad+"/icons/btn_ausstieg");
		bmpAuftraege    = (Texture2D)Resources.Load(scriptLang.lang_pfad+"/icons/btn_auftraege");
		bmpAuftragAbbruch    = (Texture2D)Resources.Load(scriptLang.lang_pfad+"/icons/btn_auftrag_abbruch");
		bmpHSSpielReset = (Texture2D)Resources.Load(scriptLang.lang_pfad+"/icons/btn_hs_reset");
		bmpTruckReset    = (Texture2D)Resources.Load(scriptLang.lang_pfad+"/icons/btn_truck_reset");
		bmpSpedition    = (Texture2D)Resources.Load("gfx/spedition");
		
		fntArial16 = (Font)Resources.Load("fonts/Arial16");
		fntArial32 = (Font)Resources.Load("fonts/Arial32");
		fntArial40 = (Font)Resources.Load("fonts/Arial40");
		fntArial64 = (Font)Resources.Load("fonts/Arial64");
	}

	// GUI zeichnen
	public void Draw_GUI() {
		GUI.skin = customSkin;
		var w = Screen.width;
		var h = Screen.height;
		
		// Icon edge length in pixels. Event_GUI uses the same grid, so positions here and there
		// must stay in step.
		var b = 100;

		if(scriptGame.spiel_modus == "karriere") {
			// Exit and truck-reset icons appear only while a truck is occupied (akt_truck > 0).
			// Slot 0 shows either the mission list or the abort icon.
			if(scriptTruck.akt_truck > 0){
				GUI.Label(new Rect(b, 0, b, b), bmpAusstieg);
				GUI.Label(new Rect(b*2, 0, b, b), bmpTruckReset);
			}
			if(scriptGame.akt_mission==0) {GUI.Label(new Rect(0, 0, b, b), bmpAuftraege);}
			else {GUI.Label(new Rect(0, 0, b, b), bmpAuftragAbbruch);}
		}

		// HS-Spiel
		if(scriptGame.spiel_modus == "hs_spiel") {
			if(scriptTruck.akt_truck > 0){GUI.Label(new Rect(b, 0, b, b), bmpAusstieg);}
			GUI.Label(new Rect(0, 0, b, b), bmpHSSpielReset);
		}

		// Info unten-rechts
		b = 100;
		// Bottom-right row: help, options and end, each 100 px wide. On a 1024x768 screen they sit
		// at x = 724, 824 and 924, with y = 668.
		GUI.Label(new Rect(w-b*3, h-b, b, b), bmpHilfe);
		GUI.Label(new Rect(w-b*2, h-b, b, b), bmpOptions);
		GUI.Label(new Rect(w-b*1, h-b, b, b), bmpEnde);
	}


	// GUI-Mausklick-Events bearbeiten
	public void Event_GUI() {
		// Hit-testing runs in Update on the frame the Fire1 button goes down, not inside OnGUI, so
		// it works from raw screen rectangles.
		if(!Input.GetButtonDown("Fire1")) {return;}
		
		var w = Screen.width;
		var h = Screen.height;
		var name = "";
		
		var b = 100;
		
		// The rectangles match Draw_GUI slot by slot, so slot 0 is named "auftraege" even in
		// hs_spiel mode, where it means the HS reset.
		if(MausRect(new Rect(0,0,b,b))){name = "auftraege";}
		if(MausRect(new Rect(b,0,b,b))){name = "ausstieg";}
		if(MausRect(new Rect(b*2,0,b,b))){name = "truck_reset";}

		b = 100;
		if(MausRect(new Rect(w-b*3, h-b, b, b))){name = "hilfe";}
		if(MausRect(new Rect(w-b*2, h-b, b, b))){name = "optionen";}
		if(MausRect(new Rect(w-b*1, h-b, b, b))){name = "ende";}
		
		if(name != "") {
			if(name=="ausstieg") {
				Debug.Log("Ausstieg");
				// Exit is handled before the mode checks, so it runs in both career and hs_spiel
				// mode.
				scriptTruck.Exit_Truck();
			}
			if(scriptGame.spiel_modus == "karriere") {
				if(name=="auftraege"){
					Debug.Log("Auftraege");
					// With no active mission the list opens. Otherwise the same icon shows "abort"
					// and the running mission is deleted by a coroutine.
					if(scriptGame.akt_mission==0){Init_MissionAuswahl();}
					else {scriptGame.StartCoroutine(scriptGame.Delete_Mission());}
				}
				if(name=="truck_reset" && scriptTruck.akt_truck > 0){
					Init_Dialog(scriptLang._LANG("lang_reset_spedition"), "truck_reset", "");
				}
			}
			if(scriptGame.spiel_modus == "hs_spiel") {
				if(name=="auftraege"){scriptGame.StartCoroutine(scriptGame.Reset_HS_Mission());}
			}
			if(name=="hilfe") {Debug.Log("Init_Hilfe()");scriptHilfe.Init_Hilfe();}
			if(name=="optionen") {Debug.Log("Init_Optionen();");scriptOptions.Init_Options();}
			if(name=="ende") {
				if(scriptGame.spiel_modus == "karriere") {
					// In career mode the profile and the fuel level are written before the scene
					// change, because loading main_menu tears this scene down.
					scriptProfile.Write_Profile();
					scriptTruck.Setze_Tankstand ();
				}
				Debug.Log("ENDE");
				Application.LoadLevel("main_menu");
			}
		}
	}

	public void Init_Dialog(string txt, string falls_ja, string falls_nein) {
		dialog_text = txt;
		dialog_ja   = falls_ja;
		dialog_nein = falls_nein;
		var w = 400;// Breite des Fensters
		var h = 200;// Höhe  des Fensters
		// Centred by subtracting the window size from the screen size and halving it. On 1024x768
		// this gives x = 312, y = 284.
		rectDialog = new Rect((Screen.width-w)/2, (Screen.height-h)/2, w, h);// Bildschirm-Zentrum minus halbe Fenster-Breite
		winDialog = true;
	}

	public void Draw_Dialog() {
		// Window ID 77 is shared with the FocusWindow call so that the dialog keeps keyboard and
		// mouse focus over other windows.
		GUI.Window(77, rectDialog, id => Event_Dialog(), "");
		GUI.FocusWindow(77);
	}

	public void Event_Dialog() {
		var w = 400;// Breite des Fensters
		var h = 200;// Höhe  des Fensters

		GUI.skin.label.alignment = TextAnchor.UpperCenter;
		GUI.contentColor = Color.black;
		GUI.skin.label.font = fntArial32;
		GUI.skin.label.normal.textColor = Color.black;

		GUI.Label(new Rect(10, 30, w-20, h-40), dialog_text);
		if(GUI.Button(new Rect(10, h-30, 100,20), "OK")){

			// OK carries out an action only when it matches a known key. For any other dialog_ja
			// value OK just closes the dialog, like Abbruch.
			if(dialog_ja == "truck_reset"){scriptTruck.Reset_Truck();}
			winDialog = false;
		}

		if(GUI.Button(new Rect(w-110, h-30, 100,20), "Abbruch")){winDialog = false;}
	}

	// Bild für Tutorial laden
	public void Init_Tutorial() {
		// Mission numbers outside 1 to 10 hit no case, so bmpTutorial keeps the image from an
		// earlier call.
		switch (scriptGame.akt_mission) {
			case 1: bmpTutorial = (Texture2D)Resources.Load(scriptLang.lang_pfad+"/tutorial/1"); break;
			case 2: bmpTutorial = (Texture2D)Resources.Load(scriptLang.lang_pfad+"/tutorial/2"); break;
			case 3: bmpTutorial = (Texture2D)Resources.Load(scriptLang.lang_pfad+"/tutorial/3"); break;
			case 4: bmpTutorial = null; break;
			case 5: bmpTutorial = (Texture2D)Resources.Load(scriptLang.lang_pfad+"/tutorial/5"); break;
			case 6: bmpTutorial = (Texture2D)Resources.Load(scriptLang.lang_pfad+"/tutorial/6"); break;
			case 7: bmpTutorial = null; break;
			case 8: bmpTutorial = null; break;
			case 9: bmpTutorial = null; break;
			case 10: bmpTutorial = null; break;
		}
		
		// Although images load for several missions, the window opens only for mission 1, and only
		// if its image was found.
		if(bmpTutorial != null && scriptGame.akt_mission==1) {
			winTutorial = true;
			Debug.Log("Init_Tutorial()");
		}
		else{winTutorial = false;}
	}

	// Tutorial zeichnen
	public void Draw_Tutorial() {
		if(winTutorial) {
			GUI.skin = null;
			GUI.skin.window = null;
			
			var w = 800;
			var h = 600;
			
			// Centred 800x600 window, reusing ID 120. eventTutorial places its OK button against
			// the same 800x600 size.
			winTutorialRect = new Rect((Screen.width-w)/2, (Screen.height-h)/2, w, h);
			GUI.Window(  120, winTutorialRect, id => eventTutorial(), bmpTutorial);
			GUI.BringWindowToFront(120);
			GUI.FocusWindow(120);
		}
	}
	
	public void eventTutorial() {
		var w = 800;// Breite des Fensters
		var h = 600;// Höhe  des Fensters
		if(GUI.Button(new Rect((w-100)/2, h-30, 100,20), "OK")){winTutorial = false;}
	}


	public void Init_Karte() {
		bmpKarte = (Texture2D)Resources.Load("gfx/karte_komplett");

		// The map is a square whose side is the screen height. On 1024x768 this gives rect (128,
		// 0, 768, 768).
		float w = Screen.height;	// Quadrat, immer in die Höhe
		float x = (Screen.width-w)/2;	// Zentrum
		float y = (Screen.height-w)/2;// Zentrum
				
		rectKarte = new Rect(x,y, w,w);	// Quadrat
		
		winKarte = true;
		
	}

	// Karte zeichnen
	public void Draw_Karte() {GUI.DrawTexture(rectKarte, bmpKarte);}

	public void Init_MissionAuswahl() {
		// A mission in progress must be aborted first, so an info message shows instead of the
		// list.
		if(scriptGame.akt_mission>0){
			info_text = scriptLang._LANG("lang_first_quit_mission");
		} else {
			// The profile is re-read on every opening so that progress, owned trucks and account
			// balance reflect the latest save.
			scriptProfile.Read_Profile();
			scriptGame.profil_spielstand = scriptProfile.profil_status[scriptProfile.akt_profil];
			scriptGame.max_truck         = scriptProfile.profil_truck[scriptProfile.akt_profil];
			seite_missionAuswahl = 1;
			// Rounds up: 23 missions give 23 / 10 = 2 pages plus one for the remainder, so 3
			// pages.
			seiteMissionMax = scriptGame.mission_anzahl/10;
			if(scriptGame.mission_anzahl % 10 > 0){seiteMissionMax++;}
			// The player controller is locked while the list is open. Both ways of closing it,
			// picking a mission or quitting, unlock it again.
			scriptGame.Sperre_FPC(true);
			missionAuswahlAn=true;
		}
		
	}

	public void Draw_MissionAuswahl() {
		GUI.skin = customSkin;
		
		var w = 650;
		var h = 500;
		Rect rect = new Rect( (Screen.width-w)/2, (Screen.height-h)/2, w, h);
		GUI.Window(120, rect, id => eventMissionAuswahl(), "");
		GUI.BringWindowToFront(120);
		GUI.FocusWindow(120);
	}

	public void eventMissionAuswahl() {
		var w = 650;// Breite des Fensters
		var h = 500;// Höhe  des Fensters

		// Zeilen-Texte
		var zeilen_x = new int[] {15, 40, 140, 380, 460};

		GUI.Label(new Rect(w-143, 10, 137, 90), bmpSpedition);

		// Überschrift zeichnen
		GUI.skin.label.alignment = TextAnchor.UpperLeft;
		GUI.skin.label.font = fntArial40;
		var itemText = scriptLang._LANG("lang_account")+scriptProfile.profil_konto[scriptProfile.akt_profil];
		
		GUI.Label (new Rect (15, 10, w-30, 50), itemText);

		
		// Costs are indexed by max_truck, so the next truck's price shows until five trucks are
		// owned. After that, the index-5 entry is labelled as extending the company.
		if(scriptGame.max_truck >= 5){itemText = scriptLang._LANG("lang_extend_spedition")+" "+scriptGame.truck_kosten[5];}
		else itemText = scriptLang._LANG("lang_next_truck")+" "+scriptGame.truck_kosten[scriptGame.max_truck];
		GUI.skin.label.font = fntArial32;
		GUI.Label (new Rect (15, 60, w-30, 40), itemText);

		
		
		// Missions-Überschriften zeichnen
		GUI.skin.label.font = fntArial16;
		GUI.skin.label.alignment = TextAnchor.UpperLeft;
		var y = 90;/* Zeilen-Höhe */ 
		GUI.Label (new Rect (zeilen_x[0], y, 20, 20), scriptLang._LANG("lang_nr"));
		GUI.Label (new Rect (zeilen_x[1], y, 100, 20), scriptLang._LANG("lang_title"));
		GUI.Label (new Rect (zeilen_x[2], y, 200, 20), scriptLang._LANG("lang_description"));
		GUI.Label (new Rect (zeilen_x[3], y, 30, 20), scriptLang._LANG("lang_truck"));
		GUI.Label (new Rect (zeilen_x[4], y, 60, 20), scriptLang._LANG("lang_winning")+"*");
		
		// Alle Missionen auflisten
		for(var c=1;c<=10;c++) {
			// Rows start at y = 110 and are 30 px apart, so rows 1 to 10 span y = 110 to 380.
			y = 110 + ((c-1)*30);
			// Maps row c on the current page to a mission number. Page 2, row 3 gives mission 13.
			var aktuelleMission = ((seite_missionAuswahl-1)*10)+c;

			if(aktuelleMission <= scriptGame.mission_anzahl) {
				GUI.Label (new Rect (zeilen_x[0], y, 20, 30), ((aktuelleMission).ToString()+"."));
				GUI.Label (new Rect (zeilen_x[1], y, 100, 30), scriptGame.mission_titel[aktuelleMission]);
				GUI.Label (new Rect (zeilen_x[2], y, 200, 30), scriptGame.mission_text[aktuelleMission]);
				GUI.Label (new Rect (zeilen_x[3], y, 30, 30), scriptGame.mission_trailer[aktuelleMission].ToString());
				GUI.Label (new Rect (zeilen_x[4], y, 60, 30), scriptGame.mission_gewinn[aktuelleMission].ToString());
				// Later checks overwrite earlier ones. With profil_spielstand 3 and max_truck 2,
				// mission 2 needing 1 truck shows "play again", mission 4 needing 2 shows "play",
				// and mission 4 needing 3 or mission 5 stays blocked.
				var btn_txt = scriptLang._LANG("lang_blocked");
				// Schon gelöst
				if(aktuelleMission <= scriptGame.profil_spielstand && scriptGame.max_truck  >= scriptGame.mission_trailer[aktuelleMission]){btn_txt = scriptLang._LANG("lang_play_again");}
				// Neu Entblockt
				if(aktuelleMission == (scriptGame.profil_spielstand + 1) && scriptGame.max_truck  >= scriptGame.mission_trailer[aktuelleMission]){btn_txt = scriptLang._LANG("lang_play_mission");}
				// Gesperrt
				if(aktuelleMission > (scriptGame.profil_spielstand + 1)) {btn_txt = scriptLang._LANG("lang_blocked");}
				
				// The click is accepted under the same two conditions that give a non-blocked
				// label: the mission is at most one past progress, and enough trucks are owned.
				if(GUI.Button(new Rect(w-130, y, 120, 20), btn_txt) 
				&& aktuelleMission <= (scriptGame.profil_spielstand + 1)
				&& scriptGame.max_truck  >= scriptGame.mission_trailer[aktuelleMission]) 
				{
					missionAuswahlAn=false;
					// neu entblockt Möglicherweise FPC wieder frei schalten
				    scriptGame.Sperre_FPC(false);
					scriptGame.Waehle_Mission(aktuelleMission);
				}
			}
		}

		// Hinweis auf Voraussetzungen für Mission-Erfolg	
		GUI.Label (new Rect (15, 410, 400, 20), "* "+scriptLang._LANG("lang_win_description"));

		// Buttons zum Blättern		
		if(GUI.Button(new Rect(10, h-50,50,30), "<")){
			// Paging wraps around: "<" on page 1 jumps to the last page, and ">" on the last page
			// returns to page 1.
			if(seite_missionAuswahl > 1) {seite_missionAuswahl-- ;}
			else {seite_missionAuswahl = seiteMissionMax;}
		}
		if(GUI.Button(new Rect(w-60, h-50,50,30), ">")){
			if(seite_missionAuswahl < seiteMissionMax) {seite_missionAuswahl++ ;}
			else {seite_missionAuswahl = 1;}
		}
		if(GUI.Button(new Rect((w-100)/2, h-30,100,20), scriptLang._LANG("lang_quit"))){
			missionAuswahlAn=false;
		    scriptGame.Sperre_FPC(false);
		}
	}

	///////////////////////////////////
	// Info-Fenster
	///////////////////////////////////
	public void Init_InfoFenster() {
		var w = 400;// Breite des Fensters
		var h = 200;// Höhe  des Fensters
		// Computed once from the screen size at Awake, so the window keeps that position if the
		// resolution changes later.
		winInfoRect = new Rect((Screen.width-w)/2, (Screen.height-h)/2, w, h);// Bildschirm-Zentrum minus halbe Fenster-Breite
		infofenster_hg = (Texture2D)Resources.Load("gui/infofenster_hg");

		info_text = "";
	}

	/// <summary>
	/// A non-empty text makes OnGUI show the info window ahead of every other overlay.
	/// </summary>
	public void Setze_Info(string was){info_text = was;}
	public void GUI_InfoFenster() {

		// Clearing info_text is the only way the window closes. The OK button in eventInfoFenster
		// does this, and the next OnGUI pass then falls through to the lower-priority overlays.
		if(info_text == "") {return;}

		GUI.skin = customSkin;
		GUI.Window( 102, winInfoRect, id => eventInfoFenster(), infofenster_hg);	
		GUI.FocusWindow(102);
		
	}

	public void eventInfoFenster() {
		GUI.skin.label.alignment = TextAnchor.UpperCenter;
		GUI.contentColor = Color.black;
		GUI.skin.label.font = fntArial32;
		GUI.skin.label.normal.textColor = Color.black;
		
		var w = 400;// Breite des Fensters
		var h = 200;// Höhe  des Fensters

		GUI.Label(new Rect(10, 30, w-20, h-40), info_text);
		
		if(GUI.Button(new Rect((w-200)/2, 170, 200,20), scriptLang._LANG("lang_ok"))){info_text = "";}
	}



	///////////////////////////////////
	// Tools
	///////////////////////////////////
	public object Get_Uhrzeit(object zeit)
	{
		 // Converts seconds to minutes and seconds and drops whole hours: 3725 seconds gives m =
		 // 62 % 60 = 2 and s = 5, so the result is "02.05".
		 int sekunden = System.Convert.ToInt32(zeit);
		 int m   = (sekunden / 60) % 60;
		 int s   = sekunden % 60;
		return m.ToString("d2")+"."+s.ToString("d2");
	}

	public bool MausRect(Rect r) {
		var x = Input.mousePosition.x;
		// Input.mousePosition counts y from the bottom while GUI rectangles count from the top, so
		// y is flipped. With a screen height of 768 and a mouse y of 700, this gives 68.
		var y = Mathf.Abs(Input.mousePosition.y-Screen.height);
		
		// Strict comparisons mean a point exactly on a rectangle's edge does not count as a hit.
		if(x > r.x && x < (r.x + r.width)
		   && y > r.y && y < (r.y + r.height)){return true;}
		else{return false;}
	}
}
