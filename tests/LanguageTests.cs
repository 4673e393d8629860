/*
 * Loads each language file and checks that every key from the German in-game file gets a non-empty
 * text, and that a missing key returns an empty string and is logged. It then changes the shared
 * language config to one language and restores it afterwards. A second test loads the menu and the
 * game level in each language and checks that both read the same mission titles. It also checks
 * the trailer numbers and that no missing map point is logged.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LanguageTests : Play
{
	[Fact]
	public void EachLanguageFileAnswersEveryKeyAndAMissingKeyIsReported()
	{
		Start("setup");
		Do("frames 1");
		LanguageScript lang = Script<LanguageScript>();
		// Each key is the text before the first ';' on every line longer than three characters;
		// needing more than 80 keys shows the file was really read.
		string[] keys = ((TextAsset)Resources.Load("_deutsch/in_game")).text.Split('\n').Where(l => l.Length > 3).Select(l => l.Split(';')[0]).ToArray();
		Assert.True(keys.Length > 80);
		foreach (string language in new[] { "deutsch", "englisch", "franzoesisch" })
		{
			lang.lang_pfad = "_" + language;
			lang.GetLanguage();
			foreach (string key in keys) Assert.True(lang._LANG(key) != "", language + " lacks " + key);
		}
		Assert.Equal("Radio", lang._LANG("lang_radio"));
		Assert.Equal("Quitter", lang._LANG("lang_quit"));
		Assert.Equal("", lang._LANG("lang_nothing"));
		Assert.Contains("ERROR Uebersetzung: lang_nothing", log.ToString());

		// a config that names one language sets it, whatever the default says
		TextAsset config = (TextAsset)Resources.Load("_sprachwahl");
		string shipped = config.text;
		// The loaded asset is shared by later loads, so its text is restored in finally even if an
		// assertion fails.
		config.text = "englisch;";
		try
		{
			Start("setup");
			Do("frames 1");
			lang = Script<LanguageScript>();
			Assert.Equal("englisch", lang.sel_language);
			Assert.False(lang.multi_language);
		}
		finally { config.text = shipped; }
	}

	[Fact]
	public void TheMenuAndTheGameReadTheSameMissionsInEachLanguage()
	{
		foreach (string language in new[] { "deutsch", "englisch", "franzoesisch" })
		{
			Start("main_menu");
			PlayerPrefs.SetString("language", language);
			Application.LoadLevel("main_menu");
			Do("frames 2");
			MainMenueScript menu = Script<MainMenueScript>();
			string[] titles = menu.mission_titel.Take(13).ToArray();
			Assert.Equal(12, menu.mission_anzahl);
			PlayerPrefs.SetString("modus", "karriere");
			Application.LoadLevel("main_game");
			Do("frames 41");
			GameScript game = Script<GameScript>();
			Assert.Equal(titles, game.mission_titel.Take(13).ToArray());
			// The first 13 trailer numbers per mission must match in every language.
			Assert.Equal(new[] { 0, 1, 2, 2, 3, 3, 4, 4, 5, 5, 1, 2, 3 }, game.mission_trailer.Take(13).ToArray());
			Assert.DoesNotContain("*** ERROR: mp nicht vorhanden", log.ToString());
		}
	}
}
