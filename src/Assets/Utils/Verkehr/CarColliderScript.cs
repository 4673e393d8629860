/*
 * Stops a traffic car for four seconds when it bumps into a truck, a trailer or the player. The
 * car's slot number, set when CarSystemScript spawns the car, indexes the shared car_stop_timer
 * array on the _MAIN object's CarSystemScript. CarSystemScript reads that timer when it moves cars
 * and clears it.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
[System.Serializable]
public  class CarColliderScript : MonoBehaviour
{
	public  	int 	car_nr = 0;
	private  	object 	carsystemscript;
	
	public virtual  void Start()
	{
		carsystemscript = GameObject.Find( "_MAIN" ).GetComponent( "CarSystemScript" );
	}
	
	public virtual  void OnCollisionEnter( Collision colli )
	{
		if( RuntimeServices.EqualityOperator( carsystemscript, null ) )
		{
			return;
		}
		// A nonzero timer means the car is already stopped, so a second hit during the pause does
		// not extend it.
		if( !RuntimeServices.EqualityOperator( RuntimeServices.GetSlice( carsystemscript, "car_stop_timer", new object[]{ car_nr } ), 0.0F ) )
		{
			return;
		}
		if( Check_Name( colli, "truck" ) )
		{
			RuntimeServices.SetSlice( carsystemscript, "car_stop_timer", new object[]{ car_nr, Time.time + 4.0F } );
		}
		if( Check_Name( colli, "trailer" ) )
		{
			RuntimeServices.SetSlice( carsystemscript, "car_stop_timer", new object[]{ car_nr, Time.time + 4.0F } );
		}
		if( Check_Name( colli, "First Person Controller" ) )
		{
			RuntimeServices.SetSlice( carsystemscript, "car_stop_timer", new object[]{ car_nr, Time.time + 4.0F } );
		}
	}
	
	public virtual  void OnCollisionExit( Collision colli )
	{
	}
	
	/// <summary>
	/// Prefix test on the other object's name: "trailer_3" matches "trailer". A name shorter than
	/// the prefix is rejected before Substring could throw.
	/// </summary>
	public virtual  bool Check_Name( Collision colli, string was )
	{
		int len = (was).Length;
		if( ((colli.gameObject.name).Length >= len) && (colli.gameObject.name).Substring( 0, len ) == was )
		{
			return true;
		}
		else
		{
			return false;
		}
	}
}
