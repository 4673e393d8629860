/*
 * Plays highscore mode through the menu. Reaching the target opens the entry window, and an entry
 * made for the world list shows up only in that mission's world list and in the local list. Points
 * count down, collisions take points off, and the reset icon restarts the mission after the
 * trailer is destroyed. The Ctrl+Shift+E keys open a test entry window in the menu, and a locked
 * mission cannot be started.
 */
using Xunit;

public class HighscoreGameTests : Play
{
	// main menu: highscore game, mission 1, Start; the train stands coupled at the start
	void StartMission1()
	{
		Start("main_menu");
		Do("frames 2", "click 460 710");
		Click("Start");
		Do("frames 60");
	}

	/// <summary>
	/// The Ctrl+J chord; in this mode it brings the coupled train to the target, as the entry
	/// window that opens after it shows.
	/// </summary>
	void Jump() { Do("hold left ctrl", "key j", "release left ctrl"); }

	[Fact]
	public void ReachingTheTargetOpensTheEntryWindowAndAWorldEntryShowsOnlyInItsMissionsWorldList()
	{
		StartMission1();
		GameScript game = Script<GameScript>();
		Assert.Equal("hs_spiel", game.spiel_modus);
		Jump();
		Assert.True(Script<HiscoreScript>().anEintrag);
		Click("Profil 1");
		// Eight backspaces clear the default name before the new name is typed.
		Do("type \\b\\b\\b\\b\\b\\b\\b\\bAnna");
		Click("Eintragen");
		// Clicking at 974 718 leaves the mission, and the next assertion checks that the main menu
		// is loaded again.
		Do("frames 5", "click 974 718", "frames 3");
		Assert.Equal("main_menu", UnityEngine.Application.loadedLevelName);

		HiscoreScript hs = Script<HiscoreScript>();
		hs.HS_Zeigen("mission_1", 2);
		Do("frames 3");
		Assert.Equal("Anna", hs.hs_name[1]);
		// The entry sits at rank 1 with more than 90000 points, and the ">" click below moves to
		// another mission whose first rank is empty.
		Assert.True(hs.hs_punkte[1] > 90000);
		Click(">");
		Do("frames 3");
		Assert.Equal("", hs.hs_name[1]);
		Click("Lokale Liste");
		Click("<");
		Assert.Equal("Anna", hs.hs_name[1]);
	}

	[Fact]
	public void PointsRunDownAndTheResetIconRestartsTheMission()
	{
		StartMission1();
		Do("frames 200");
		// After 200 frames the points label shows 999; the lamp penalty of 1000 lowers it to 989.
		Assert.Contains("label (624,0,300,80) 999", Screen());
		Do("touch truck_2/colli1 laterne_1");
		Assert.Contains("- 1000", Screen());
		Assert.Contains("label (624,0,300,80) 989", Screen());
		// Twenty building hits in a row push the points down to 0.
		for (int i = 0; i < 20; i++) Script<GameScript>().Gerammt("gebaeude", UnityEngine.Vector3.zero);
		Do("frames 10");
		// The screen is split into lines, so the check needs a whole line ending in " 0", not just
		// a "0" inside a longer number.
		Assert.Contains("label (624,0,300,80) 0", Screen().Split('\n'));
		Do("click 50 50", "frames 5");
		// The log is searched only after the first "Destroy_Trailer", so the mission is reset
		// after the trailer is gone; without that text, IndexOf returns -1 and Substring throws.
		Assert.Contains("Ende Setze_HS_Mission 1", log.ToString().Substring(log.ToString().IndexOf("Destroy_Trailer")));
		Assert.NotNull(UnityEngine.GameObject.Find("truck_2"));
	}

	[Fact]
	public void TheTestEntryKeysOpenTheEntryWindowInTheMenu()
	{
		Start("main_menu");
		// Ctrl+Shift+E in the menu opens the entry window with the name "Test" filled in.
		Do("frames 2", "hold left ctrl", "hold left shift", "key e", "release left shift", "release left ctrl");
		Assert.Contains("textfield (372,374,280,20) Test", Screen());
		Click("Weltliste");
		Click("Eintragen");
		HiscoreScript hs = Script<HiscoreScript>();
		hs.HS_Read("mission_1");
		Assert.Equal("Test", hs.hs_name[1]);
		hs.HS_Zeigen("mission_1", 2);
		Do("frames 2");
		// The name was found in mission_1's local file but is missing from the list HS_Zeigen
		// shows with argument 2.
		Assert.DoesNotContain("Test", hs.hs_name);
	}

	[Fact]
	public void ALockedMissionDoesNotStart()
	{
		Start("main_menu");
		Do("frames 2", "click 460 710");
		Do("click 497 569");
		// The first click opens the mission list, where locked missions carry "(gesperrt)";
		// picking locked mission 2 and pressing Start leaves the main menu loaded.
		Assert.Contains("11. Stadt nach Landstraße (gesperrt)", Screen());
		Do("click 497 569");
		Click("2. Industriegebiet nach Stadt (gesperrt)");
		Click("Start");
		Do("frames 3");
		Assert.Equal("main_menu", UnityEngine.Application.loadedLevelName);
		Click("Abbrechen");
		Assert.DoesNotContain("window 11", Screen());
	}
}
