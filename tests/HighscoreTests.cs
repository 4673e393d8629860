/*
 * Makes three local entries for mission_1 and reads them back. With scores 500, 900 and 500, the
 * order is 900, then the later 500, then the earlier 500, and an unused rank reads "---" with 0.
 * No file is created for mission_2.
 */
using System.IO;
using Xunit;

public class HighscoreTests : Play
{
	[Fact]
	public void LocalListKeepsTheBestFirstAndAnEqualScoreBeforeTheOlder()
	{
		Start("main_menu");
		Do("frames 2");
		HiscoreScript hs = Script<HiscoreScript>();
		hs.HS_Make_Eintrag("mission_1", "Anna", 500);
		hs.HS_Make_Eintrag("mission_1", "Bert", 900);
		hs.HS_Make_Eintrag("mission_1", "Carl", 500);
		hs.HS_Read("mission_1");
		Assert.Equal(new[] { "Bert", "Carl", "Anna", "---" }, new[] { hs.hs_name[1], hs.hs_name[2], hs.hs_name[3], hs.hs_name[4] });
		Assert.Equal(new[] { 900, 500, 500, 0 }, new[] { hs.hs_punkte[1], hs.hs_punkte[2], hs.hs_punkte[3], hs.hs_punkte[4] });
		Assert.False(File.Exists("save/mission_2.dat"));
	}
}
