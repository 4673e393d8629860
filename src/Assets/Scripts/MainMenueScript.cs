/*
 * Runs the title screen of a Unity game with the immediate-mode GUI. Start loads the icons and
 * fonts, reads a semicolon-separated mission table from a text resource, starts a looping
 * background sound and sets main_modus to "main_menu". Each frame, Update hit-tests the six bottom
 * icons against the mouse and dispatches on a click. OnGUI redraws the background and the panel
 * chosen by main_modus and winMissionAn. Starting a mission, career or practice area writes values
 * to PlayerPrefs and loads another scene after a loading caption has been drawn, while the
 * background image is re-rolled every five seconds and scaled to cover the screen.
 */
using UnityEngine;
using System.Collections;
using System.IO;

[System.Serializable()]
public class MainMenueScript : MonoBehaviour {
	private string version_text = "1.1";
	private int version_build = 1; // 0:Web, 1:Download
	public GUISkin customSkin;
	public GUISkin berufSkin;
	private int winWidth = 300;
	private int winHeight = 200;
	private float dreh_timer = 0;
	private string main_modus = "";
	private HiscoreScript scriptHighscore;
	private Texture2D hg_bild;
	private int hg_bild_nr = 1;
	private Rect rectHG;
	private Texture2D hg_reifenspur;
	private float hg_bild_timer = Time.time + 5;
	/// <summary>
	/// Number of the last random background, kept so the next roll never repeats it.
	/// </summary>
	private int alt_zufall_hg = 0;
	private bool winMissionAn = false;
	private string mission_wahl_modus = "";
	private string mission_wahl_info = "";
	private Texture2D mission_wahl_bmp;
	private Texture2D mission_wahl_hg;
	private string mission_wahl_text = "";
	public int akt_mission = 1;
	/// <summary>
	/// Highest mission number that may be started. Init_Karriere and Init_Highscore_Spiel overwrite
	/// it with the profile status plus one.
	/// </summary>
	private int karriere_stufe = 9;
	private Texture2D[] bmpIcon;
	private Texture2D bmpLogo;
	private int frameLogo=0;
	private float timerLogo = Time.time + 2;
	private Texture2D bmpMissionWahl;
	/// <summary>
	/// Current page of the mission list, ten missions per page, running from 1 to seiteMissionMax.
	/// </summary>
	private int seiteMission = 1;
	private int seiteMissionMax = 1;
	private int max_missionen;
	private int selMission = 1;
	private Texture2D bmpBeruf;
	private int seiteBeruf =  1;
	private string beruf_text = "";
	/// <summary>
	/// The mission arrays are indexed from 1, so slot 0 stays empty and 30 missions fit; a mission
	/// file with more records makes Init_Missionen index past the end and throw.
	/// </summary>
	private int mission_max = 30 + 1;
	private string[] mission_start_ort;
	private string[] mission_ende_ort;
	private GameObject[] mission_ziel;
	public string[] mission_titel;
	private string[] mission_text;
	private int[] mission_min;
	private int[] mission_gewinn;
	private string[] mission_start;
	private string[] mission_ende;
	private string[] mission_skybox;
	private string[] mission_ladung;
	public int mission_anzahl = 0;
	private bool missionAuswahlAn = false;
	private Font fntArial16;
	private Font fntArial20;
	private Font fntArial32;
	private Font fntArial64;
	private bool isLoading = false;
	private string isLoadingText = "";
	LanguageScript scriptLang;
	ProfilDataScript scriptProfile;

	/// <summary>
	/// Allocates every per-mission array once, all sized by mission_max, before Init_Missionen
	/// fills them.
	/// </summary>
	public MainMenueScript(){
		mission_start_ort = new string[mission_max];
		mission_ende_ort = new string[mission_max];
		mission_ziel = new GameObject[mission_max];
		mission_titel = new string[mission_max];
		mission_text = new string[mission_max];
		mission_min = new int[mission_max];
		mission_gewinn = new int[mission_max];
		mission_start = new string[mission_max];
		mission_ende = new string[mission_max];
		mission_skybox = new string[mission_max];
		mission_ladung = new string[mission_max];
	}

