/*
 * Shows a centered logo for about four seconds and then a setup dialog. In the dialog the player
 * picks a screen resolution from those the display reports at 800x600 or larger, a graphics
 * quality level, windowed or fullscreen, and, when enabled, a language by clicking flag images.
 * Start localizes the labels and opens the splash. OnGUI then hands over to Init_Setup, which
 * reads PlayerPrefs and builds the resolution lists, and eventWindow draws the dialog on every GUI
 * pass. Quit and Start both save the choices with Write_Prefs first. Start then applies the
 * resolution and loads the main menu.
 */
using UnityEngine;

[System.Serializable]
public class SetupScript : MonoBehaviour
{
  public 	GUISkin	customSkin;
  
  /// <summary>
  /// OnGUI draws whichever screen these flags select; the splash branch clears winSplash before
  /// calling Init_Setup, so the handover happens once.
  /// </summary>
  private bool	winSetup = false;
  private bool	winSplash = false;
  /// <summary>
  /// Placeholder button labels; Init_Setup replaces them with entries parallel to myResReso, so
  /// both arrays share the index selRes.
  /// </summary>
  private string[] myRes= new string[] {"800x600","1024x768","1280x1024"};
  private Resolution[] myResReso; // Aufloesungen gespeichert als [Resolution]
  private int	selRes = 0;
  private bool	selVollbild=true;
  private Texture2D callatec_logo;
  private float	splash_ende=0f;
  private string[]	myQuali = new string[] {"Grafik: schnellste","Grafik: schnell","Grafik: einfach","Grafik: gut","Grafik: sehr gut","Grafik: am besten"};
  /// <summary>
  /// Index 0..5 into myQuali and into the mapping in Setze_Quality; the arrow buttons keep it
  /// inside that range.
  /// </summary>
  private int akt_quali =3;
  /// <summary>
  /// Only slots 1..3 are filled and drawn, so slot 0 stays empty.
  /// </summary>
  private Texture2D[] flag = new Texture2D[3+1];
  private int prefs_width =0;
  private int prefs_height =0;
  /// <summary>
  /// Saved window mode: 1 is windowed and 2 is fullscreen; 0 means nothing was saved yet.
  /// </summary>
  private int prefs_vollbild =0;
  private int prefs_quality =2;
  private Texture2D	setup_hg = Resources.Load("gui/setup_hg") as Texture2D;
  
  private LanguageScript	scriptLang;

  public void Awake()
  {
    // Matches the 500x400 size of the splash image and the setup window.
    Screen.SetResolution(500,400, false);
  }
  
  public void Start ()
  {
    // The LanguageScript must sit on the same GameObject; every localized label goes through it.
    scriptLang = GetComponent("LanguageScript") as LanguageScript;
    Init_Start_Lang();
    
    flag[1] = Resources.Load("flag_german") as Texture2D;
    flag[2] = Resources.Load("flag_usa") as Texture2D;
    flag[3] = Resources.Load("flag_french") as Texture2D;
    
    Setze_Quality();
    // init
    Init_Splash();
  }

  public void Init_Start_Lang()
  {
    // The order here must match the level mapping in Setze_Quality.
    myQuali[0] = scriptLang._LANG("lang_graphic_fastest");
    myQuali[1] = scriptLang._LANG("lang_graphic_fast");
    myQuali[2] = scriptLang._LANG("lang_graphic_simple");
    myQuali[3] = scriptLang._LANG("lang_graphic_good");
    myQuali[4] = scriptLang._LANG("lang_graphic_better");
    myQuali[5] = scriptLang._LANG("lang_graphic_best");
  }
  
  public void Init_Splash()
  {
    Screen.SetResolution(500,400, false);
    callatec_logo = Resources.Load("gfx/callatec") as Texture2D;
    // OnGUI compares Time.time against this to end the splash after four seconds.
    splash_ende = Time.time + 4;
    winSplash = true;
  }
    
  public void OnGUI()
  {

    if(winSplash == true)
    {
      // These margin and alignment changes go to the shared skin label style, not to a copy.
      GUI.skin.label.margin.left = 0;
      GUI.skin.label.margin.top = 0;
      GUI.skin.label.margin.bottom = 0;
      GUI.skin.label.margin.right = 0;
      // Centers the 500x400 image: an 800x600 screen gives posx 150 and posy 100.
      int posx 	= (Screen.width - 500)/2;
      int posy 	= (Screen.height - 400)/2;
      GUI.skin.label.alignment = TextAnchor.MiddleCenter;
      GUI.Label(new Rect (posx, posy, 500,400 ),callatec_logo);
      if(Time.time > splash_ende)
      {
	winSplash = false;
	Init_Setup();
      }
    }
    if(winSetup == true)
    {
      GUI.skin = customSkin;
      int Breite = 500;
      int Hoehe 	= 400;
      int Posx		=(Screen.width - Breite)/2;
      int Posy 	= (Screen.height - Hoehe)/2;
      // Window id 1; eventWindow draws the contents in coordinates relative to the window origin.
      GUI.Window (1, new Rect (Posx, Posy, Breite,Hoehe ), id => eventWindow(), setup_hg);
    }
  }
  
