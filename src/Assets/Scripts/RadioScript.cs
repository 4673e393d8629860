/*
 * Plays random clips from Resources, alternating a song from the selected station's genre with a
 * DJ clip, and draws a small window at the top center with the song label plus volume and station
 * buttons. Update starts the next clip whenever the AudioSource is not playing. Volume and station
 * are kept in PlayerPrefs. A saved show_radio value of 0 creates no audio object and hides the
 * window.
 */
using UnityEngine;

[System.Serializable]
public class RadioScript : MonoBehaviour
{
	public GUISkin		radioSkin;
	private GameObject	radio_audio; //Gameobject zur Audioausgabe
	private AudioSource	radio_source; // AudioSource für das Radio
	
	private int		radio_sender = 1; // Welcher Radiosender
	/// <summary>
	/// Slot 0 is empty so that indexes 1..3 match radio_sender.
	/// </summary>
	private string[]		radio_sender_name = new string[] {string.Empty,"Pop 90.2","Rock 93.7","Techno 95.1"}; // Namen der Radiosender
	/// <summary>
	/// Number of songs per station; Next_Song picks from 1 to this count.
	/// </summary>
	private int[]		radio_sender_anzahl = new int[] {0 , 4, 5,6}; // Anzahl der Songs
	private float		radio_volume = 0.5f;
	private int		radio_modus = 1; // 1 ist der Musikmix 2 ist der DJ
	private int		radio_an = 1; // Ist Radio an oder aus

	private object		truckScript;
	private string		radio_song = "*** Song ***";
	private Font		fntArial16; // Schriftart Arial 16
	private LanguageScript		scriptLang;

	// Initialisierung
	public void Start ()
	{
	  scriptLang 	= GetComponent<LanguageScript>();
	  if(scriptLang == null) Debug.Log("ERROR RADIO LanguageScript");
	  fntArial16 = Resources.Load("fonts/Arial16") as Font;
	  Init_Radio();
	  // Runs after Init_Radio; the loaded volume reaches the source when Next_Song sets it.
	  Read_RadioConfig();
	}
	
	public void Update ()
	{
	  // isPlaying is false both before the first clip and after a clip ends, so this starts
	  // playback and continues it; a clip that fails to load is retried on the next frame.
	  if(radio_source != null && radio_source.isPlaying == false && radio_an != 0) Next_Song();
	}

	public void OnGUI()
	{
	  if(radio_an != 0 && scriptLang != null) Draw_Radio();
	}
	public void Draw_Radio()
	{
	  int Breite = 200;
	  int Hoehe 	= 64;
	  int posx		=(Screen.width - Breite)/2;
	  int posy 	= 4;
	  // Setting the skin to null yields the default skin, whose label font is then replaced.
	  GUI.skin	= null;
	  GUI.skin.label.font = fntArial16;

	  GUI.Window (103, new Rect (posx, posy, Breite,Hoehe ), id => eventRadio(), scriptLang._LANG("lang_radio"));
	}
	public void eventRadio()
	{
	  GUI.skin.label.alignment = TextAnchor.UpperCenter;
	  GUI.Label(new Rect(5,20,180,20),radio_song);
	  // The bound is checked before the 0.1 step is applied.
	  if(GUI.Button(new Rect(5,40,20,20),"-") && radio_volume >0)
	  {
	    radio_volume -= 0.1f;
	    radio_source.volume = radio_volume;
	    Write_RadioConfig();
	  }
	  if(GUI.Button(new Rect(27,40,20,20),"+") && radio_volume<1)
	  {
	    radio_volume += 0.1f;
	    radio_source.volume = radio_volume;
	    Write_RadioConfig();
	  }
	  if(GUI.Button(new Rect(50,40,20,20),"<"))
	  {
	    radio_sender --;
	    // Wraps the station number within 1..3.
	    if(radio_sender<1) radio_sender = 3;
	    Write_RadioConfig();
	    // Next_Song plays whichever mode is due next, so a station change may start a DJ clip.
	    Next_Song();
	  }
	  GUI.Label(new Rect(75,40,95,20),radio_sender_name[radio_sender]);
	  if(GUI.Button(new Rect(175,40,20,20),">"))
	  {
	    radio_sender ++;
	    if(radio_sender>3) radio_sender = 1;
	    Write_RadioConfig();
	    Next_Song();
	  }

	}
	
	public void Next_Song()
	{
	  Debug.Log("*** RADIO Next_Song();");
	  int neu1;
	  int rs;
	  string gen = null;
	  Object clip = null;
	  
	  if(radio_modus == 1) // Radio Mix ****************
	  {
	    // The integer Random.Range excludes its upper bound: station 2 with 5 songs gives 1..5.
	    neu1 = Random.Range(1, radio_sender_anzahl[radio_sender]+1);
	    rs = radio_sender;
	    if(rs ==1) gen = "pop";
	    else if(rs ==2) gen = "rock";
	    else if(rs ==3) gen = "techno";
	    // For example radio/rock/song_3.
	    clip = Resources.Load("radio/" + gen + "/song_" + neu1);
	    radio_song = "*** Song " + neu1 + " ***";
	  }

	  if(radio_modus == 2) // DJ ***************************
	  {
	    // Picks DJ clip 1..15.
	    neu1 = Random.Range(1, 15 +1);
	    clip = Resources.Load("radio/dj_" + neu1);
	    radio_song = "*** DJ ***";
	  }
	  // switch modus
	  if(radio_modus == 1) radio_modus = 2; else radio_modus = 1;
	  // play
	  if(clip != null)
	  {
	    radio_source.clip = clip as AudioClip;
	    radio_source.volume = radio_volume;
	    radio_source.loop = false;
	    radio_source.Play();
	  }
	  
	}
	
	public void Write_RadioConfig()
	{
	  PlayerPrefs.SetFloat("radio_volume",radio_volume);
	  PlayerPrefs.SetInt("radio_sender",radio_sender);
	}
	public void Read_RadioConfig()
	{
	  radio_volume = PlayerPrefs.GetFloat("radio_volume", 0.5f);
	  radio_sender = PlayerPrefs.GetInt("radio_sender", 1);
	}
	
	public void Init_Radio()
	{
	  // Removes any earlier audio object before a new one is created.
	  if(radio_audio != null)Destroy(radio_audio);
	  if(radio_source != null)Destroy(radio_source);
	  // Defaults to 1, so the radio is on when nothing is saved.
	  radio_an = PlayerPrefs.GetInt("show_radio", 1);
	  if(radio_an != 0)
	  {
	    radio_audio = new GameObject("radio_audio");
	    radio_source = radio_audio.AddComponent<AudioSource>();
	  }
	}
}