	/*********************************************************
	*	Funktion:		Awake()
	*	Zweck:			Automatisch beim starten aufgerufene Funktion
	*/
   	public void Awake(){
   	}
	
	/**********************************************************
	*	Funktion		Start()
	*	Zweck			Automatisch startfunktion setzt sich aus allen benötigten
	*					Funktionen zusammen
	*/
	public void Start(){
		// Creating the folder first keeps the File.Delete calls below from throwing
		// DirectoryNotFoundException; File.Delete itself does nothing when the file is absent.
		Directory.CreateDirectory("save");
		
		// Both components are looked up on this same GameObject; lang_pfad must be available
		// before any language-specific resource below is loaded.
		scriptLang = GetComponent("LanguageScript") as LanguageScript;
		scriptProfile = GetComponent("ProfilDataScript") as ProfilDataScript;
		Debug.Log("scriptLang.lang_pfad: " + scriptLang.lang_pfad);

		Screen.lockCursor = false;
		
		// The index order here is the order the icons are drawn and the icon0 to icon5 order that
		// Update_MainMenue dispatches on.
		bmpIcon = new Texture2D[6];
		bmpIcon[0] = (Texture2D)Resources.Load(scriptLang.lang_pfad+"/icons/btn_profile");
		bmpIcon[1] = (Texture2D)Resources.Load(scriptLang.lang_pfad+"/icons/btn_karriere");
		bmpIcon[2] = (Texture2D)Resources.Load(scriptLang.lang_pfad+"/icons/btn_hs_spiel");
		bmpIcon[3] = (Texture2D)Resources.Load(scriptLang.lang_pfad+"/icons/btn_hs_listen");
		bmpIcon[4] = (Texture2D)Resources.Load(scriptLang.lang_pfad+"/icons/btn_uebung");
		bmpIcon[5] = (Texture2D)Resources.Load(scriptLang.lang_pfad+"/icons/btn_ende");

		hg_bild = (Texture2D)Resources.Load("gfx/bild_"+hg_bild_nr);
		
		fntArial16 = (Font)Resources.Load("fonts/Arial16");
		fntArial20 = (Font)Resources.Load("fonts/Arial20");
		fntArial32 = (Font)Resources.Load("fonts/Arial32");
		fntArial64 = (Font)Resources.Load("fonts/Arial64");
		
		scriptHighscore = GetComponent("HiscoreScript") as HiscoreScript;
		// Clears leftover replay and next_action files from an earlier session.
		File.Delete("save/replay");
		File.Delete("save/next_action");
		
		// Must run after scriptLang is set, because the mission file path starts with lang_pfad.
		Init_Missionen();
		
		bmpLogo = (Texture2D)Resources.Load(scriptLang.lang_pfad+"/titel_logo");
		
		Make_BG_Sound("city1");
		
		Init_Menue();
		
		// Resetting the timer lets the next Update_HG_Bild call, here or in Update, replace the
		// image loaded above with a random one instead of waiting five seconds.
		hg_bild_timer=0;
		Update_HG_Bild(0);
	}
	
	/*********************************************************
	*	Funktion		Update()
	*	Zweck			
	*/
	public void Update(){
		// Icon clicks are only tested in the main menu mode, while the background keeps rotating
		// in every mode.
		if(main_modus=="main_menu")	Update_MainMenue();
		Update_HG_Bild(0);
	}
	
	/*********************************************************
	*	Funktion		OnGUI()
	*	Zweck			
	*/
	public void OnGUI(){
		// Resetting to the default skin makes the font and alignment changes below apply to the
		// default label style.
		GUI.skin = null;
		GUI.DrawTexture(rectHG, hg_bild);
		// While a scene is loading, only the caption is drawn and the method returns, so no menu
		// or window button can be clicked again.
		if(isLoading==true){
			GUI.skin.label.font = fntArial64;
			GUI.skin.label.alignment = TextAnchor.UpperLeft;
			GUI.contentColor = Color.black;
			GUI.Label(new Rect(10, 0, 800, 100), isLoadingText);
			return;
		}
		
		GUI.skin.label.font = fntArial20;
		// The mission window is drawn on top of whichever panel main_modus selects; "hs_spiel"
		// matches none of the branches below, so in that mode the window is shown alone.
		if(winMissionAn==true)				GUI_Mission_Wahl();
		if(main_modus=="main_menu")			GUI_MainMenue();
		else if(main_modus=="beruf")		GUI_Beruf();
		else if(main_modus=="profile")		GUI_Profile();
	}
	
	
	/*********************************************************
	*	Funktion		Init_Menue()
	*	Zweck			
	*/
	public void Init_Menue(){
		main_modus="main_menu";
	}
	