  public void eventWindow     () 
  {
    GUI.contentColor = Color.white;
 
    GUI.skin.label.alignment = TextAnchor.UpperCenter;
    GUI.Label(new Rect(10,10,480,20),scriptLang._LANG("lang_make_setup"));
    int posx;
    int posy;
    for(int i=0;i<myRes.Length;i++)
    {
      // Two buttons per row, with even i on the left and odd i on the right: i=3 gives posx 270
      // and posy 65.
      if((i+1)%2>0) posx = 30; else posx = 270;
      posy = 40 + ((i/2)*25);
      
      // The selected resolution is tinted green.
      if(selRes == i) GUI.contentColor = Color.green; else GUI.contentColor = Color.white;
      if(GUI.Button(new Rect(posx, posy, 200,20),myRes[i])) selRes =i;
    }
    GUI.contentColor = Color.white;
    // Quality changes apply immediately through Setze_Quality, not only when Start is pressed.
    if(GUI.Button(new Rect(10,330,20,20),"<"))
    {
      if(akt_quali > 0)
      {
	akt_quali -=1;
	Setze_Quality();
      }
    }
    GUI.Label(new Rect(40,330,140,30),myQuali[akt_quali]);

    GUI.contentColor = Color.white;
    if(GUI.Button(new Rect(190,330,20,20),">"))
    {
      if(akt_quali < myQuali.Length-1)
      {
	akt_quali +=1;
	Setze_Quality();
      }
    }
    
    string vollbild_txt = "";
    if(selVollbild) vollbild_txt = scriptLang._LANG("lang_fullscreen_true"); else vollbild_txt = scriptLang._LANG("lang_fullscreen_false");

    // This only flips the flag; the mode takes effect in Starte_MainMenue.
    if(GUI.Button(new Rect(220,330,260,20),vollbild_txt)) if(selVollbild) selVollbild = false; else selVollbild = true;

    if(GUI.Button(new Rect(10,370,100,20),scriptLang._LANG("lang_quit")))
    {
      Write_Prefs();
      Application.Quit();
    }
    if(GUI.Button(new Rect(390,370,100,20),scriptLang._LANG("lang_start")))
    {
      Write_Prefs();
      winSetup = false;
      Starte_MainMenue();
    }
    
    // Flags drawn with DrawTexture do not react to clicks, so clicks are hit-tested by hand in
    // screen coordinates.
    if(scriptLang.multi_language)
    {
      // Flaggen zeichnen =========================
      int pos = 170;
      GUI.DrawTexture(new Rect(pos,370,40,20),flag[1]);
      GUI.DrawTexture(new Rect(pos+60,370,40,20),flag[2]);
      GUI.DrawTexture(new Rect(pos+120,370,40,20),flag[3]);
      // Flaggen abfragen =========================
      posx 	= (Screen.width - 500)/2;
      posy 	= (Screen.height - 400)/2;
      if(Input.GetMouseButtonUp(0))
      {
	string who = "";
	if(MausRect(new Rect(pos+posx,370+posy,40,20)))
	{
	  Debug.Log("LANG GERMAN");
	  who = "deutsch";
	}
	if(MausRect(new Rect(pos+60+posx,370+posy,40,20)))
	{
	  Debug.Log("LANG ENGLISCH");
	  who = "englisch";
	}
	if(MausRect(new Rect(pos+120+posx,370+posy,40,20)))
	{
	  Debug.Log("LANG FRENCH");
	  who = "franzoesisch";
	}
	// who stays empty on a miss; on a hit the choice is saved, the language is reloaded and the
	// quality labels are rebuilt.
	if(who != "")
	{
	  PlayerPrefs.SetString("language",who);
	  scriptLang.sel_language = who;
	  scriptLang.lang_pfad = "_" + scriptLang.sel_language;
	  scriptLang.GetLanguage();
	  Init_Start_Lang();
	}
      }
    }
  }
  
