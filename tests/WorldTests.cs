/*
 * Tests the walking player, map, help, tutorial, options, radio, screen capture and extra cameras,
 * and builds the practice ground, with each test started by Career() or Start("uebungsplatz") and
 * driven by Do commands. Assertions read transforms of named objects, PlayerPrefs, files on disk
 * and the GUI record from Screen(), in which GUI calls show up as lines like "window 120" or
 * "texture (x,y,w,h) [name]". Some states are set up by calling game methods directly, such as
 * Init_Tutorial, OnPreCull, Init_MiniCam and Init_BeobachterKamera. Settings that must persist are
 * checked after Application.LoadLevel and "frames 41".
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : Play
{
	[Fact]
	public void WalkingTurnsAndMovesThePlayerUntilTheRightMouseButtonLocksTheCamera()
	{
		Career();
		Transform player = GameObject.Find("First Person Controller").transform;
		Transform cam = GameObject.Find("Main Camera").transform;
		Vector3 start = player.position;
		// Forward input with small mouse deltas for 20 frames must move the player more than one
		// unit and change both body yaw and camera pitch; the axes are reset afterwards so they
		// don't carry into later steps.
		Do("axis Vertical 1", "axis Mouse X 0.1", "axis Mouse Y 0.1", "frames 20", "axis Vertical 0", "axis Mouse X 0", "axis Mouse Y 0");
		Assert.True(Vector3.Distance(start, player.position) > 1);
		Assert.NotEqual(0f, player.eulerAngles.y);
		Assert.NotEqual(0f, cam.localEulerAngles.x);
		// The right mouse button toggles the lock; while locked, the same input changes neither
		// position nor yaw.
		Do("key mouse 1");
		Vector3 locked = player.position;
		float turn = player.eulerAngles.y;
		Do("axis Vertical 1", "axis Mouse X 1", "frames 20");
		Assert.Equal(locked, player.position);
		Assert.Equal(turn, player.eulerAngles.y);
		// Vertical is still 1 here, so once unlocked the player moves again within 5 frames.
		Do("key mouse 1", "frames 5");
		Assert.NotEqual(locked, player.position);
	}

	[Fact]
	public void MapHelpPagesTutorialAndPortalCheats()
	{
		Career();
		Do("key m", "frames 1");
		Assert.Contains("[karte_komplett]", Screen());
		Do("key m", "frames 1");
		Assert.DoesNotContain("[karte_komplett]", Screen());
		// The click at (774,718) opens help; while the Steuerung page is shown the MouseLook
		// camera is locked, and Beenden closes window 23 and unlocks it.
		Do("click 774 718");
		Click("Steuerung");
		Assert.Contains("Leertaste: Bremse", Screen());
		Assert.True(((MouseLook)GameObject.Find("Main Camera").GetComponent(typeof(MouseLook))).cam_locked);
		Click("Beenden");
		Assert.DoesNotContain("window 23", Screen());
		Assert.False(((MouseLook)GameObject.Find("Main Camera").GetComponent(typeof(MouseLook))).cam_locked);

		// akt_mission is set before Init_Tutorial, and Draw_Tutorial is registered as a GUI
		// callback so that its window 120 is drawn into the record and must show "[1]".
		Script<GameScript>().akt_mission = 1;
		GameGUIScript gui = Script<GameGUIScript>();
		gui.Init_Tutorial();
		Calls.OnGui(() => gui.Draw_Tutorial());
		Do("frames 1");
		Assert.Contains("[1]", Screen().Split('\n').First(l => l.StartsWith("window 120")));
		Click("OK");
		Assert.DoesNotContain("window 120", Screen());

		Do("hold left ctrl", "key j", "release left ctrl");
		// Ctrl+J followed by Ctrl+7 moves the player to portal_7's x and z, with y above 9.
		Do("hold left ctrl", "key 7", "release left ctrl");
		Vector3 portal = GameObject.Find("portal_7").transform.position, player = GameObject.Find("First Person Controller").transform.position;
		Assert.True(Vector3.Distance(new Vector3(portal.x, player.y, portal.z), player) < 0.01f && player.y > 9);
	}

	[Fact]
	public void OptionsSwitchTreesRadioAndMirrors()
	{
		Career();
		Do("mouseup truck_2", "frames 1");
		Assert.NotNull(GameObject.Find("rspiegel_cam1"));
		// Each click toggles one option; show_lampen stays 1, and after OK no enabled baum
		// renderer remains under pflanzen and the mirror camera is gone.
		Do("click 874 718");
		Click("Bäume");
		Click("Radio");
		Click("Rückspiegel");
		Click("OK");
		Do("frames 2");
		Assert.Equal(0, PlayerPrefs.GetInt("show_baeume"));
		Assert.Equal(1, PlayerPrefs.GetInt("show_lampen"));
		Assert.DoesNotContain(GameObject.Find("pflanzen").GetComponentsInChildren(typeof(Renderer)).Cast<Renderer>(), r => r.enabled && r.name.StartsWith("baum"));
		Assert.DoesNotContain("window 103", Screen());
		Assert.Null(GameObject.Find("rspiegel_cam1"));
	}

	[Fact]
	public void RadioVolumeStationsNextSongAndKeptSettings()
	{
		Career();
		Click("+");
		Click(">");
		Assert.Contains("Rock 93.7", Screen());
		// + sets the volume to 0.6, and the two - presses below bring it to 0.4, so each press
		// changes it by 0.1.
		Assert.Equal(0.6f, PlayerPrefs.GetFloat("radio_volume"), 3);
		AudioSource radio = (AudioSource)GameObject.Find("radio_audio").GetComponent(typeof(AudioSource));
		AudioClip song = radio.clip;
		// Waiting the clip length divided by the frame time plus 2 frames (180 s at 0.02 s gives
		// 9002) takes playback past the end of the clip, so the next song must be playing.
		Do("frames " + (int)(song.length / Time.deltaTime + 2));
		Assert.NotSame(song, radio.clip);
		Assert.True(radio.isPlaying);
		Application.LoadLevel("main_game");
		Do("frames 41");
		Assert.Contains("Rock 93.7", Screen());
		Click("<");
		Click("-");
		Click("-");
		Assert.Contains("Pop 90.2", Screen());
		Assert.Equal(0.4f, PlayerPrefs.GetFloat("radio_volume"), 3);
	}

	[Fact]
	public void ScreenshotsTakeTheNextFreeNumberAndVideoRecordsFramesUntilStopped()
	{
		Career();
		// Two Shift+S presses 30 frames apart must write screen0001 and screen0002.
		Do("hold left shift", "key s", "release left shift", "frames 30", "hold left shift", "key s", "release left shift", "frames 30");
		Assert.True(File.Exists("save/screen0001.png") && File.Exists("save/screen0002.png"));
		// The first Shift+V starts recording and the second stops it: at least 3 frames are saved,
		// and the count stays the same 10 frames later.
		Do("hold left shift", "key v", "release left shift", "frames 10", "hold left shift", "key v", "release left shift");
		int frames = Directory.GetFiles("video").Length;
		Assert.True(frames >= 3, frames.ToString());
		Do("frames 10");
		Assert.Equal(frames, Directory.GetFiles("video").Length);
	}

	[Fact]
	public void CompassMirrorFlipMiniCameraAndObserverCamera()
	{
		Career();
		Do("axis Mouse X 3", "frames 10", "axis Mouse X 0", "frames 1");
		float heading = Camera.main.transform.eulerAngles.y;
		// The needle is drawn turned by the camera's yaw, formatted with at most one decimal in
		// invariant culture, so 90 appears as "90".
		Assert.Contains("[kompass_nadel] turned " + heading.ToString("0.#", System.Globalization.CultureInfo.InvariantCulture), Screen());

		Do("mouseup truck_2", "frames 1");
		InvertCameraScript flip = (InvertCameraScript)GameObject.Find("rspiegel_cam1").GetComponent(typeof(InvertCameraScript));
		// OnPreCull is called directly, and the resulting projection must have m11 equal to -1.
		flip.OnPreCull();
		Assert.Equal(-1f, flip.camera.projectionMatrix.m11);

		// Init_MiniCam must create mini_cam2 with a render texture and a MiniCamScript, drawn as
		// an unnamed 768-pixel texture.
		Script<GameScript>().Init_MiniCam();
		Do("frames 5");
		GameObject mini = GameObject.Find("mini_cam2");
		Assert.NotNull(mini.camera.targetTexture);
		Assert.NotNull(mini.GetComponent(typeof(MiniCamScript)));
		Assert.Contains("texture (128,0,768,768) []", Screen());

		Start("uebungsplatz");
		Do("frames 20");
		UebungsplatzScript practice = Script<UebungsplatzScript>();
		// The observer camera's rotation must change within 5 frames, and its label must be drawn.
		practice.Init_BeobachterKamera();
		Quaternion look = GameObject.Find("beobachter_cam").transform.rotation;
		Do("frames 5");
		Assert.Contains("label (719,613,300,150) []", Screen());
		Assert.NotEqual(look.eulerAngles, GameObject.Find("beobachter_cam").transform.rotation.eulerAngles);
	}

	[Fact]
	public void PracticeGroundBuildsItsVehiclesPlacesThePlayerAndItsEndIconReturnsToTheMenu()
	{
		Start("uebungsplatz");
		Do("frames 20");
		foreach (string v in new[] { "truck_2", "truck_3", "truck_4", "truck_5", "truck_6", "trailer_1", "trailer_2", "trailer_3", "trailer_4", "trailer_5" })
			Assert.NotNull(GameObject.Find(v));
		Assert.NotNull(GameObject.Find("trailer_4/ladung/obj"));
		// pylone_1 must be absent, while instantiated pylon and sperre copies, named with Unity's
		// (Clone) suffix, exist.
		Assert.Null(GameObject.Find("pylone_1"));
		Assert.NotNull(GameObject.Find("pylon(Clone)"));
		Assert.NotNull(GameObject.Find("sperre(Clone)"));
		Vector3 player = GameObject.Find("First Person Controller").transform.position;
		// The player must start at x 0, z -60.
		Assert.True(Vector3.Distance(new Vector3(0, player.y, -60), player) < 0.01f);
		Assert.Contains("[btn_hilfe]", Screen());
		Do("key mouse 1");
		// On the practice ground the right mouse button locks SpielerScript.cam_locked.
		Assert.True(((SpielerScript)GameObject.Find("First Person Controller").GetComponent(typeof(SpielerScript))).cam_locked);
		Do("mouseup truck_6", "touch truck_6/kupplung trailer_4/kupplung", "frames 3");
		Transform trailer = GameObject.Find("trailer_4").transform;
		float turn = trailer.eulerAngles.y;
		Do("hold a", "frames 10", "release a");
		// After coupling truck_6 to trailer_4, holding A raises the trailer's yaw; holding S must
		// lower it, and the result is also accepted above 300 because eulerAngles wraps within 0
		// to 360.
		Assert.True(trailer.eulerAngles.y > turn);
		Do("hold s", "frames 20", "release s");
		Assert.True(trailer.eulerAngles.y < turn || trailer.eulerAngles.y > 300);
		// The end icon at (974,718) loads main_menu.
		Do("click 974 718", "frames 2");
		Assert.Equal("main_menu", Application.loadedLevelName);
	}
}