	/*********************************************************
	*	Funktion		Update_MainMenue()
	*	Zweck			
	*/
	public void Update_MainMenue(){
		var tt=""; var xx = 100;
		
		var px = Screen.width;
		// Centres a row of six 100-pixel icons at the bottom edge. For example, a 1024x768 screen
		// gives md = (1024-600)/2 = 212, so the icons start at x 212, 312 and so on up to 712, at
		// y 668.
		var md = (px-(6*xx))/2;
		
		var py = Screen.height;
		var pmy = py-xx;
		
		for(var i = 0; i<=5;i++){
			if(bmpIcon[i] != null){
				if(MausRect(new Rect((md+(i*xx)), pmy, xx, xx)))tt = "icon"+i;
			}
		}
		// A click counts only when Fire1 is pressed while the mouse is over one of the icons found
		// above.
		if(Input.GetButtonDown("Fire1") && tt != ""){
			if(tt=="icon0"){
				Debug.Log("Profile");
				Init_Profile();
			}
			if(tt=="icon1"){
				Debug.Log("Karriere");
				StartCoroutine(Init_Karriere());
			}
			if(tt=="icon2"){
				Debug.Log("Highscore Spiel");
				Init_Highscore_Spiel();
			}
			if(tt=="icon3"){
				Debug.Log("Highscore Listen");
				Init_Highscore_Listen();
			}
			if(tt=="icon4"){
				Debug.Log("Berufinfos");
				StartCoroutine(Init_Uebungsplatz());
			}
			if(tt=="icon5"){
				Debug.Log("ENDE");
				if(version_build == 1){//DOWNLOAD
					Application.Quit();
				}else{//WEB
					Application.Quit();
				}
			}
			
		}
	}
	
	/*********************************************************
	*	Funktion		GUI_MainMenue()
	*	Zweck			
	*/
	public void GUI_MainMenue(){
		var mx = (Screen.width-winWidth) / 2;
		var my = (Screen.height-winHeight) / 2;
		
		GUI.Label(new Rect(Screen.width - 40, 10, 40, 20), version_text);
		
		// The logo is at most 1024 wide and a quarter as tall. An 800-wide screen gives an 800x200
		// logo at x 0.
		var lw = 1024;
		if(Screen.width < 1024) lw = Screen.width;
		var lx = (Screen.width - lw) / 2;
		var ly = 10;
		
		GUI.Label(new Rect(lx, ly, lw, lw / 4), bmpLogo);
		var xx = 100;
		var gx = (Screen.width - (6 * xx)) / 2;
		var gy = Screen.height-xx;
		for(var i = 0; i<=5;i++){
			if(bmpIcon[i] != null){
				var r = new Rect(gx+(i*xx), gy, xx, xx);
				GUI.Label(r,bmpIcon[i]);
			}
		}
		GUI.contentColor = Color.black;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		// The active profile's name is drawn over the first icon. The rect is 150 tall, so the
		// middle-centred text sits 75 pixels below the icon's top edge.
		GUI.Label(new Rect(gx, gy, xx, xx+50), scriptProfile.profil_name[scriptProfile.akt_profil]);
		GUI.contentColor = Color.white;
	}
	
