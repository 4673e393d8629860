/*
 * Calls public methods of the environment, game, truck and car scripts inside a loaded career
 * level. It checks the lighting for night and midday, trees, horizon and environment setup. It
 * checks that resetting the environment restores a knocked lamp without doubling its collider. It
 * also hides and shows a module, turns the rear mirror off and on, and makes car routes visible.
 * At the end, night lighting is set on the practice ground.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// calls of the game that no script makes, but that stay part of its surface
public class PublicCallTests : Play
{
	[Fact]
	public void EnvironmentDaylightTreesHorizonModulesMirrorsAndTraffic()
	{
		Career();
		Environment_Script env = Script<Environment_Script>();

		env.Create_Sonne("nacht");
		// Night sets the ambient red to 0.1 and turns the spot light on; midday sets it to 0.7 and
		// removes the spot light.
		Assert.Equal(0.1f, RenderSettings.ambientLight.r, 3);
		Assert.True(GameObject.Find("spot_light").active);
		env.Create_Sonne("mittag");
		Assert.Equal(0.7f, RenderSettings.ambientLight.r, 3);
		Assert.Null(GameObject.Find("spot_light"));
		Assert.NotNull(GameObject.Find("SUN").light);

		env.Make_Baeume();
		env.Make_Horizont("none");
		env.Init_Umwelt("tag");
		Assert.NotNull(GameObject.Find("szene_pflanzen"));
		GameObject lamp = GameObject.Find("laterne_1");
		env.Colli_Laterne(lamp);
		Do("frames 1");
		env.Reset_Environment();
		Assert.True(lamp.renderer.enabled);
		Assert.NotNull(lamp.collider);
		// A second reset must not add another collider, so the lamp keeps exactly one.
		env.Reset_Environment();
		Assert.Single(lamp.GetComponents(typeof(Collider)));

		GameScript game = Script<GameScript>();
		// While the harbour module is hidden, its portal_8 cannot be found; showing it again
		// brings the portal back.
		game.Show_Modul("hafen_1", false);
		Assert.Null(GameObject.Find("portal_8"));
		game.Show_Modul("hafen_1", true);
		Assert.NotNull(GameObject.Find("portal_8"));

		Truck_Script truck = Script<Truck_Script>();
		Do("mouseup truck_2", "frames 1");
		truck.Setze_Rueckspiegel(0);
		Do("frames 1");
		Assert.Null(GameObject.Find("rspiegel_cam1"));
		truck.Setze_Rueckspiegel(1);
		Assert.NotNull(GameObject.Find("rspiegel_cam1"));

		Script<CarSystemScript>().CarTest();
		// After CarTest, at least one renderer under route_1 is enabled, so the route is drawn.
		Assert.Contains(GameObject.Find("route_1").GetComponentsInChildren(typeof(Renderer)).Cast<Renderer>(), r => r.enabled);

		// the practice ground has no street lamps
		Start("uebungsplatz");
		Do("frames 20");
		// The same night call works on the practice ground, where there are no lamps to light.
		Script<Environment_Script>().Create_Sonne("nacht");
		Assert.Equal(0.1f, RenderSettings.ambientLight.r, 3);
	}
}
