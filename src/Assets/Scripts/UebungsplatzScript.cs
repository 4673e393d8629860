/*
 * Builds and runs a driving practice yard. While the Start coroutine loads the scene, swaps
 * placeholder objects for prefabs and spawns vehicles, OnGUI shows only a scaled background image.
 * Once the `loading` flag clears, Update handles clicks on three bottom-right icons (help,
 * options, end) and lets a right click lock or unlock the free camera. The rectangles that
 * Draw_GUI draws and the ones Event_GUI hit-tests are computed separately from the same numbers,
 * so they must change together.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class UebungsplatzScript : MonoBehaviour {

	//Skriptreferenzen
	private  dynamic truckScript;
	private  dynamic scriptLang;
	private  dynamic scriptOptions;
	
	//Miniatur BeobachterKamera
	private  GameObject b_cam;
	private  RenderTexture b_cam_tex;
	
	private  string szene_skybox;
	
	//Mausbilder
	private  Texture2D bmpEnde;
	private  Texture2D bmpOptions;
	private  Texture2D bmpHilfe;
	
	private  bool loading=true;
	
	private  Texture2D hg_bild;
	private  Rect rectHG;
	
	private  bool cam_locked=false;
	
	public void Awake() {
	
		// The image index comes from PlayerPrefs and defaults to 1, so the texture loaded is gfx/1
		// unless another index was stored.
		var r = PlayerPrefs.GetInt("lade_bild",1);
		hg_bild = Resources.Load("gfx/" + r) as Texture2D;
		
		//Hintergrundbild skalieren
		var abMa = (float)Screen.width / (float)hg_bild.width;
		// Fills the screen and keeps the aspect ratio, centered. With a 1920x1080 screen and a
		// 1024x512 image, abMa is 1.875 and sH is 960. That is less than 1080, so skaliert becomes
		// 1.125, sW becomes 2160 and the rect starts at x=-120, y=0.
		var sH = (float)hg_bild.height*abMa;
		var skaliert = 1.0f;
		if (sH < Screen.height) {
			skaliert = Screen.height/sH;
			sH = Screen.height;
		} 
		
		var sW = Screen.width*skaliert;
		
		rectHG = new Rect((Screen.width-sW)/2,(Screen.height-sH)/2,sW,sH);
		
	}
	
	
	//Start
	public IEnumerator Start () {
		truckScript = GetComponent("Truck_Script");
		scriptLang = GetComponent("LanguageScript");
		scriptOptions = GetComponent("OptionScript");
		// `loading` stays true until the whole initialization coroutine finishes, so Update and
		// OnGUI only show the background until then.
		yield return StartCoroutine(Init_Uebungsplatz());
		loading = false;
		yield break;
	}
	
	//Update
	public void Update () {
		if (loading==false) {
			Event_GUI();
			
			//freie Mauspositions
			if (truckScript.akt_truck==0) {
				// The toggle only works when akt_truck is 0; each right click flips the lock and
				// pushes it to the camera components.
				if (Input.GetMouseButtonDown(1)==true) {
					if (cam_locked) {
						cam_locked=false;
					}
					else {
						cam_locked=true;
					}
					Debug.Log("Sperre_FPC "+cam_locked);
					Sperre_FPC(cam_locked);
				}
			}
		}	
	}
	
	public void OnGUI() {
		if (loading==true) {
			GUI.DrawTexture(rectHG,hg_bild);
		}
		else {
			Draw_Beobachter();
			Draw_GUI();
		}
	}
	
	
	//Szene initialisieren...
	 public IEnumerator Init_Uebungsplatz() {
		 
		 bmpEnde=Resources.Load(scriptLang.lang_pfad+"/icons/btn_ende") as Texture2D;
		 bmpOptions=Resources.Load(scriptLang.lang_pfad+"/icons/btn_optionen") as Texture2D;
		 bmpHilfe=Resources.Load(scriptLang.lang_pfad+"/icons/btn_hilfe") as Texture2D;
		 
		 GameObject szene = new GameObject("szene");
		 // The module is instantiated as a child of `szene`, so the collider pass below also
		 // covers every object in the loaded module.
		 Init_SzeneModul("uebungsplatz",szene);
		 
		 if (szene!=null) {
			Make_MeshCollider(szene.transform);
		 }	
		  
		 //Pylonen und Sperren
		 GameObject ppl = Resources.Load("3d/objekte/pylon") as GameObject;
		 // Each child whose name starts with the prefix is replaced by a fresh prefab with
		 // physics, at the same position and rotation.
		 Setze_Objekt(szene.transform, ppl, "pylone_");
		 GameObject spr = Resources.Load("3d/objekte/sperre") as GameObject;
		 Setze_Objekt(szene.transform, spr, "sperre_");
		  
		 // Position markers are made invisible and lose their colliders. The boundary keeps its
		 // collider, so it still blocks vehicles while unseen.
		 Hide_Objekt(szene.transform, "truck_pos"	,true);
		 Hide_Objekt(szene.transform,"trailer_pos",true);
		 Hide_Objekt(szene.transform,"grenze",false);
		 
		 // Unity's Destroy takes effect only at the end of the frame. Waiting lets the replaced
		 // placeholders and removed colliders disappear before vehicles spawn.
		 yield return new WaitForFixedUpdate();
		 
		 //Trucks
		 yield return truckScript.Init_KomplettZug(2,0,"machine_6","truck_pos1",1.6f);
		 yield return truckScript.Init_KomplettZug(4,0,"tank_1","truck_pos2",1.6f);
		 yield return truckScript.Init_KomplettZug(3,0,"yacht_2","truck_pos3",1.6f);
		 yield return truckScript.Init_KomplettZug(6,0,"windfluegel","truck_pos4",1.6f);
		 yield return truckScript.Init_KomplettZug(5,0,"lok_01","truck_pos5",1.6f);
		 yield return truckScript.Init_KomplettZug(0,1,"machine_6","trailer_pos1",1.6f);
		 yield return truckScript.Init_KomplettZug(0,2,"tank_1","trailer_pos2",1.6f);
		 yield return truckScript.Init_KomplettZug(0,3,"yacht_2","trailer_pos3",1.6f);
		 yield return truckScript.Init_KomplettZug(0,4,"windfluegel","trailer_pos4",1.6f);
		 yield return truckScript.Init_KomplettZug(0,5,"lok_01","trailer_pos5",1.6f);

		 
		 
		 dynamic Env = GetComponent("Environment_Script");
		 Env.Init_Environment();
		 
		 var start_pos = GameObject.Find("start_pos");
		 // The player starts 3 units above the start marker, facing yaw 0; the marker is then
		 // destroyed.
		 var p = start_pos.transform.position+new Vector3(0,3,0);
		 truckScript.FPC.transform.position = p;
		 truckScript.FPC.transform.eulerAngles = new Vector3(0,0,0);
		 Destroy(start_pos);
		 Env.Add_Skybox_Kamera(truckScript.FPC_camera);
		 Env.Add_Skybox_Kamera(truckScript.truck_camera);
		
		 
		 truckScript.Init_Zielfeld("zielfeld");
		 truckScript.Init_Tankpunkte();

		 
		 
		 yield break;
		 
	 }
	
	
	//Objekte in Szene einbauen
	public void Setze_Objekt(Transform obj, GameObject was, string wo) {
	
       
		
		// The scan recurses through the whole hierarchy. A matched child's subtree is still
		// scanned, because Destroy is deferred.
		foreach (Transform i in obj) {
       		// The length check prevents Substring from throwing on names shorter than the prefix.
       		if (i.name.Length >= wo.Length && i.name.Substring(0,wo.Length)==wo) {
          		 Vector3 pos = i.transform.position;
          		 Vector3 rot = i.transform.rotation.eulerAngles;
		 
		  		//Alte Objekte löschen
		        Destroy(i.gameObject);
		        
		        //Neues Objekt einbauen
		        var instObj = Instantiate(was, Vector3.zero,Quaternion.identity) as GameObject;
		        instObj.AddComponent(typeof(BoxCollider));
		        instObj.transform.position = pos + new Vector3(0,0.1f,0);
		        // The new object sits 0.1 higher than the placeholder and is turned 180 degrees
		        // around the vertical axis.
		        instObj.transform.eulerAngles = rot + new Vector3(0,180,0);
		        
			    instObj.AddComponent(typeof(Rigidbody));     
		        
       		}
       		Setze_Objekt(i,was,wo); 
		}
	
	}
	
	//Objekt aus Szene entfernen
	public void Hide_Objekt(object obj, string was, bool destroy_collider) {
		// Same recursive prefix match as Setze_Objekt. Matches are only hidden, never removed, and
		// their collider is removed only when destroy_collider is true.
		foreach (Transform i in (IEnumerable)obj) {
       		if (i.name.Length >= was.Length && i.name.Substring(0,was.Length)==was) {
		  		//Objekte ausblenden
		  		Debug.Log("Destroy "+i.name);
		        
		        if (i.renderer!= null) {
		      		i.renderer.enabled = false;
		      	}
		      	
		      	if (i.collider!= null) {
		      		if (destroy_collider) {
		        		Destroy(i.collider);
		        	}
		      	}
		        
       		}
       		Hide_Objekt(i,was,destroy_collider); 
		}
	}
	
	//GUI Buttons
	public void Draw_GUI() {
		// The icons are 100-pixel squares along the bottom edge: help, then options, then end at
		// the right edge.
		int w = 100;

		if (bmpHilfe!=null) 
			GUI.Label(new Rect(Screen.width-(w*3),Screen.height-w,w,w),bmpHilfe);
		if (bmpOptions!=null) 
			GUI.Label(new Rect(Screen.width-(w*2),Screen.height-w,w,w),bmpOptions);
		if (bmpEnde!=null)  
			GUI.Label(new Rect(Screen.width-(w),Screen.height-w,w,w),bmpEnde); 
	}
	
	public void Event_GUI() {
		if (Input.GetButtonDown("Fire1")) {
			string b = string.Empty;
			int w = 100;
			// These rects must match Draw_GUI. They don't overlap, so at most one button name is
			// set per click.
			if (MausRect(new Rect(Screen.width-(w*3),Screen.height-w,w,w))==true) b="hilfe";
			if (MausRect(new Rect(Screen.width-(w*2),Screen.height-w,w,w))==true) b="options";
			if (MausRect(new Rect(Screen.width-(w*1),Screen.height-w,w,w))==true) b="ende";
			
			if (b =="hilfe") {
				//Hilfe aufrufen
				dynamic hs = GetComponent("HilfeScript");
				if (hs!=null)
					hs.Init_Hilfe();
			}
			
			if (b =="options") {
				//Optionen aufrufen
				scriptOptions.Init_Options();
			}
			
			if (b =="ende") {
				//Spiel beenden
				Application.LoadLevel("main_menu");
			}
			
		}
	}
	
	//Miniaturkamera (Beobachterkamera) initialisieren
	 public void Init_BeobachterKamera() {
		 b_cam = new GameObject("beobachter_cam");
		 b_cam.AddComponent(typeof(Camera));
		 b_cam.AddComponent(typeof(MiniCamScript));
		  //Kamera noch nicht ausgeben
		 b_cam.camera.depth = -10;
		 b_cam.transform.position = new Vector3(0,10,0);
		 
		 //Kamerabild als RenderTexture einbauen
		 b_cam_tex = new RenderTexture(256,128,32);
		 b_cam.camera.targetTexture = b_cam_tex;
	 }
	 
	 //Miniaturkamera (Beobachterkamera) anzeigen
	 public void Draw_Beobachter() {
	 	if (b_cam==null) return;
		int w = 300;
		// The preview is a 300x150 box 5 pixels in from the bottom-right corner. OnGUI draws it
		// before the icons, so the icons appear on top.
		int x = Screen.width-(w)-5;
		int y = Screen.height-(w/2)-5;
		GUI.Label(new Rect(x,y,w,w/2),b_cam.camera.targetTexture);
	}
	 
	 //Szenenmodule laden
	 public void Init_SzeneModul(string was, GameObject par) {
		 var szene = Instantiate(Resources.Load("szene/"+was+"/"+was),transform.position, Quaternion.identity) as GameObject;
		 szene.transform.parent = par.transform;
		 // Each module prefab is scaled up 100 times and renamed to its module name.
		 szene.transform.localScale = new Vector3(100,100,100);
		 szene.name = was;
		 Debug.Log("Init Szene "+was+" ...");
	 }
	 
	 //Objekte mit Meshcollider ausrüsten...
	 public void Make_MeshCollider(object obj) {
	 	  
		 // Every descendant that has a MeshRenderer gets a MeshCollider, except "ausstieg" and
		 // anything whose name starts with "truck_pos".
		 foreach (Transform i in (IEnumerable)obj) {
		 		if (i.GetComponent(typeof(MeshRenderer))!=null) {
		 		
		 			bool make_it=true;
		 			
		 			if (i.name=="ausstieg") make_it=false;
		 			if ((i.name.Length>=9) && (i.name.Substring(0,9)=="truck_pos")) make_it=false;
		 			if (make_it) {
		 	   			i.gameObject.AddComponent(typeof(MeshCollider));
		 			} 
		 		}  
		 		Make_MeshCollider(i);
        }  
	 }
	 
	 
	//Kamerasteuerung sperren
	public void Sperre_FPC(object zustand) {
		dynamic gesperrt = zustand;
		
		// The same lock value goes to the player's MouseLook, its SpielerScript and the camera's
		// MouseLook, so they stay consistent.
		truckScript.FPC.GetComponent("MouseLook").cam_locked= gesperrt;
  		truckScript.FPC.GetComponent("SpielerScript").cam_locked = gesperrt;
        truckScript.FPC_camera.GetComponent("MouseLook").cam_locked = gesperrt;
        
	}
	
	
	
	public bool MausRect(Rect r) {
		float mx = Input.mousePosition.x;
		// Input's y grows upward, while GUI rects measure from the top. With a height of 1080, a
		// mouse y of 50 becomes 1030. The comparisons are strict, so a click exactly on an edge
		// misses.
		float my = Mathf.Abs(Input.mousePosition.y - Screen.height);
		if ((mx>r.x) && (mx<(r.x+r.width)) && (my>r.y) && (my<(r.y+r.height))) {
			return true;
		}
		else {
			return false;
		}
	}
	
}