	/*********************************************************
	*	Funktion		Update_HG_Bild()
	*	Zweck			
	*/
	public void Update_HG_Bild(int fest){
		// Runs at most once every five seconds. When fest is non-zero, that image number is used
		// instead of a random one.
		if(Time.time > hg_bild_timer){
			int zahl; 
			if(fest == 0){
				// The integer Random.Range excludes its upper bound, so this picks from 1 to 11
				// and re-rolls until the pick differs from the previous one.
				zahl = Random.Range(1,11+1);
				while(zahl==alt_zufall_hg){
					zahl = Random.Range(1,11+1);
				}
			}else{
				zahl = fest;
			}
			alt_zufall_hg = zahl;
			hg_bild_nr = zahl;
			hg_bild = (Texture2D)Resources.Load("gfx/"+zahl);
			// Reading width here throws when the resource is missing.
			Debug.Log("hg_bild: "+hg_bild.width+" * "+hg_bild.height);
			// Scales the image to cover the screen and centres it. For example, a 1024x512 image
			// on a 1280x720 screen gives rwei 1.25 and neuH 640, which is below 720, so scale
			// becomes 1.125. The rect is then 1440x720 at x -80, and both sides are cropped
			// equally.
			var rwei = (float)Screen.width/(float)hg_bild.width;
			var neuH = (float)hg_bild.height*rwei;
			var scale = 1.0f;
			if(neuH < Screen.height){
				scale = Screen.height/neuH;
				neuH = Screen.height;
			}
			var neuW = Screen.width*scale;
			rectHG = new Rect((Screen.width-neuW)/2, (Screen.height-neuH)/2, neuW, neuH);
			
			hg_bild_timer = Time.time + 5;
		}
	}
	
	
	
	/*********************************************************
	*	Funktion		Init_Profile()
	*	Zweck			
	*/
	public void Init_Profile(){
		Debug.Log("Init_Profile()");
		// Reloads the stored profiles before the editor shows them.
		scriptProfile.Read_Profile();
		main_modus = "profile";
	}
	
	/*********************************************************
	*	Funktion		GUI_Profile()
	*	Zweck			
	*/
	public void GUI_Profile(){
		GUI.skin = customSkin;
		var ra = (Screen.width - 400) / 2;
		var bb = (Screen.height - 270) / 2;
		// Window id 13 is also used by GUI_Beruf; only one of the two is drawn in a frame because
		// main_modus selects one. The lambda ignores the id it is given.
		GUI.Window(13, new Rect(ra, bb, 400, 270), id => eventProfile(), "");
	}
	
	public void eventProfile(){
		//Event Window Profile
		GUI.Label(new Rect(10, 10, 380, 20), scriptLang._LANG("lang_select_profil")+scriptProfile.profil_name[scriptProfile.akt_profil]);
		GUI.Label(new Rect(10, 40, 380, 20), scriptLang._LANG("lang_info_profil"));
		// Profiles 1 to 5 are edited; slot 0 is never shown. Names are written back into
		// scriptProfile on every frame, up to 20 characters. Text fields use the default skin and
		// buttons use the custom skin.
		for(var i= 1; i<=5; i++){
			GUI.skin = null;
			scriptProfile.profil_name[i] = GUI.TextField(new Rect(10, 70+((i-1)*30), 200, 20), scriptProfile.profil_name[i], 20);
			GUI.skin = customSkin;
			if(GUI.Button(new Rect(220, 70+((i-1)*30), 160, 20),scriptLang._LANG("lang_select"))){
				scriptProfile.akt_profil = i;
			}
		}
		// OK saves all profiles through Write_Profile and returns to the main menu. This window
		// has no cancel button.
		if(GUI.Button(new Rect(150,230,100,20),scriptLang._LANG("lang_ok"))){
			scriptProfile.Write_Profile();
			Init_Menue();
		}
		
	}

	/*********************************************************
	*	Funktion		Init_Mission_Wahl(mission)
	*	Zweck			
	*/
	public void Init_Mission_Wahl(string modus){
		mission_wahl_modus = modus;
		seiteMission = 1;
		// The page count is rounded up: 23 missions give 23/10 = 2, plus 1 for the remainder,
		// making 3 pages. With no missions it stays 0.
		seiteMissionMax = mission_anzahl/10;
		if((mission_anzahl%10)>0) seiteMissionMax = seiteMissionMax+1;
		Debug.Log("seiteMissionMax: "+seiteMissionMax);
		max_missionen = mission_anzahl;
		selMission = 1;
		// Make_Infodaten reads mission_wahl_modus and selMission, so both must be set before this
		// call.
		Make_Infodaten();
		winMissionAn = true;
	}
	
