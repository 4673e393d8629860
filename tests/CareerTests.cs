/*
 * Plays career missions through the real menu and checks that a finished mission updates the
 * profile. The first test couples at the start and parks at a target field that is first turned
 * crooked and then straightened. It checks the payment, the status, the next truck and a reload of
 * the profile from disk. The second test writes a prepared profile before the menu reads it, so
 * that only the last mission remains. It then checks the final message and the final values.
 */
using Xunit;

public class CareerTests : Play
{
	// from the main menu's career icon to a mission's reward: list, truck, coupling at the start, parking at the target
	void PlayFirstMission(float targetTurn = 0)
	{
		Start("main_menu");
		Do("frames 2", "click 360 710", "frames 30", "click 50 50");
		Click("Auftrag spielen");
		Do("mouseup truck_2");
		// Turning the target field by targetTurn degrees lets a caller misalign it on purpose; the
		// arrow check below looks at the start point mp_5 and does not depend on this turn.
		UnityEngine.GameObject.Find("mp_3").transform.Rotate(0, targetTurn, 0);
		UnityEngine.GameObject arrow = UnityEngine.GameObject.Find("3d_pfeil(Clone)");
		Assert.True(arrow.renderer.enabled);
		UnityEngine.Vector3 toStart = UnityEngine.GameObject.Find("mp_5").transform.position - arrow.transform.position;
		// A dot product above 0.99 between the arrow's forward vector and the flattened direction
		// to mp_5 means the arrow points at the start within about 8 degrees, with height ignored.
		Assert.True(UnityEngine.Vector3.Dot(arrow.transform.forward, new UnityEngine.Vector3(toStart.x, 0, toStart.z).normalized) > 0.99f);
		Do("hold left ctrl", "key j", "release left ctrl",
			"touch truck_2/kupplung trailer_1/kupplung", "frames 5",
			"hold left ctrl", "key j", "release left ctrl", "frames 30");
	}

	[Fact]
	public void ParkingTheTrailerStraightInTheTargetFieldPaysRaisesTheStatusAndBuysTheNextTruck()
	{
		// The target is turned 270 degrees here, so the parked trailer is crooked and no success
		// message may appear yet; the extra 90 degrees below makes 360 and lines the field up
		// again.
		PlayFirstMission(270);
		Assert.DoesNotContain("Auftrag erfüllt!", Screen());
		UnityEngine.GameObject.Find("mp_3").transform.Rotate(0, 90, 0);
		Do("frames 30");
		ProfilDataScript profile = Script<ProfilDataScript>();
		Assert.Equal(1, profile.profil_status[1]);
		Assert.Equal(2, profile.profil_truck[1]);
		// The reward of 45000 minus the 40000 for the next truck leaves 5000 in the account.
		Assert.Equal(45000 - 40000, profile.profil_konto[1]);
		Assert.Contains("Auftrag erfüllt!", Screen());
		Assert.NotNull(UnityEngine.GameObject.Find("truck_4"));
		// Re-reading the profile checks that the raised status was written to disk, not only held
		// in memory.
		profile.Read_Profile();
		Assert.Equal(1, profile.profil_status[1]);
	}

	[Fact]
	public void TheLastMissionWithEnoughMoneyShowsTheFinalMessageOnce()
	{
		Start("main_menu");
		ProfilDataScript profile = Script<ProfilDataScript>();
		// Status 11, truck 5 and 360000 money are written before the career icon is clicked, so
		// the menu opens with only the last mission left.
		profile.profil_status[1] = 11;
		profile.profil_truck[1] = 5;
		profile.profil_konto[1] = 360000;
		profile.Write_Profile();
		Do("click 360 710", "frames 30", "click 50 50");
		Assert.Contains("Spedition ausbauen: 400000", Screen());
		Click(">");
		Assert.Contains("label (202,244,20,30) 11.", Screen());
		Click("Auftrag spielen");
		Do("mouseup truck_3", "hold left ctrl", "key j", "release left ctrl",
			"touch truck_3/kupplung trailer_3/kupplung", "frames 5",
			"hold left ctrl", "key j", "release left ctrl", "frames 30");
		profile = Script<ProfilDataScript>();
		Assert.Contains("Du hast alle Aufträge erfüllt", Screen());
		Assert.Equal(12, profile.profil_status[1]);
		Assert.Equal(1, profile.profil_finale[1]);
		// The account rises from 360000 to 410000 after the last mission, a gain of 50000, while
		// the status reaches 12 and the final flag is set once.
		Assert.Equal(410000, profile.profil_konto[1]);
	}
}
