using System.Linq;
using UnityEngine;
using Xunit;

public class ContactTests : Play
{
	[Fact]
	public void CrashesLampsPillarsCarsBrokenCouplingAndAMissionPointWithoutTrailer()
	{
		Career();
		Do("click 50 50");
		Click("Auftrag spielen");
		Do("mouseup truck_2", "hold left ctrl", "key j", "release left ctrl",
			"touch truck_2/kupplung trailer_1/kupplung", "frames 5");
		Click("OK");
		GameScript game = Script<GameScript>();
		Truck_Script truck = Script<Truck_Script>();

		Do("touch truck_2/colli1 laterne_1");
		Assert.False(GameObject.Find("laterne_1").renderer.enabled);
		Assert.Equal(45000 - 1000, game.karriere_mission_gewinn);
		Assert.Contains("- 1000", Screen());
		Assert.Contains(truck.objTruck.GetComponents(typeof(AudioSource)).Cast<AudioSource>(), a => a.isPlaying && a.clip.name == "crash_laterne");
		Do("frames 5");
		Assert.Null(GameObject.Find("laterne_1").collider);

		Do("touch trailer_1/ladung/obj/colli_ladung pfeiler");
		Assert.Contains("Enter Ladung Colli: pfeiler", log.ToString());

		CarSystemScript cars = Script<CarSystemScript>();
		Do("touch car_1 truck_2/colli1");
		Assert.True(cars.car_stop_timer[1] > Time.time);
		Vector3 car = GameObject.Find("car_1").transform.position;
		Do("frames 20");
		Assert.Equal(car, GameObject.Find("car_1").transform.position);

		Do("break truck_2");
		Assert.Contains("**** Joint Break", log.ToString());
		Assert.Null(truck.objTruck.GetComponent(typeof(CharacterJoint)));
		Do("touch mp_3 truck_2/colli1");
		Assert.Contains("Falsch geparkt!", Screen());
		Assert.Equal(1, game.akt_mission);
	}
}
