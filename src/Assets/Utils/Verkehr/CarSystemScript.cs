/*
 * Drives simple traffic in which cars follow looping waypoint routes found in the scene.
 * Init_CarSystem walks the hierarchy under "szene" and registers each object whose name starts
 * with "route" as a numbered route with a measured length. It then spawns one car per route at a
 * random distance along it. Each frame, Update_Cars moves every car toward its next waypoint and
 * switches to the following one on arrival. Route and car data live in parallel arrays indexed
 * from 1, with slot 0 unused. CarColliderScript writes stop times into car_stop_timer, and this
 * class clears them.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
[System.Serializable]
public  class CarSystemScript : MonoBehaviour
{
	/// <summary>
	/// Capacity of the route arrays; because numbering starts at 1, at most 99 routes fit.
	/// </summary>
	private  	int 	max_routen = 100;
	private  	int[] 	route_ccount;
	private  	int[] 	route_km;
	private  	string[] 	route_name;
	private  	int 	anzahl_routen = 0;
	/// <summary>
	/// Capacity of the car arrays; as with routes, slot 0 is unused, so at most 99 cars fit.
	/// </summary>
	private  	int 	max_car = 100;
	private  	GameObject[] 	car_mesh;
	private  	int[] 	car_route_nr;
	private  	GameObject[] 	car_next_wp;
	private  	int[] 	car_wp_nr;
	private  	float[] 	car_last_entf;
	private  	bool[] 	car_collide;
	/// <summary>
	/// Per car: 0 while driving, otherwise the Time.time at which the car may move again.
	/// </summary>
	public  	float[] 	car_stop_timer;
	private  	int 	anzahl_car = 0;
	private  	float 	car_speed = 6.0F;
	private  	float 	car_timer = 0.0F;
	
	public CarSystemScript()
	{
		route_ccount = new int[max_routen];
		route_km = new int[max_routen];
		route_name = new string[max_routen];
		car_mesh = new GameObject[max_car];
		car_route_nr = new int[max_car];
		car_next_wp = new GameObject[max_car];
		car_wp_nr = new int[max_car];
		car_last_entf = new float[max_car];
		car_collide = new bool[max_car];
		car_stop_timer = new float[max_car];
	}
	
	public virtual  void Update()
	{
		Update_Cars();
	}
	
	public virtual  void Update_Cars()
	{
		if( Time.time > car_timer )
		{
			car_timer = Time.time + 1.0F;
		}
		{
			int autocnt = anzahl_car;
			int autox = 1;
			// Visits slots 1 to anzahl_car; before any car is spawned the count is 0 and nothing
			// moves.
			while( autox <= autocnt )
			{
				// A stopped car stays put until its timer has passed; the timer is then cleared
				// and the car drives again from the next frame.
				if( car_stop_timer[autox] != 0 )
				{
					if( Time.time > car_stop_timer[autox] )
					{
						car_stop_timer[autox] = 0;
					}
				}
				else if( car_next_wp[autox] != null )
				{
					// Cars without a next waypoint are skipped, which includes a car whose
					// placement found no position. Cars move along their local x axis at car_speed
					// units per second, so that axis must point at the waypoint.
					car_mesh[autox].transform.Translate( car_speed*Time.deltaTime, 0, 0 );
					float entfernung = Vector3.Distance( car_mesh[autox].transform.position, car_next_wp[autox].transform.position ) ;
					// Within 2 units counts as arrival. The car then advances to the next
					// waypoint, wrapping from the last one (route_ccount) back to p1, so routes
					// loop.
					if( entfernung < 2 )
					{
						int wpcnt = route_ccount[car_route_nr[autox]];
						car_wp_nr[autox] = car_wp_nr[autox] + 1;
						if( car_wp_nr[autox] > wpcnt )
						{
							car_wp_nr[autox] = 1;
						}
						string routenam = route_name[car_route_nr[autox]];
						// Waypoints are looked up by path, e.g. "route_2/p5", using the names
						// Make_Route assigned.
						car_next_wp[autox] = GameObject.Find( routenam + "/p" + car_wp_nr[autox] );
						if( car_next_wp[autox] == null )
						{
							Debug.Log( "ALARM - kein next WP fuer Car " + autox );
						}
						else
						{
							car_mesh[autox].transform.LookAt( car_next_wp[autox].transform ) ;
							// LookAt aims local z at the target; taking 90 degrees off the yaw
							// swings local x onto that direction, the axis Translate drives along.
							float ydeg = car_mesh[autox].transform.rotation.eulerAngles.y - 90 ;
							Quaternion rotation = car_mesh[autox].transform.rotation;
							Vector3 euler = rotation.eulerAngles;
							euler.y = ydeg;
							rotation.eulerAngles = euler;
							car_mesh[autox].transform.rotation = rotation;
							car_last_entf[autox] = Vector3.Distance( car_mesh[autox].transform.position, car_next_wp[autox].transform.position ) ;
						}
					}
					else
					{
						// The car is re-aimed every frame, then pitch and roll are zeroed so it
						// stays level even when the waypoint is higher or lower.
						car_mesh[autox].transform.LookAt( car_next_wp[autox].transform ) ;
						float ydeg = car_mesh[autox].transform.rotation.eulerAngles.y - 90 ;
						Quaternion rotation_0 = car_mesh[autox].transform.rotation;
						Vector3 euler_0 = rotation_0.eulerAngles;
						euler_0.y = ydeg;
						rotation_0.eulerAngles = euler_0;
						car_mesh[autox].transform.rotation = rotation_0;
						{
							Quaternion rotation_1 = car_mesh[autox].transform.rotation;
							Vector3 euler_1 = rotation_1.eulerAngles;
							euler_1.x = 0;
							rotation_1.eulerAngles = euler_1;
							car_mesh[autox].transform.rotation = rotation_1;
						}
						{
							Quaternion rotation_2 = car_mesh[autox].transform.rotation;
							Vector3 euler_2 = rotation_2.eulerAngles;
							euler_2.z = 0;
							rotation_2.eulerAngles = euler_2;
							car_mesh[autox].transform.rotation = rotation_2;
						}
						car_last_entf[autox] = entfernung;
					}
				}
				++autox;
			}
		}
	}
	
	/// <summary>
	/// Aims car 1 at its next waypoint as Update_Cars does and makes that waypoint visible; car 1
	/// must exist and have a next waypoint.
	/// </summary>
	public virtual  void CarTest()
	{
		Debug.Log( "*** CarTest() " ) ;
		int autox = 1;
		car_next_wp[autox].renderer.enabled = true;
		car_mesh[autox].transform.LookAt( car_next_wp[autox].transform ) ;
		float ydeg = car_mesh[autox].transform.rotation.eulerAngles.y - 90 ;
		Quaternion rotation = car_mesh[autox].transform.rotation;
		Vector3 euler = rotation.eulerAngles;
		euler.y = ydeg;
		rotation.eulerAngles = euler;
		car_mesh[autox].transform.rotation = rotation;
		{
			Quaternion rotation_0 = car_mesh[autox].transform.rotation;
			Vector3 euler_0 = rotation_0.eulerAngles;
			euler_0.x = 0;
			rotation_0.eulerAngles = euler_0;
			car_mesh[autox].transform.rotation = rotation_0;
		}
		{
			Quaternion rotation_1 = car_mesh[autox].transform.rotation;
			Vector3 euler_1 = rotation_1.eulerAngles;
			euler_1.z = 0;
			rotation_1.eulerAngles = euler_1;
			car_mesh[autox].transform.rotation = rotation_1;
		}
		car_last_entf[autox] = Vector3.Distance( car_mesh[autox].transform.position, car_next_wp[autox].transform.position ) ;
	}
	
	public virtual  void Info( string was )
	{
		Debug.Log( "*** CarSystem: " + was ) ;
		Debug.Log( "*** Zustand " + car_collide[39] ) ;
	}
	
	public virtual  void Init_CarSystem()
	{
		anzahl_routen = 0;
		// Every route must lie somewhere below the "szene" object.
		GameObject route_Go = GameObject.Find( "szene" );
		Make_Routen( route_Go.transform );
		{
			int route_x = 1;
			int route_cnt = anzahl_routen;
			while( route_x <= route_cnt )
			{
				int km_stand1 = route_km[route_x];
				// The start distance is drawn from 1 up to, but excluding, route length minus 50:
				// a 300-unit route starts its car between 1 and 249 units in.
				Make_Car( route_x, UnityEngine.Random.Range( 1, km_stand1 - 50 ) );
				++route_x;
			}
		}
	}
	
	/// <summary>
	/// Depth-first walk over all descendants. A child named "route..." is registered, and the walk
	/// still descends into every child.
	/// </summary>
	public virtual  void Make_Routen( object obj )
	{
		System.Collections.IEnumerator enumerator = UnityRuntimeServices.GetEnumerator( obj );
		while( enumerator.MoveNext() )
		{
			Transform child = (Transform)enumerator.Current;
			if( (child.name.Length >= 5 && child.name.Substring( 0, 5 ) == "route" ) )
			{
				Make_Route( child );
				UnityRuntimeServices.Update( enumerator, child );
			}
			Make_Routen( child );
			UnityRuntimeServices.Update( enumerator, child );
		}
	}
	
	public virtual  void Make_Route( object obj )
	{
		Transform route_trans = (Transform)obj;
		// Routes are numbered from 1 and renamed "route_N" for later path lookups. The child count
		// becomes the waypoint count, so the children must be named p1 to pN.
		anzahl_routen = anzahl_routen + 1;
		route_trans.name = "route_" + anzahl_routen;
		route_name[anzahl_routen] = route_trans.name;
		route_ccount[anzahl_routen] = route_trans.childCount;
		System.Collections.IEnumerator enumerator = UnityRuntimeServices.GetEnumerator( obj );
		while( enumerator.MoveNext() )
		{
			Transform child = (Transform)enumerator.Current;
			// Cuts each name at the first dot, so "p3.001" becomes "p3". Waypoints are hidden and
			// lose their colliders so cars cannot hit them.
			string[] name_parts = child.name.Split( '.' );
			UnityRuntimeServices.Update( enumerator, child );
			child.name = name_parts[0];
			UnityRuntimeServices.Update( enumerator, child );
			child.renderer.enabled = false;
			UnityRuntimeServices.Update( enumerator, child );
			UnityEngine.Object.Destroy( child.collider );
			UnityRuntimeServices.Update( enumerator, child );
		}
		int km_stand = Berechne_KM( route_trans.name );
		route_km[anzahl_routen] = km_stand;
	}
	
	public virtual  void Make_Car( object route_nr, object km_stand )
	{
		anzahl_car = anzahl_car + 1;
		// Picks model car_01 to car_14, since the int overload of Random.Range excludes its upper
		// bound and "d2" pads to two digits. The car is scaled by 8 and gets a small box collider,
		// a mass-10 rigidbody and a CarColliderScript holding its slot number; it is then placed
		// on its route.
		int nr = UnityEngine.Random.Range( 1, 15 );
		object o_res = Resources.Load( "verkehr/autos/car_" + nr.ToString( "d2" ) );
		car_mesh[anzahl_car] = (GameObject)(UnityEngine.Object.Instantiate( (UnityEngine.Object)(o_res), transform.position, Quaternion.identity ));
		car_mesh[anzahl_car].name = "car_" + anzahl_car;
		int size = 8;
		car_mesh[anzahl_car].transform.localScale = new Vector3( size, size, size ) ;
		car_route_nr[anzahl_car] = Convert.ToInt32( route_nr );
		car_mesh[anzahl_car].AddComponent( typeof(BoxCollider) );
		((BoxCollider)car_mesh[anzahl_car].collider).size = new Vector3( 0.5F, 0.2F, 0.2F ) ;
		((BoxCollider)car_mesh[anzahl_car].collider).center = new Vector3( 0, 0.1F, 0 ) ;
		car_mesh[anzahl_car].AddComponent( typeof(Rigidbody) );
		car_mesh[anzahl_car].rigidbody.mass = 10;
		car_mesh[anzahl_car].AddComponent( typeof(CarColliderScript) );
		RuntimeServices.SetProperty( car_mesh[anzahl_car].GetComponent( typeof(CarColliderScript) ), "car_nr", anzahl_car );
		car_collide[anzahl_car] = false;
		car_stop_timer[anzahl_car] = 0;
		SetKMPos( anzahl_car, route_nr, km_stand );
	}
	
	public virtual  void SetKMPos( object car_nr, object route_nr, object km_stand )
	{
		GameObject new_car_mesh = car_mesh[Convert.ToInt32( car_nr )];
		int routecount = route_ccount[Convert.ToInt32( route_nr )];
		string routename = route_name[Convert.ToInt32( route_nr )];
		// Walks segments p1→p2→… adding truncated lengths until the total exceeds km_stand. With
		// segments 30 and 40 and km_stand 50, the total reaches 30, then 70 at p3, leaving a rest
		// of 20. If the total never exceeds km_stand, the car keeps a null next waypoint and never
		// moves.
		int km_stand_berechnet = 0;
		GameObject meshgo_last = GameObject.Find( routename + "/p1" );
		{
			int wp_x = 2;
			int wp_cnt = routecount;
			while( wp_x <= wp_cnt )
			{
				GameObject meshgo = GameObject.Find( routename + "/p" + wp_x );
				km_stand_berechnet = (int)(km_stand_berechnet + Vector3.Distance( meshgo_last.transform.position, meshgo.transform.position ) );
				if( RuntimeServices.ToBool( RuntimeServices.InvokeBinaryOperator( "op_GreaterThan", km_stand_berechnet, km_stand) ) )
				{
					object km_rest = RuntimeServices.InvokeBinaryOperator( "op_Subtraction", km_stand_berechnet, km_stand);
					new_car_mesh.transform.position = meshgo.transform.position;
					new_car_mesh.transform.LookAt( meshgo_last.transform ) ;
					// Standing on the waypoint and facing back toward the previous one, moving
					// forward by the overshoot puts the car exactly km_stand along the route (20
					// units before p3 in the example).
					new_car_mesh.transform.Translate( 0, 0, Convert.ToSingle( km_rest ) );
					new_car_mesh.transform.LookAt( meshgo.transform ) ;
					// The waypoint just passed in the count becomes the target, so the car drives
					// on toward it.
					car_next_wp[Convert.ToInt32( car_nr )] = meshgo;
					car_wp_nr[Convert.ToInt32( car_nr )] = wp_x;
					float ydeg = new_car_mesh.transform.rotation.eulerAngles.y - 90 ;
					Quaternion rotation = new_car_mesh.transform.rotation;
					Vector3 euler = rotation.eulerAngles;
					euler.y = ydeg;
					rotation.eulerAngles = euler;
					new_car_mesh.transform.rotation = rotation;
					car_last_entf[Convert.ToInt32( car_nr )] = Vector3.Distance( car_mesh[Convert.ToInt32( car_nr )].transform.position, car_next_wp[Convert.ToInt32( car_nr )].transform.position ) ;
					break;
				}
				else
				{
					meshgo_last = meshgo;
				}
				++wp_x;
			}
		}
	}
	
	/// <summary>
	/// Sums the distances p1→p2→… up to p50, stopping at the first missing waypoint. Each step
	/// truncates to int: segments 10.7 and 5.6 give 10, then 15.
	/// </summary>
	public virtual  int Berechne_KM( string r_name )
	{
		int km_stand_temp = 0;
		GameObject meshgo_last = GameObject.Find( r_name + "/p1" );
		{
			int wp_x = 2;
			int wp_max = 50;
			while( wp_x <= wp_max )
			{
				GameObject meshgo = GameObject.Find( r_name + "/p" + wp_x );
				if( (meshgo != null) )
				{
					km_stand_temp = (int)(km_stand_temp + Vector3.Distance( meshgo_last.transform.position, meshgo.transform.position ) );
					meshgo_last = meshgo;
				}
				else
				{
					break;
				}
				++wp_x;
			}
		}
		return km_stand_temp;
	}
}
