/*
 * Sits on truck and trailer colliders and passes clicks, collisions and joint breaks on to scripts
 * on the "_MAIN" object. Awake caches three components from it. A click on a truck part asks
 * Truck_Script to enter that truck by its number. A collision is sorted by the other object's
 * parent name into a category, which GameScript.Gerammt receives together with the relative
 * velocity.
 */
using UnityEngine;

[System.Serializable]
public class TruckTrailerColliderScript : MonoBehaviour {
	/// <summary>
	/// Any value other than 1 or 2 gives clicks no effect.
	/// </summary>
	public int this_typ = 0; //1=Truck , 2=Trailer
	public int this_truck_nr = 0;
	public int this_trailer_nr = 0;
	
	Truck_Script truck_script;
	GameScript gameScript;
	Environment_Script env_script;
	
	public void Awake () {
		// All three lookups rely on an object named "_MAIN" existing when Awake runs.
		truck_script=(Truck_Script)GameObject.Find("_MAIN").GetComponent(typeof(Truck_Script));
		gameScript=(GameScript)GameObject.Find("_MAIN").GetComponent(typeof(GameScript));
		env_script=(Environment_Script)GameObject.Find("_MAIN").GetComponent(typeof(Environment_Script));
	}
	
	public void OnMouseUp (){
		
		//Truck per Klick betreten
		if (this_typ==1) truck_script.Enter_Truck(this_truck_nr);  
		if (this_typ==2) Debug.Log("Klick Trailer ...");
	}

	public void OnTriggerEnter (Collider other) {
		string other_name;
		int anhaenger;
	}
	
	public void OnCollisionEnter (Collision collision) {
		// Only colliders that have a parent are sorted, because the parent's name is the key.
		if(collision.transform.parent==null) return;
		
		var pname=collision.transform.parent.name;
		var colli="";

		if(pname == "gebaeude")colli="gebaeude";
		if(pname == "laternen"){colli="laternen";env_script.Colli_Laterne(collision.gameObject);}
		if(pname == "passanten")colli="passanten";
		if(pname == "ampeln")colli="ampeln";
		if(pname == "pflanzen")colli="pflanzen";
		if(pname == "pylonen")colli="pylone";
		// The checks run in order and the last match wins. For example, a parent named "truck_2"
		// gives "truck". The length checks stop Substring from throwing on shorter names.
		if(pname.Length >= 8) if(pname.Substring(0,8) == "r_schild")colli="r_schild";
		if(pname.Length >= 5) if(pname.Substring(0,5) == "truck")colli="truck";
		if(pname.Length >= 7) if(pname.Substring(0,7) == "trailer")colli="trailer";
		if(pname.Length >= 4) if(pname.Substring(0,4) == "zaun")colli="zaun";
		
		if(colli!="" && gameScript!=null)gameScript.Gerammt(colli,collision.relativeVelocity);
		
		//Missions-Punkt abgelaufen
		if(collision.transform.name.Length >= 3) if(collision.transform.name.Substring(0,3)=="mp_") gameScript.Enter_MissionPunkt(this.gameObject,collision.gameObject);
	}//OnCollisionEnter
	
	public void OnJointBreak(float breakForce) {
	 Debug.Log("**** Joint Break");
	 // A broken joint on this object is reported to Truck_Script.Kupplung_Break.
	 truck_script.Kupplung_Break();
	}
}
