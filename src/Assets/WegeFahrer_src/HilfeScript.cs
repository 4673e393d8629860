/*
 * Shows an in-game help window whose pages are text assets loaded from a language-specific folder
 * and drawn over a background image. Init_Hilfe opens the window and locks the player's camera.
 * OnGUI then redraws the window on every GUI pass while winHilfe is set, and the topic buttons
 * swap hilfe_text through GetHilfeText. The quit button unlocks the camera and clears winHilfe.
 * Sibling components on the same object supply the language path, the localized labels and the
 * truck's camera objects.
 */
using UnityEngine;
using System;

[System.Serializable]
public class HilfeScript : MonoBehaviour {

	public GUISkin hilfeSkin;
	
	private string hilfe_text;
	private int hilfe_seite = 1;
	private bool winHilfe = false;
	private Texture2D bmpHilfeSeite;
	
	/// <summary>
	/// Both fields are looked up by component name at runtime, so every member access on them is
	/// late-bound and only fails when it is reached.
	/// </summary>
	private dynamic scriptLang;
	private dynamic scriptTruck;

	private Font fntArial32;

	void  Start(){
		scriptLang      = GetComponent("LanguageScript");
		scriptTruck     = GetComponent("Truck_Script");
			
	  fntArial32      = (Font)(Resources.Load("fonts/Arial32"));
	}
	
	void  OnGUI(){
		if (winHilfe) GUI_Hilfe();
	}

	public void  Init_Hilfe(){
		hilfe_seite = 1;
		winHilfe = true;
		Sperre_FPC(true);
	
		// The background path is built from the language path, so each language folder carries its
		// own image.
		bmpHilfeSeite = (Texture2D)Resources.Load((string)(scriptLang.lang_pfad + "/hilfe/hg"));
	
		GetHilfeText("hilfe_allgemein");
	}

	public void  GUI_Hilfe() {
		GUI.skin = null;
		GUI.skin = hilfeSkin;
		GUI.skin.label.font = fntArial32;
		GUI.skin.label.alignment = TextAnchor.UpperLeft;

		// Centres the fixed 500x450 window; for example, on a 1280x720 screen it starts at x=390,
		// y=135.
		var x = (Screen.width - 500) / 2;
		var y = (Screen.height - 450) / 2;
		
		GUI.Window( 23, new Rect( x, y, 500, 450 ), id => eventHilfe(), "");
		
	}
	
	public void eventHilfe() {
		GUI.contentColor =  Color.white;
		
		if ( GUI.Button(new Rect(10, 10, 92, 20), scriptLang._LANG("lang_help_start")) ) GetHilfeText("hilfe_allgemein");
		if ( GUI.Button(new Rect(107, 10, 92, 20), scriptLang._LANG("lang_help_career")) ) GetHilfeText("hilfe_karriere");
		if ( GUI.Button(new Rect(204, 10, 92, 20), scriptLang._LANG("lang_help_highscore")) ) GetHilfeText("hilfe_highscore");
		if ( GUI.Button(new Rect(301, 10, 92, 20), scriptLang._LANG("lang_help_mission") + " 1") ) GetHilfeText("hilfe_mission");
		if ( GUI.Button(new Rect(398, 10, 92, 20), scriptLang._LANG("lang_help_mission") + " 2") ) GetHilfeText("hilfe_mission2");
    
		if ( GUI.Button(new Rect(10, 40, 92, 20), scriptLang._LANG("lang_help_steering")) ) GetHilfeText("hilfe_steuerung");
		if ( GUI.Button(new Rect(107, 40, 92, 20), scriptLang._LANG("lang_help_mouse")) ) GetHilfeText("hilfe_maus");
		if ( GUI.Button(new Rect(204, 40, 92, 20), scriptLang._LANG("lang_help_refuel")) ) GetHilfeText("hilfe_tanken");
		if ( GUI.Button(new Rect(301, 40, 92, 20), scriptLang._LANG("lang_help_profile")) ) GetHilfeText("hilfe_profile");
		if ( GUI.Button(new Rect(398, 40, 92, 20), scriptLang._LANG("lang_help_keys")) ) GetHilfeText("hilfe_tasten");
		
		if ( bmpHilfeSeite != null ) GUI.Label(new Rect(10, 70, 480, 340), bmpHilfeSeite);
		
		GUI.contentColor =  Color.black;
		
		if ( hilfe_text != "" ) GUI.Label(new Rect(15, 90, 460, 340), hilfe_text);

		GUI.contentColor =  Color.white;
		
		if ( GUI.Button(new Rect(150, 420, 200, 20), scriptLang._LANG("lang_quit")) ) {
			Sperre_FPC(false);
			winHilfe = false;
		}
		
	}

	public void GetHilfeText(object was) {
		var pfad = scriptLang.lang_pfad + "/hilfe/" + was;
		var hilfe_datei = (TextAsset)Resources.Load((string)pfad);
		
		// If the asset is missing, the previously loaded page text stays on screen.
		if ( hilfe_datei != null ){
			hilfe_text = hilfe_datei.text;
			// Removing carriage returns leaves only line feeds as the line breaks.
			hilfe_text = hilfe_text.Replace("\r", "");
		}
	}

	public void Sperre_FPC(object zustand) {
		// Without a truck component nothing is locked; true locks and false frees all three camera
		// scripts.
		if (scriptTruck != null){
			scriptTruck.FPC.GetComponent("MouseLook").cam_locked = (dynamic)zustand;
			scriptTruck.FPC.GetComponent("SpielerScript").cam_locked = (dynamic)zustand;
			scriptTruck.FPC_camera.GetComponent("MouseLook").cam_locked = (dynamic)zustand;
		}
	}
 }
