/*
 * Checks the truck scripts by running scripted input through Do after Career() and then reading
 * Truck_Script fields, named GameObjects and the GUI record that Screen() returns. Each test first
 * boards truck_2 with a "mouseup" command, then sends keys, axes and frame counts. The truck
 * property calls Script<Truck_Script>() on every access instead of caching the result, so reads
 * after a level reload still go through that lookup.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TruckTests : Play
{
	static Truck_Script truck { get { return Script<Truck_Script>(); } }



	/// <summary>
	/// Returns the first AudioSource on objTruck that is playing the named clip, or null if none
	/// is, so a test can check that a key started a sound.
	/// </summary>
	AudioSource Playing(string clip)
	{
		return truck.objTruck.GetComponents(typeof(AudioSource)).Cast<AudioSource>().FirstOrDefault(a => a.isPlaying && a.clip.name == clip);
	}

	[Fact]
	public void ClickEntersTheTruckWithTachoSliderAndMirrorsAndXLeavesIt()
	{
		Career();
		Do("mouseup truck_2", "frames 1");
		Assert.Equal(2, truck.akt_truck);
		Assert.False(truck.FPC.active);
		Assert.Contains("[tacho_anlage_2]", Screen());
		Assert.Contains("slider (362,748,300,20)", Screen());
		Assert.NotNull(GameObject.Find("rspiegel_cam1").GetComponent(typeof(InvertCameraScript)));
		Assert.Contains("texture (0,100,170,304) [spiegel_r]", Screen());
		// The mirror's render texture is kept before leaving so the later check can see it
		// released; Unity's overloaded == reports a destroyed object as null, which Assert.Null
		// would not detect.
		Texture mirror = GameObject.Find("rspiegel_cam1").camera.targetTexture;
		// Four 0.4-unit pushes move the truck 1.6 units, with 60 frames after each, so fahr_meter
		// must reach at least 1.
		for (int i = 0; i < 4; i++) { truck.objTruck.transform.Translate(0, 0, 0.4f); Do("frames 60"); }
		Assert.True(truck.fahr_meter >= 1, truck.fahr_meter.ToString());
		Do("key x", "frames 1");
		Assert.True(mirror == null);
		Assert.Equal(0, truck.akt_truck);
		Assert.True(truck.FPC.active);
		Assert.Null(GameObject.Find("rspiegel_cam1"));
		// After leaving, the player must stand within 1.5 units of truck_2's ausstieg point.
		Assert.True(Vector3.Distance(GameObject.Find("truck_2/ausstieg").transform.position, truck.FPC.transform.position) < 1.5f);
	}

	[Fact]
	public void SteeringGasHornAndCameraViews()
	{
		Career();
		Do("mouseup truck_2", "axis Horizontal 1", "axis Vertical 1", "frames 20");
		float steer = GameObject.Find("truck_2/WheelFL").transform.localEulerAngles.y;
		// Full Horizontal input for 20 frames must turn the front-left wheel more than 5 and at
		// most 30 degrees.
		Assert.True(steer > 5 && steer <= 30, "steer " + steer);
		Assert.True(((WheelCollider)GameObject.Find("truck_2/WheelFLCollider").GetComponent(typeof(WheelCollider))).motorTorque > 0);
		Do("axis Horizontal 0", "axis Vertical 0", "key h");
		Assert.NotNull(Playing("truck_air_horn_02"));
		Do("key space");
		Assert.NotNull(Playing("bremsen_1"));
		Do("key 2", "frames 1");
		float high = truck.truck_camera.transform.position.y - truck.objTruck.transform.position.y;
		Do("key 1", "frames 1");
		float low = truck.truck_camera.transform.position.y - truck.objTruck.transform.position.y;
		// View 2 must put the camera more than 20 units above the truck, and view 1 less than 5.
		Assert.True(high > 20 && low < 5, high + " " + low);
		Quaternion turn = truck.truck_camera.transform.rotation;
		Do("hold page up", "frames 5", "release page up");
		Assert.NotEqual(turn.eulerAngles, truck.truck_camera.transform.rotation.eulerAngles);
		Vector3 cam = truck.truck_camera.transform.position;
		Do("axis Mouse ScrollWheel 1", "frames 2", "axis Mouse ScrollWheel 0");
		Assert.NotEqual(cam, truck.truck_camera.transform.position);
	}

	[Fact]
	public void DrivingUsesFuelAnEmptyTankCallsTheTowingServiceAndFuelPointsRefillDuringAMission()
	{
		Career();
		ProfilDataScript profile = Script<ProfilDataScript>();
		// With the tank at 1, the loop of 1.2-unit steps covers up to 132 units and stops as soon
		// as the empty-tank message appears.
		profile.profil_tank1[1] = 1;
		Do("mouseup truck_2", "frames 5", "axis Vertical 1");
		for (int i = 0; i < 110 && !Screen().Contains("Der Tank ist leer!"); i++)
		{
			truck.objTruck.transform.Translate(0, 0, 1.2f);
			Do("frames 1");
		}
		Do("axis Vertical 0");
		Assert.Contains("Der Tank ist leer!", Screen());
		Click("OK");
		// Confirming the message tows the truck to truck_pos1, and after leaving the tank reads
		// 10.
		Assert.Equal(GameObject.Find("truck_pos1").transform.position, truck.objTruck.transform.position);
		Do("key x");
		Assert.Equal(10, profile.profil_tank1[1]);

		Do("click 50 50");
		Click("Auftrag spielen");
		Do("mouseup truck_2");
		int reward = Script<GameScript>().karriere_mission_gewinn;
		// Placing the truck on tank_punkt_1 during a mission must refill above 10 and reduce
		// karriere_mission_gewinn.
		truck.objTruck.transform.position = GameObject.Find("tank_punkt_1").transform.position;
		Do("frames 60", "key x");
		Assert.True(profile.profil_tank1[1] > 10);
		Assert.True(Script<GameScript>().karriere_mission_gewinn < reward);
	}

	[Fact]
	public void TheWrongTruckForAMissionIsRefusedAndTheAbortIconEndsTheMission()
	{
		Career();
		// The profile is written and the level reloaded so the game starts with these slot-1
		// values; "frames 41" gives the load time to finish.
		Script<ProfilDataScript>().profil_status[1] = 1;
		Script<ProfilDataScript>().profil_truck[1] = 2;
		Script<ProfilDataScript>().Write_Profile();
		Application.LoadLevel("main_game");
		// Boarding truck_4 when profil_truck is 2 must refuse the mission, leaving akt_mission at
		// 0 and showing the hint.
		Do("frames 41", "mouseup truck_4", "click 50 50");
		Click("nochmal spielen");
		Assert.Equal(0, Script<GameScript>().akt_mission);
		Assert.Contains("Du sitzt im Truck. Hole den Anhänger 2", Screen());
		Click("OK");
		Do("key x", "click 50 50");
		Click("nochmal spielen");
		Assert.Equal(1, Script<GameScript>().akt_mission);
		Assert.NotNull(GameObject.Find("trailer_1"));
		// Clicking at (50,50) during a mission ends it and removes trailer_1.
		Do("click 50 50", "frames 2");
		Assert.Equal(0, Script<GameScript>().akt_mission);
		Assert.Null(GameObject.Find("trailer_1"));
	}

	[Fact]
	public void UncouplingLeavesTheTrailerAndTheTruckResetDialogBringsTheTruckHomeForMoney()
	{
		Career();
		Script<ProfilDataScript>().profil_konto[1] = 5000;
		Do("click 50 50");
		Click("Auftrag spielen");
		// Ctrl+J, then touching the two kupplung objects, couples trailer 1.
		Do("mouseup truck_2", "hold left ctrl", "key j", "release left ctrl",
			"touch truck_2/kupplung trailer_1/kupplung", "frames 5");
		Assert.Equal(1, truck.akt_trailer);
		Click("OK");
		Do("key k", "frames 1");
		Assert.Equal(0, truck.akt_trailer);
		Assert.Null(truck.objTruck.GetComponent(typeof(CharacterJoint)));
		// Abbruch cancels the reset and leaves the truck where it is; the dialog opened by
		// clicking at (250,50) moves it home and charges profil_konto.
		Do("key r");
		Click("Abbruch");
		Assert.NotEqual(GameObject.Find("truck_pos1").transform.position, truck.objTruck.transform.position);
		Do("click 250 50");
		Click("OK");
		Assert.Equal(GameObject.Find("truck_pos1").transform.position, truck.objTruck.transform.position);
		Assert.True(Script<ProfilDataScript>().profil_konto[1] < 5000);
		// Once the player is out of the truck, R must not offer the reset dialog.
		Do("key x", "key r", "frames 1");
		Assert.DoesNotContain("Truck zur Spedition", Screen());
	}
}
