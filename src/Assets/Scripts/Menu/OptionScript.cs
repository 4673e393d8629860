/*
 * Shows a window of six on/off switches once Init_Options opens it. Each switch starts from its
 * PlayerPrefs key, and only a stored 1 counts as on, with 1 taken where the key is missing. OK
 * writes all six back as 1 or 0, then calls on the Environment_Script, RadioScript and
 * Truck_Script of the same object, where present, to apply them. Sperre_FPC on HilfeScript gets
 * true on opening and false on OK.
 */
using UnityEngine;

// Optionen-Fenster: Baeume, Ampeln, Laternen, Passanten, Radio und Rueckspiegel an/aus.
// OK schreibt die PlayerPrefs und wendet sie an.
[System.Serializable()]
public class OptionScript : MonoBehaviour {
	private bool winOptionen = false;
	/// <summary>
	/// opt_name, opt_text and opt_an are matched by index, so all three must keep the same length
	/// and order.
	/// </summary>
	private string[] opt_name = { "show_baeume", "show_ampeln", "show_lampen", "show_passant", "show_radio", "show_rueckspiegel" };
	private string[] opt_text = { "lang_opt_trees", "lang_opt_traffic_lights", "lang_opt_lamps", "lang_opt_passers", "lang_opt_radio", "lang_opt_mirrors" };
	private bool[] opt_an = new bool[6];

	private LanguageScript scriptLang;
	private HilfeScript scriptHilfe;

	public void Start () {
		scriptLang = (LanguageScript)GetComponent("LanguageScript");
		scriptHilfe = (HilfeScript)GetComponent("HilfeScript");
	}

	void OnGUI () {
		// The window is centred at 300 by 260, so on a 1024 by 768 screen its corner lands at 362,
		// 254.
		if (winOptionen) GUI.Window(24, new Rect((Screen.width - 300) / 2, (Screen.height - 260) / 2, 300, 260), id => eventOptionen(), scriptLang._LANG("lang_options"));
	}

	public void Init_Options () {
		for (int i = 0; i < opt_an.Length; i++) opt_an[i] = PlayerPrefs.GetInt(opt_name[i], 1) == 1;
		winOptionen = true;
		if (scriptHilfe != null) scriptHilfe.Sperre_FPC(true);
	}

	public void eventOptionen () {
		for (int i = 0; i < opt_an.Length; i++)
			opt_an[i] = GUI.Toggle(new Rect(20, 30 + i * 30, 260, 20), opt_an[i], scriptLang._LANG(opt_text[i]));
		if (GUI.Button(new Rect(100, 225, 100, 20), scriptLang._LANG("lang_ok"))) {
			for (int i = 0; i < opt_an.Length; i++) PlayerPrefs.SetInt(opt_name[i], opt_an[i] ? 1 : 0);
			Environment_Script env = (Environment_Script)GetComponent("Environment_Script");
			if (env != null) env.Draw_Objekte();
			RadioScript radio = (RadioScript)GetComponent("RadioScript");
			if (radio != null) radio.Init_Radio();
			Truck_Script truck = (Truck_Script)GetComponent("Truck_Script");
			if (truck != null) truck.Setze_Rueckspiegel(PlayerPrefs.GetInt("show_rueckspiegel", 1));
			if (scriptHilfe != null) scriptHilfe.Sperre_FPC(false);
			winOptionen = false;
		}
	}
}