	/*********************************************************
	*	Funktion		GUI_Mission_Wahl()
	*	Zweck			
	*/
	public void GUI_Mission_Wahl(){
		GUI.skin = customSkin;
		var tw = 600;
		var th = 540;
		var tx = (Screen.width-tw) / 2;
		var ty = (Screen.height-th) / 2;
		GUI.Window(11,new Rect(tx, ty, tw, th), id => eventMissionWahl(), "");
	}
	
	public void eventMissionWahl(){
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		if(mission_wahl_modus=="karriere") GUI.Label(new Rect(10, 10, 580, 20),scriptLang._LANG("lang_carrer_mode"));
		if(mission_wahl_modus=="hs_spiel") GUI.Label(new Rect(10, 10, 580, 20),scriptLang._LANG("lang_hs_mode"));
		if(mission_wahl_modus=="highlights") GUI.Label(new Rect(10, 10, 580, 20),scriptLang._LANG("lang_highlight_mode"));
		
		GUI.skin.button.alignment = TextAnchor.MiddleLeft;
		for(var i=1; i<=10; i++){
			// Converts a row on the current page to a mission number. For example, page 2, row 3
			// gives mission 13.
			var nummer = ((seiteMission-1)*10)+i;
			if(nummer <= max_missionen){
				string txt;
				
				if((mission_wahl_modus=="karriere" || mission_wahl_modus=="hs_spiel")){
					// In career and highscore modes, each title is tagged as open or locked by
					// comparing its number with karriere_stufe.
					if(nummer<=karriere_stufe){
						txt = nummer+". "+mission_titel[nummer]+" "+scriptLang._LANG("lang_frei");
					}else{
						txt = nummer+". "+mission_titel[nummer]+" "+scriptLang._LANG("lang_gesperrt");
					}
				}else{
					txt = nummer+". "+mission_titel[nummer];
				}
				if(GUI.Button(new Rect(10, 40+((i-1)*40), 300, 30), txt)){
					selMission = nummer;
					Make_Infodaten();
				}
			}
		}
		GUI.skin.button.alignment = TextAnchor.MiddleCenter;
		// Paging wraps around: "<" on page 1 jumps to the last page, and ">" on the last page
		// returns to page 1.
		if(GUI.Button(new Rect(10, 440, 50, 30), "<")){
			if(seiteMission>1){
				seiteMission = seiteMission-1;
			}else{
				seiteMission = seiteMissionMax;
			}
		}
		if(GUI.Button(new Rect(310-50, 440, 50, 30), ">")){
			if(seiteMission<seiteMissionMax){
				seiteMission = seiteMission+1;
			}else{
				seiteMission = 1;
			}
		}
		// The preview image is drawn with the default skin, and the custom skin is restored for
		// the text and info box.
		GUI.skin = null;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect(320, 40, 270, 270), mission_wahl_bmp);
		GUI.skin = customSkin;
		GUI.Label(new Rect(320,320,270,70), mission_wahl_text);
		GUI.Box(new Rect(320,400,270,70), mission_wahl_info);
		
		if(GUI.Button(new Rect(10,490,120,40),scriptLang._LANG("lang_cancel"))){
			winMissionAn = false;
			Init_Menue();
		}
		
