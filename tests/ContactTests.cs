/*
 * Runs one career session through many contacts and checks how the game reacts to each. A car that
 * touches the player stops for a while and then moves on. Knocking over a lamp or a pylon lowers
 * the mission reward and plays its crash sound, and a knocked lamp loses its collider so it counts
 * only once. Cargo touching a pillar is logged, and a car touching the truck stops. A coupling
 * that breaks in the target field counts as a wrong park.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ContactTests : Play
{
	static Vector3 Car() { return GameObject.Find("car_1").transform.position; }

	[Fact]
	public void CrashesLampsPylonsPillarsCarsBrokenCouplingAndATrailerParkedWithoutCoupling()
	{
		Career();
		CarSystemScript cars = Script<CarSystemScript>();
		Do("touch car_1 First Person Controller");
		// The stop timer lies in the future right after the contact; the car keeps its position
		// for 20 frames and has moved again 200 frames later.
		Assert.True(cars.car_stop_timer[1] > Time.time);
		Vector3 car = Car();
		Do("frames 20");
		Assert.Equal(car, Car());
		Do("frames 200");
		Assert.NotEqual(car, Car());

		Do("click 50 50");
		Click("Auftrag spielen");
		Do("mouseup truck_2", "hold left ctrl", "key j", "release left ctrl",
			"touch truck_2/kupplung trailer_1/kupplung", "frames 5");
		Click("OK");
		GameScript game = Script<GameScript>();
		Truck_Script truck = Script<Truck_Script>();

		Do("touch truck_2/colli1 laterne_1");
		Assert.False(GameObject.Find("laterne_1").renderer.enabled);
		// The 45000 reward loses 1000 for the lamp.
		Assert.Equal(45000 - 1000, game.karriere_mission_gewinn);
		Assert.Contains("- 1000", Screen());
		Assert.Contains(truck.objTruck.GetComponents(typeof(AudioSource)).Cast<AudioSource>(), a => a.isPlaying && a.clip.name == "crash_laterne");
		Do("frames 5");
		// After five frames the knocked lamp has no collider, which is why the second touch below
		// leaves the reward at 44000.
		Assert.Null(GameObject.Find("laterne_1").collider);
		Do("touch truck_2/colli1 laterne_1");
		Assert.Equal(45000 - 1000, game.karriere_mission_gewinn);

		Do("touch truck_2/colli1 pylon(Clone)");
		// A pylon costs 50, so the reward is now 45000 - 1000 - 50 = 43950.
		Assert.Equal(45000 - 1000 - 50, game.karriere_mission_gewinn);
		Assert.Contains(truck.objTruck.GetComponents(typeof(AudioSource)).Cast<AudioSource>(), a => a.isPlaying && a.clip.name == "crash_pylon");

		Do("touch trailer_1/ladung/obj/colli_ladung pfeiler");
		Assert.Contains("Enter Ladung Colli: pfeiler", log.ToString());

		Do("touch car_1 truck_2/colli1");
		Assert.True(cars.car_stop_timer[1] > Time.time);

		// the train arrives in the target field while driving, the coupling breaks, then the truck brakes
		Do("axis Vertical 1", "frames 5", "hold left ctrl", "key j", "release left ctrl", "break truck_2", "axis Vertical 0", "key space");
		Assert.Contains("**** Joint Break", log.ToString());
		Assert.Null(truck.objTruck.GetComponent(typeof(CharacterJoint)));
		Assert.Contains("Falsch geparkt!", Screen());
		// After the broken coupling the game reports a wrong park, and the mission number stays at
		// 1 instead of moving on.
		Assert.Equal(1, game.akt_mission);
	}
}
