/*
 * Shows an end-screen image across a 700×500 window and reacts when the left mouse button is
 * released over two fixed areas: one opens a web page and the other quits. Start loads the texture
 * and sets the resolution that the hard-coded rectangles expect. OnGUI draws the image on every
 * GUI pass, and Update tests clicks through MausRect. Klang builds a named object that plays a
 * clip from Resources.
 */
using UnityEngine;

[System.Serializable]
public class SplashEndeScript : MonoBehaviour {


	private Texture2D bmpEndeSplash;


		
	public void Start(){
		
		var sprache= PlayerPrefs.GetString("language");
		
		bmpEndeSplash=(Texture2D) Resources.Load("demo_endscreen");
		
		Screen.SetResolution(700,500,false);
	}
	
	public void Update () {
		
		if(Input.GetKeyUp("mouse 0")){

			//Link
			if(MausRect(new Rect(103, 395, 420, 45))){
				 
				Debug.Log("www.blastworks-game.example");
				Application.OpenURL("http://www.blastworks-game.example");
			
			}
			
			//Beenden
			if(MausRect(new Rect(573, 442, 107, 45)))Application.Quit();
			 	
		}	
	}
	
	public void  OnGUI (){

		// Setting the skin to null brings back Unity's default skin, whose label margins and
		// padding GUI_EndeSplash then sets to zero so the image sits at 0,0.
		GUI.skin=null;
		
		GUI_EndeSplash();
			
	}//OnGUI

	
	public void GUI_EndeSplash () {
						
		GUI.skin.label.margin.right=0;GUI.skin.label.margin.left=0;
		GUI.skin.label.margin.top=0;GUI.skin.label.margin.bottom=0;
		GUI.skin.label.padding.top=0;GUI.skin.label.padding.bottom=0;
		GUI.Label(new Rect(0, 0, 700, 500),bmpEndeSplash);
		
		
	}//GUI_EndeSplash

//Maus-Klick im Rect ?

public bool  MausRect ( Rect r   ){

	float x;float y;
	
	x=Input.mousePosition.x;
	
	y=Input.mousePosition.y;
	// Mouse y counts up from the bottom, while GUI rects count down from the top. With a height of
	// 500, a mouse y of 80 becomes 420.
	y=Mathf.Abs(y-Screen.height); //y-Wert ist bottom-up statt Top-Down 
	
	// The comparisons are strict, so a click exactly on an edge counts as outside.
	if(x>r.x && x<(r.x+r.width) && y>r.y && y<(r.y + r.height)) return true; else return false;

}
	
//------ Audio-Objekt erstellen / abspielen ---------

public AudioSource  Klang  ( object datei, object loop_an   ){

	AudioSource aAudio=null;

 //Objekt gibt es schon....
if (GameObject.Find("sound_"+datei)){
	}
else
{
	AudioClip cAudio=null;
 
	var goAudio =new GameObject("sound_"+datei);
	var aAudioSource = (AudioSource)(goAudio.AddComponent(typeof (AudioSource)));
 
	if( aAudioSource ){
 
		cAudio=(AudioClip)Resources.Load("sound/"+datei);
 
		if (cAudio!=null){
 
			aAudioSource.clip = cAudio;
			float pitch_wert=1.00f;
			aAudioSource.pitch= pitch_wert;
			aAudioSource.volume=1.00f;
	        aAudioSource.loop = (bool)loop_an;	
			aAudioSource.Play();
				
			Debug.Log("Klang: "+datei+" pitch: "+pitch_wert);					
			
			// A non-looping sound's object is destroyed after the clip length. A looping one stays
			// and blocks any new sound under that name.
			if((bool)loop_an)	{} else GameObject.Destroy(goAudio, cAudio.length );
			}//AudioClip exist ?
	}
			
	// The source is returned whether or not the clip loaded.
	aAudio=aAudioSource;
	
}//else - Objekt gibt es schon....
	return aAudio;
}


}