		if(GUI.Button(new Rect(470,490,120,40),scriptLang._LANG("lang_start"))){
			// A locked mission cannot be started in any mode, including highlights.
			if(selMission > karriere_stufe) return;
			isLoading = true;
			isLoadingText = "Lade Highscorespiel ...";
			Debug.Log("Starte Mission: "+selMission);
			// The background number, mode and mission number reach the "main_game" scene only
			// through PlayerPrefs.
			PlayerPrefs.SetInt("lade_bild", hg_bild_nr);
			PlayerPrefs.SetString("modus", mission_wahl_modus);
			PlayerPrefs.SetInt("mission_nr", selMission);
			Application.LoadLevel("main_game");
		}
	}
	
	/*********************************************************
	*	Funktion		Make_Infodaten()
	*	Zweck			
	*/
	public void Make_Infodaten(){
		// Career mode shows the mission text. Highscore mode asks HiscoreScript for the table
		// keyed "mission_N" and lists its entries 1 to 3. Other modes leave the info box empty.
		mission_wahl_info = "";
		if(mission_wahl_modus=="karriere"){
			mission_wahl_info = mission_text[selMission];
		}
		if(mission_wahl_modus=="hs_spiel"){
			scriptHighscore.HS_Check("mission_"+selMission);
			mission_wahl_info = scriptLang._LANG("lang_best_3")+"\n"; 
			for(var h=1; h<=3; h++){
				mission_wahl_info = mission_wahl_info+h+".  "+scriptHighscore.hs_name[h]+"    "+scriptHighscore.hs_punkte[h]+"    "+scriptHighscore.hs_datum[h]+"\n";
			}
		}
		// The preview picture is named by field 5 of the mission record.
		var filename="ladung/_preview/"+mission_ladung[selMission];
		Debug.Log("Load Resource Datei: "+selMission+" - "+filename);
		
		mission_wahl_bmp = (Texture2D)Resources.Load(filename);
		mission_wahl_text = mission_text[selMission];
	}
	
	/*********************************************************
	*	Funktion		Init_Missionen()
	*	Zweck			
	*/
	public void Init_Missionen(){
		// Reads the mission file from the language folder; a missing asset makes ta null and the
		// next line throws.
		var filename="Missionen";
		var cc = scriptLang.lang_pfad+"/"+filename;
		TextAsset ta = ( Resources.Load(cc) as TextAsset );
		// Line breaks are removed before splitting, so a record may span several lines, but a line
		// break inside a text field is lost.
		string t = ta.text.Replace("\n","");
		t = t.Replace("\r","");
		string[] sa = t.Split(";"[0]);
		var anz = 11;
		// Each mission has 11 fields, and the piece after the final semicolon is dropped. For
		// example, two records ending in ';' split into 23 pieces, and (23-1)/11 gives 2 missions.
		mission_anzahl = (sa.Length - 1)/anz;
		Debug.Log("MissionAnzahl: "+mission_anzahl);
		
		for(var i=1; i<=mission_anzahl;i++){
			var p = (i-1)*anz;
			mission_start_ort[i] = sa[p];
			mission_ende_ort[i] = sa[p+1];
			mission_start[i] = sa[p+2];
			mission_ende[i] = sa[p+3];
			mission_ladung[i] = sa[p+5];
			mission_skybox[i] = sa[p+7];
			mission_titel[i] = sa[p+8];
			mission_text[i] = sa[p+9];
		}
	}
	
	/*********************************************************
	*	Funktion		Init_Karriere()
	*	Zweck			
	*/
	public IEnumerator Init_Karriere(){
		// Opens every mission up to the one after the profile's stored status.
		karriere_stufe = scriptProfile.profil_status[scriptProfile.akt_profil]+1;
		Debug.Log("Init_Karriere karriere_stufe: "+karriere_stufe);
		main_modus="karriere";
		
		isLoading = true;
		isLoadingText = scriptLang._LANG("lang_loading_career")+" ...";
		
		// Waiting for the end of the frame lets OnGUI draw the loading caption before LoadLevel
		// runs. Career mode only passes the mode, not a mission number.
		yield return new WaitForEndOfFrame();
		PlayerPrefs.SetString("modus", "karriere");
		Application.LoadLevel("main_game");
	}
	
	/*********************************************************
	*	Funktion		Init_Highscore_Spiel()
	*	Zweck			
	*/
	public void Init_Highscore_Spiel(){
		// Sets the same unlock limit as career mode, then opens the selection window in highscore
		// mode.
		karriere_stufe = scriptProfile.profil_status[scriptProfile.akt_profil]+1;
		main_modus="hs_spiel";
		Init_Mission_Wahl("hs_spiel");
	}
	
	/*********************************************************
	*	Funktion		Init_Highscore_Listen
	*	Zweck			
	*/
	public void Init_Highscore_Listen(){
		// Asks the highscore component to show the list keyed "mission_1".
		scriptHighscore.HS_Zeigen("mission_1", 1);
	}
	
	/*********************************************************
	*	Funktion		Init_Uebungsplatz()
	*	Zweck			
	*/
	public IEnumerator Init_Uebungsplatz(){
		// Uses the same pattern as Init_Karriere: show the caption, wait one frame, then load the
		// scene.
		isLoading = true;
		isLoadingText = scriptLang._LANG("lang_loading_pratice")+" ...";
		yield return new WaitForEndOfFrame();
		PlayerPrefs.SetInt("lade_bild", hg_bild_nr);
		Application.LoadLevel("uebungsplatz");
	}
	
	/*********************************************************
	*	Funktion		Init_Beruf()
	*	Zweck			
	*/
	public void Init_Beruf(){
		Debug.Log("Init_Beruf();");
		GetBerufText("beruf_1");
		
		main_modus="beruf";
	}
	
	/*********************************************************
	*	Funktion		GUI_Beruf()
	*	Zweck			
	*/
	public void GUI_Beruf(){
		// The window is square, 800 pixels unless the screen is narrower than 1024, and never
		// taller than the screen. On 1280x720, the side is 720 and the window starts at x 280.
		GUI.skin = berufSkin;
		var sw = 800;
		if(Screen.width<1024) sw = Screen.width;
		if((sw) > Screen.height) sw = Screen.height;
		var sa = (Screen.width-sw) / 2;
		var sb = (Screen.height-sw) / 2;
		
		
		GUI.Window(13, new Rect(sa, sb, sw, sw), id => eventBeruf(), "");
	}
	
	public void eventBeruf(){
		// Recomputes the same side length because the window callback receives no size. The button
		// positions below are relative to the window.
		var sw = 800;
		if(Screen.width<1024) sw = Screen.width;
		if(sw>Screen.height) sw = Screen.height;
		
		var zx = Screen.width/2;
		var zy = Screen.height-50;
		// Pages run from 1 to 3. The back and forward buttons only appear when a neighbouring page
		// exists, and each loads the text asset "beruf_N".
		if(seiteBeruf>1){
			if(GUI.Button(new Rect(5, sw-30, 100, 20), "<<")){
				seiteBeruf--;
				GetBerufText("beruf_"+seiteBeruf);
			}
		}
		if(GUI.Button(new Rect((sw-100)/2, sw-30, 100, 20), scriptLang._LANG("lang_ok"))){
			Init_Menue();
		}
		if(seiteBeruf<3){
			if(GUI.Button(new Rect(sw-100-5, sw-30, 100, 20), ">>")){
				seiteBeruf++;
				GetBerufText("beruf_"+seiteBeruf);
			}
		}
		if(beruf_text != ""){
			GUI.Label(new Rect(10, 10, sw-20, sw-20), beruf_text);
		}
		
	}
	
	/*********************************************************
	*	Funktion		GetBerufText(was)
	*	Zweck			
	*/
	public void GetBerufText(object was){
		
		//Read My Text
		var filename = scriptLang.lang_pfad+"/beruf/"+was;
		// Loads a text asset from the language folder's beruf directory. A missing asset makes ta
		// null, and the log line throws.
		TextAsset ta = ( Resources.Load(filename) as TextAsset );
		Debug.Log("TxtHilfe: "+ta.text);
		beruf_text = ta.text;
		beruf_text = beruf_text.Replace("\r","");
		
	}
	
	/*********************************************************
	*	Funktion		Update_Logo()
	*	Zweck			
	*/
	public void Update_Logo(){
		// Cycles frameLogo through 0, 1 and 2. Frame 2 is held for 15 seconds and the other frames
		// for 1 second each.
		if(Time.time>timerLogo){
			frameLogo++;
			if(frameLogo>2) frameLogo = 0;
			if(frameLogo==2) timerLogo = Time.time+15;
			else timerLogo = Time.time+1;
		}
	}
	
	/*********************************************************
	*	Funktion		Dreh_Camera()
	*	Zweck			
	*/
	public void Dreh_Camera(){
		// Turns the object named "Camera" by 0.05 degrees every 0.05 seconds, about one degree per
		// second. If that object is absent, Find returns null and the next line throws.
		if(Time.time > dreh_timer){
				var obj = GameObject.Find("Camera");
				var rot = obj.transform.rotation;
				var euler = rot.eulerAngles;
				euler.y += 0.05f;
				rot.eulerAngles = euler;
				obj.transform.rotation = rot;
				dreh_timer=Time.time+0.05f;
		}
	}
	
	/*********************************************************
	*	Funktion		Make_Skybox(was)
	*	Zweck			
	*/
	public void Make_Skybox(object was){
		Debug.Log("Make Skybox: "+was);
		var skybox = GameObject.Find("Camera").GetComponent(typeof(Skybox)) as Skybox;
		// Returns early when the camera has no Skybox component. The face textures are only loaded
		// when "f 0002" exists under skybox/<was>.
		if(skybox == null) return;
		var test_obj = Resources.Load("skybox/"+was+"/f 0002");
		if(skybox != null && test_obj){
			var front = ( Resources.Load("skybox/"+was+"/f 0002") as Texture2D );
			var back = ( Resources.Load("skybox/"+was+"/f 0004") as Texture2D );
			var left = ( Resources.Load("skybox/"+was+"/f 0003") as Texture2D );
			var right = ( Resources.Load("skybox/"+was+"/f 0001") as Texture2D );
			var up = ( Resources.Load("skybox/"+was+"/f 0005") as Texture2D );
			var down = ( Resources.Load("skybox/"+was+"/f 0006") as Texture2D );
			
			// Clamp wrap mode stops each face from sampling the opposite edge, which would show as
			// seams between faces. The down face is optional and is only assigned when found.
			front.wrapMode = TextureWrapMode.Clamp;
			back.wrapMode = TextureWrapMode.Clamp;
			left.wrapMode = TextureWrapMode.Clamp;
			right.wrapMode = TextureWrapMode.Clamp;
			up.wrapMode = TextureWrapMode.Clamp;
			
			skybox.material.SetTexture("_FrontTex", front);
			skybox.material.SetTexture("_BackTex", back);
			skybox.material.SetTexture("_LeftTex", left);
			skybox.material.SetTexture("_RightTex", right);
			skybox.material.SetTexture("_UpTex", up);
			
			if(down != null){
				skybox.material.SetTexture("_DownTex", down);
				down.wrapMode = TextureWrapMode.Clamp;
			}
		}else Debug.Log("Skybox Objekt Main Camera nicht gefunden!!!!");
		// The far clip plane is set whether or not the textures were applied.
		var kamera = GameObject.Find("Camera");
		kamera.camera.farClipPlane = 10000;
	}
	
	/*********************************************************
	*	Funktion		Make_BG_Sound()
	*	Zweck			
	*/
	public void Make_BG_Sound(object datei){
		// Each call creates a new GameObject with its own AudioSource. The clip loops at volume
		// 0.2 only when the sound resource is found; otherwise the object stays silent.
		AudioClip con = null;

		//Audio background - country - city
		var SE_BG1_game = new GameObject("bg audio");	// Add the object with the audiosource to the heirarchy
		AudioSource se1 = (AudioSource)SE_BG1_game.AddComponent(typeof(AudioSource));	// Add the audiosource
		
		con = (AudioClip)Resources.Load("sound/"+datei);
		if(con != null){
			se1.clip = con;
			se1.volume = 0.2f;
			se1.loop = true;
			se1.Play();
		}
	}
	
	/*********************************************************
	*	Funktion		MausRect()
	*	Zweck			
	*	In			 	r = Drawing Area -> new Rect()
	*	Out				False wenn nicht ueber Rect
	*					True wenn Maus ueber Rect
	*/
	public bool MausRect(Rect r){
		var mx = Input.mousePosition.x;
		// Converts mouse y, which counts from the bottom, to GUI y, which counts from the top. On
		// a 768-high screen, mouse y 50 becomes 718, which falls inside the icon row from 668 to
		// 768.
		var my = Mathf.Abs(Input.mousePosition.y-Screen.height);
		// The comparisons are strict, so a point exactly on an edge counts as outside.
		if((mx>r.x) && (mx<(r.x+r.width)) && (my>r.y) && (my<(r.y+r.height))) return true;
		return false;
	}
}
