/*
 * Loads the career level in English and checks how the scene is built and kept alive. It checks
 * the module order under "szene", the language-specific sign texture, the pylons, the hidden
 * markers and the environment components. It then runs 30 frames to see the propeller turn, a car
 * drive along its route and the fuel point pulse. After 9100 frames the sky starts blending to a
 * second texture. At the end the route's waypoints are renamed, so a car that reaches a missing
 * waypoint must stop.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : Play
{
	static bool Shown(string name) { return GameObject.Find(name).renderer.enabled; }

	[Fact]
	public void TheSceneIsBuiltFromItsModulesWithSignsPylonsEnvironmentTrafficAndFuelPoints()
	{
		Career("englisch");
		Transform szene = GameObject.Find("szene").transform;
		// The modules must appear as children of "szene" in exactly this order, with the depot
		// last.
		Assert.Equal(new[] { "stadt_1", "industrie_1", "verbindung_1", "fabrik_1", "bahnhof_1", "windpark_1", "hafen_1", "see_1", "spedition" },
			szene.Cast<Transform>().Select(t => t.name).ToArray());
		Assert.Same(Resources.Load("_englisch/schilder/schild_hafen"), GameObject.Find("schild_6").renderer.material.mainTexture);
		Assert.Equal(2, GameObject.Find("pylonen").transform.childCount);
		// Placement markers such as truck positions, portals, jump points and the start point
		// exist in the scene but are not drawn.
		Assert.False(Shown("truck_pos1") || Shown("portal_1") || Shown("jump_1") || Shown("start_pos"));
		Assert.Null(GameObject.Find("dummy_1"));
		Assert.Equal(12, Script<GameScript>().mission_anzahl);
		Assert.NotNull(GameObject.Find("laterne_1").GetComponent(typeof(look_camera_script)));
		Assert.NotNull(GameObject.Find("wasser_1").GetComponent(typeof(WaterSimple)));
		Assert.True(GameObject.Find("pfuetze_1").collider.isTrigger);
		Assert.True(((AudioSource)GameObject.Find("audio_city1").GetComponent(typeof(AudioSource))).isPlaying);
		Assert.NotNull(((Skybox)GameObject.Find("Main Camera").GetComponent(typeof(Skybox))).material.GetTexture("_FrontTex"));
		float rad = GameObject.Find("prop_1").transform.eulerAngles.z;
		Vector3[] route = Enumerable.Range(1, 4).Select(i => GameObject.Find("stadt_1/route_1/p" + i).transform.position).ToArray();
		Assert.Equal(new Vector3(400, 0, -200), route[0]);
		Vector3 car = GameObject.Find("car_1").transform.position;
		Color fuel = GameObject.Find("tank_punkt_1").renderer.material.color;
		Do("frames 30");
		Assert.NotEqual(rad, GameObject.Find("prop_1").transform.eulerAngles.z);
		Vector3 moved = GameObject.Find("car_1").transform.position;
		// The largest drop in distance to any waypoint must equal 6 units per second over 30
		// frames, to two decimal places; with a frame time of 0.02 that would be 3.6 units.
		Assert.Equal(6 * 30 * Time.deltaTime, route.Max(p => Vector3.Distance(car, p) - Vector3.Distance(moved, p)), 2);
		// The fuel point's alpha changes over these frames, so it pulses rather than staying
		// fixed.
		Assert.NotEqual(fuel.a, GameObject.Find("tank_punkt_1").renderer.material.color.a);
		Material sky = ((Skybox)GameObject.Find("Main Camera").GetComponent(typeof(Skybox))).material;
		Do("frames 9100");
		Assert.NotNull(sky.GetTexture("_FrontTex2"));
		Assert.True(sky.GetFloat("_Blend") > 0);

		// a car whose next waypoint is missing stops there
		foreach (Transform p in GameObject.Find("stadt_1/route_1").transform) p.name = "x";
		// The car is put on each former waypoint with one frame in between, so it reaches the
		// point where its next target is missing.
		foreach (Vector3 p in route) { GameObject.Find("car_1").transform.position = p; Do("frames 1"); }
		Vector3 stopped = GameObject.Find("car_1").transform.position;
		Do("frames 5");
		Assert.Equal(stopped, GameObject.Find("car_1").transform.position);
	}
}