  public void Starte_MainMenue()
  {
    // If no resolution qualified, myResReso is empty and the current resolution stays.
    if(selRes>=0 && selRes < myResReso.Length)
    {
      if(selVollbild) Screen.SetResolution(myResReso[selRes].width,myResReso[selRes].height, true);
      else Screen.SetResolution(myResReso[selRes].width,myResReso[selRes].height, false);
    }
    Debug.Log("Load Level _main_menu");
    Application.LoadLevel ("main_menu");
  }

  public void Setze_Quality()
  {
    // Maps 0..5 to Fastest..Fantastic; any other value leaves the current level unchanged.
    if(akt_quali ==0) QualitySettings.currentLevel = QualityLevel.Fastest;
    if(akt_quali ==1) QualitySettings.currentLevel = QualityLevel.Fast;
    if(akt_quali ==2) QualitySettings.currentLevel = QualityLevel.Simple;
    if(akt_quali ==3) QualitySettings.currentLevel = QualityLevel.Good;
    if(akt_quali ==4) QualitySettings.currentLevel = QualityLevel.Beautiful;
    if(akt_quali ==5) QualitySettings.currentLevel = QualityLevel.Fantastic;    
  }

  public void Init_Setup()
  {
    Debug.Log("Init_Setup()");
    // PlayerPrefs.GetInt returns 0 for missing keys, so a first run gives size 0x0, mode 0 and
    // quality 0.
    prefs_width = PlayerPrefs.GetInt("prefs_width");
    prefs_height = PlayerPrefs.GetInt("prefs_height");
    prefs_vollbild = PlayerPrefs.GetInt("prefs_vollbild");
    prefs_quality = PlayerPrefs.GetInt("prefs_quality");
    // Turning 0 into 1 first lets the next line treat a missing setting as windowed.
    if(prefs_vollbild==0) prefs_vollbild =1; //Fenster
    if(prefs_vollbild==1) selVollbild = false;
    if(prefs_vollbild==2) selVollbild = true;
    akt_quali = prefs_quality;
    Setze_Quality();
    Debug.Log("Screen Res: " + Screen.currentResolution.width + " " + Screen.currentResolution.height);
      Resolution[] resolutions = Screen.resolutions;
      // The first pass counts qualifying resolutions to size both arrays; the second pass fills
      // them in the same order.
      int anzRes = 0;
      for(int i =0; i< resolutions.Length; i++)
      {
	// nur ausgeben wenn >800*600
	if((resolutions[i].width >=800)&&(resolutions[i].height >=600)) anzRes ++;
      }
      myRes = new string[anzRes];
      myResReso = new Resolution[anzRes];
      int akt_res = 0;
      for(int i =0; i< resolutions.Length; i++)
      {
	Debug.Log(resolutions[i].width + " x " + resolutions[i].height);
	if((resolutions[i].width >=800)&&(resolutions[i].height >=600))
	{
	  if(akt_res <= anzRes)
	  {
	    myRes[akt_res] = resolutions[i].width + " x " + resolutions[i].height;
	    Resolution resol = resolutions[i];
	    myResReso[akt_res] = resol;
	    // Preselects the saved resolution; if none matches, selRes keeps its earlier value (0 at
	    // first).
	    if(resol.width ==prefs_width) if(resol.height == prefs_height) selRes = akt_res;
	  }
	  akt_res ++;
	}
      }
      winSetup = true;
  }
  
  public void Write_Prefs()
  {
    // With no listed resolutions, 800x600 is stored instead.
    if(myResReso.Length >0)
    {
      prefs_width = myResReso[selRes].width;
      prefs_height = myResReso[selRes].height;
    }else
    {
      prefs_width = 800;
      prefs_height = 600;
    }
    if(selVollbild == false) prefs_vollbild = 1; else prefs_vollbild = 2; // 1= Fenster 2= Vollbild
    prefs_quality = akt_quali;
    
    PlayerPrefs.SetInt("prefs_width",prefs_width);
    PlayerPrefs.SetInt("prefs_height",prefs_height);
    PlayerPrefs.SetInt("prefs_vollbild",prefs_vollbild);
    PlayerPrefs.SetInt("prefs_quality",prefs_quality);
    Debug.Log("write prefs: quality: " + prefs_quality);
  }
  
  public bool MausRect(Rect r)
  {
    float x = Input.mousePosition.x;
    // Input.mousePosition counts y from the bottom, while GUI rectangles count from the top: at
    // height 600, mouse y 200 becomes 400.
    float y = Mathf.Abs(Input.mousePosition.y - Screen.height);
    
    // The comparisons are strict, so a click exactly on an edge misses.
    if(x > r.x && x < r.x + r.width && y > r.y && y<r.y + r.height) return true;
    else return false;
  }
}
