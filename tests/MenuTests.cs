/*
 * Drives the setup and main menu screens by clicking drawn controls and checks their effects. It
 * checks the prefs written on start or quit, renaming profiles and what is saved in profile.dat,
 * the menu icons, the version and a background that changes every five seconds. It also checks the
 * practice and end icons, page turning in the highscore and profession windows, and the demo-end
 * splash.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void SetupShowsItsWindowAfterTheSplashSwitchesLanguageAndStartsTheMainMenu()
	{
		Start("setup");
		Do("frames 150");
		Assert.Contains("[callatec]", Screen());
		// At 150 frames the splash is still up and the setup window is not yet open; it appears
		// within the next 60 frames.
		Assert.DoesNotContain("window 1", Screen());
		Do("frames 60");
		Click("[flag_usa]");
		Assert.Contains("label (10,10,480,20) Setup", Screen());
		Click(">");
		Assert.Contains("Graphics: fast", Screen());
		Assert.Equal(QualityLevel.Fast, QualitySettings.currentLevel);
		Click("Window");
		Assert.Contains("Full screen", Screen());
		Click("1280 x 1024");
		Click("Start");
		Do("frames 2");
		Assert.Equal("main_menu", Application.loadedLevelName);
		Assert.Equal(1280, PlayerPrefs.GetInt("prefs_width"));
		// Choosing "Window" stores prefs_vollbild 2, while quitting without touching it stores 1.
		Assert.Equal(2, PlayerPrefs.GetInt("prefs_vollbild"));
		Assert.Equal("englisch", PlayerPrefs.GetString("language"));
		Assert.Equal(1280, UnityEngine.Screen.width);
	}

	[Fact]
	public void SetupQuitWritesThePrefsAndEndsTheRun()
	{
		Start("setup");
		Do("frames 210");
		Click("Beenden");
		Assert.True(Engine.QuitRequested);
		Assert.Equal(1, PlayerPrefs.GetInt("prefs_vollbild"));
	}

	[Fact]
	public void ProfileWindowRenamesSelectsAndSavesEvenAnEmptyName()
	{
		Start("main_menu");
		Do("frames 2", "click 260 710");
		Click("Profil 2");
		Do("type \\b\\b\\b\\b\\b\\b\\b\\bBerta");
		// Only the start of the second text field's rectangle is matched; nine backspaces then
		// empty that field.
		Click("textfield (322,379");
		Do("type \\b\\b\\b\\b\\b\\b\\b\\b\\b");
		Do("click 612 359", "click 512 489");
		Assert.DoesNotContain("window 13", Screen());
		Assert.Contains("label (212,668,100,150) Berta", Screen());
		string[] saved = File.ReadAllLines("save/profile.dat");
		Assert.Equal("2", saved[0]);
		Assert.Equal("Berta", saved[11]);
		Assert.Equal("", saved[21]);
	}

	[Fact]
	public void MainMenuShowsIconsVersionAndChangesItsBackgroundEveryFiveSeconds()
	{
		Start("main_menu");
		Do("frames 2");
		string first = Screen().Split('\n')[0];
		Assert.Contains("label (984,10,40,20) 1.1", Screen());
		foreach (string icon in new[] { "btn_profile", "btn_karriere", "btn_hs_spiel", "btn_hs_listen", "btn_uebung", "btn_ende" })
			Assert.Contains("[" + icon + "]", Screen());
		AudioSource sound = (AudioSource)GameObject.Find("bg audio").GetComponent(typeof(AudioSource));
		Assert.True(sound.isPlaying && sound.loop && sound.clip.name == "city1");
		// The first drawn line is the background; it stays the same for 242 frames and has changed
		// by frame 262, which brackets the five-second switch.
		Do("frames 240");
		Assert.Equal(first, Screen().Split('\n')[0]);
		Do("frames 20");
		Assert.NotEqual(first, Screen().Split('\n')[0]);
	}

	[Fact]
	public void PracticeIconLoadsThePracticeGroundAndEndIconQuits()
	{
		Start("main_menu");
		Do("frames 2", "click 660 710", "frames 3");
		Assert.Equal("uebungsplatz", Application.loadedLevelName);
		Start("main_menu");
		Do("frames 2", "click 760 710");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void LocalHighscoreListTurnsMissionsAndPages()
	{
		Start("main_menu");
		Do("frames 2", "click 560 710");
		Assert.Contains("1. Fabrik nach Industriegebiet", Screen());
		Do("click 652 214");
		Assert.Contains("2. Industriegebiet nach Stadt", Screen());
		// Two steps back from mission 2 reach 1 and then wrap to 12.
		Do("click 372 214", "click 372 214");
		Assert.Contains("12. Bahnhof nach Industriegebiet", Screen());
		Do("click 782 574");
		Assert.Contains("Seite 2", Screen());
		// Page 2 starts at rank 11, so each page holds ten ranks.
		Assert.Contains("label (222,244,40,30) 11", Screen());
		Click("OK");
		Assert.DoesNotContain("window 98", Screen());
	}

	[Fact]
	public void ProfessionPagesTurnAndClose()
	{
		Start("main_menu");
		Do("frames 2");
		// Init_Beruf is called directly because no clicked control is used to open the profession
		// pages here.
		Script<MainMenueScript>().Init_Beruf();
		Do("frames 1");
		Assert.Contains("Berufskraftfahrer", Screen());
		Click(">>");
		Assert.Contains("Ausbildung", Screen());
		Click("<<");
		Assert.Contains("Berufskraftfahrer", Screen());
		Click("OK");
		Assert.Contains("[btn_profile]", Screen());
	}

	[Fact]
	public void DemoEndSplashOpensTheLinkAndQuits()
	{
		Start("splash_ende");
		Do("frames 2", "click 300 417");
		// The link click is only checked through the OpenURL line in the log.
		Assert.Contains("OpenURL http://www.blastworks-game.example", log.ToString());
		Do("click 600 460");
		Assert.True(Engine.QuitRequested);
	}
}
