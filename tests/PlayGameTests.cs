/*
 * Tests the PlayGame scene, which opens under the HomeScreen overlay and starts the race on
 * StartGame. StartRace loads the scene, presses StartGame and runs a given number of frames; the
 * player vehicle is then found as PlayerCar(Clone) or PlayerBike(Clone). Checks cover the sliding
 * panels, restart and ads per platform, store pages and quitting, and sound toggles. They also
 * cover lanes and swipes, speed over time, brake lights and skids, zombie hits and the roads,
 * borders and traffic that stay ahead of the car.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

// PlayGame / HomeScreen, part 1: home overlay, sound toggles, driving, car visuals, zombie hit, endless world.
public class PlayGameTests : HostTest {

	static VehicleController_MyScript Vehicle() { return Script<VehicleController_MyScript>("PlayerCar(Clone)"); }

	void StartRace(int frames) { Run("load PlayGame", "press HomeScreen StartGame", "frames " + frames); }

	[Fact]
	public void HomeOverlaySlidesItsPanelsAndStartGameShowsTheRace() {
		Run("load PlayGame");
		// After 100 frames the centre panel sits at local x 900, and the top and bottom panels
		// have slid 300 units up and down.
		float top = Engine.Find("TopPanel").transform.position.y, bottom = Engine.Find("BottomPanel").transform.position.y;
		Run("frames 100");
		Assert.Equal(900f, Engine.Find("CenterPanel").transform.localPosition.x);
		Assert.Equal(top + 300f, Engine.Find("TopPanel").transform.position.y, 1);
		Assert.Equal(bottom - 300f, Engine.Find("BottomPanel").transform.position.y, 1);
		Assert.False(Engine.Find("Race").activeInHierarchy);

		Run("press HomeScreen StartGame", "frames 1");
		Assert.True(Engine.Find("Race").activeInHierarchy && Engine.Find("PlayCanvas").activeInHierarchy);
		Assert.False(Engine.Find("HomeScreen").activeInHierarchy);
		Assert.NotNull(Engine.Find("PlayerCar(Clone)"));
	}

	[Fact]
	public void RestartSkipsTheHomeScreenAndShowsThePlatformsAd() {
		// RestartGame 1 goes straight to the race, shows only the Android ad object on Android and
		// is reset to 0.
		PlayerPrefs.SetInt("RestartGame", 1);
		Run("platform Android", "load PlayGame");
		Assert.True(Engine.Find("Race").activeInHierarchy);
		Assert.True(Engine.Find("AndroidAdmob").activeSelf);
		Assert.False(Engine.Find("IOSAdmob").activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("RestartGame", -1));
	}

	[Fact]
	public void HomeButtonsOpenThePagesOfThePlatformAndEscapeQuits() {
		// The default platform opens no page; Android opens its store pages and the Facebook page,
		// iPhone its App Store page, and Escape quits.
		Run("load PlayGame", "press HomeScreen moreGamesButtonClicked", "press HomeScreen rateButtonClicked");
		Assert.DoesNotContain(events, e => e.StartsWith("[device] open URL"));
		Run("platform Android", "press HomeScreen moreGamesButtonClicked", "press HomeScreen rateButtonClicked", "press HomeScreen facebookButtonClicked");
		Assert.Contains("[device] open URL https://play.google.com/store/apps/dev?id=YOUR_PLAY_DEVELOPER_ID", events);
		Assert.Contains("[device] open URL https://play.google.com/store/apps/details?id=com.blocky.miniracer", events);
		Assert.Contains("[device] open URL https://www.facebook.com/exampleracergame", events);
		Run("platform IPhonePlayer", "press HomeScreen rateButtonClicked", "key Escape");
		Assert.Contains(events, e => e.StartsWith("[device] open URL https://itunes.apple.com/us/app/sr-ultimate"));
		Assert.Contains("[device] quit", events);
	}

	[Fact]
	public void SoundAndMusicTogglesFlipThePrefsTheSourcesAndTheIcons() {
		Run("load PlayGame", "press HomeScreen soundButtonClicked", "press HomeScreen musicButtonClicked");
		EnableAndDisableAudio_Script audio = Script<EnableAndDisableAudio_Script>("HomeScreen");
		Assert.Equal(0, PlayerPrefs.GetInt("GameSound", 1));
		Assert.Equal(0, PlayerPrefs.GetInt("GameMusic", 1));
		Assert.True(audio.carSoundSource.mute && audio.zombieSoundSource.mute && audio.musicSource.mute);
		Assert.Same(audio.sound_disable, audio.sound_Image.sprite);
		Assert.Same(audio.music_disable, audio.music_Image.sprite);

		// With both prefs off, unmuteMusic and unmuteCarSound leave the sources muted: the prefs
		// win over these calls.
		audio.unmuteMusic();
		audio.unmuteCarSound();
		Assert.True(audio.musicSource.mute && audio.carSoundSource.mute);

		Run("press HomeScreen soundButtonClicked", "press HomeScreen musicButtonClicked");
		// muteMusic mutes the source without writing GameMusic, which stays 1.
		audio.muteMusic();
		Assert.False(audio.carSoundSource.mute);
		Assert.True(audio.musicSource.mute);
		Assert.Equal(1, PlayerPrefs.GetInt("GameMusic", 0));

		// both turned off, then the game is launched again
		Run("press HomeScreen soundButtonClicked", "press HomeScreen musicButtonClicked", "load PlayGame");
		// Relaunching with both off starts with all three sources muted.
		audio = Script<EnableAndDisableAudio_Script>("HomeScreen");
		Assert.True(audio.musicSource.mute && audio.carSoundSource.mute && audio.zombieSoundSource.mute);
	}

	[Fact]
	public void TheCarSpeedsUpToTheFloorAndSwipesChangeLanes() {
		StartRace(100);
		VehicleController_MyScript vehicle = Vehicle();
		// Lanes sit at 39.75, 45.25, 50.25 and 55.75: a 100-pixel right swipe moves one lane, and
		// two more from 50.25 stop at 55.75, the rightmost.
		Assert.InRange(vehicle.currentSpeed, 80f, 90f);
		Assert.Equal(45.25f, vehicle.transform.position.x);

		Run("touch began 900 500", "touch ended 1000 510", "frames 30");
		Assert.Equal(50.25f, vehicle.transform.position.x);
		Run("touch began 900 500", "touch ended 1000 500", "touch began 900 500", "touch ended 1000 500", "frames 60");
		Assert.Equal(55.75f, vehicle.transform.position.x);

		// a short flick, a slow drag and a vertical swipe do nothing
		Run("touch began 900 500", "touch ended 860 500", "touch began 900 500", "frames 30", "touch ended 700 500",
			"touch began 900 500", "touch ended 900 300", "frames 30");
		// Checked on targetPosition, so even a lane change the car had not yet driven would show.
		Assert.Equal(55.75f, vehicle.targetPosition);

		// Holding left for 40 frames and settling for 60 carries the car from 55.75 to the
		// leftmost lane, 39.75.
		Run("axis Horizontal -1", "frames 40", "axis Horizontal 0", "frames 60");
		Assert.Equal(39.75f, vehicle.transform.position.x);
	}

	[Fact]
	public void TheFloorSpeedRisesWithPlayTimeAndAHiddenPauseButtonPauses() {
		// After 1600 frames the floor speed has risen to 92–100; hiding the pause button pauses
		// the game on the next frame.
		StartRace(1600);
		Assert.InRange(Vehicle().currentSpeed, 92f, 100f);
		Engine.Find("PauseButton").SetActive(false);
		Run("frames 1");
		Assert.True(Vehicle().gamePaused);
	}

	[Fact]
	public void SteeringPaintBrakeLightsAndSkidsFollowTheCar() {
		// Stored colour 3 shows as Paint4, one above the stored value.
		PlayerPrefs.SetInt("Shelby_GT500KR_Pro_Touring_color", 3);
		StartRace(100);
		VehicleController_MyScript vehicle = Vehicle();
		ShowBrakeLightsOnApply_Offline lights = vehicle.GetComponent<ShowBrakeLightsOnApply_Offline>();
		SkidMark_Script skid = vehicle.GetComponent<SkidMark_Script>();
		Assert.Equal("Paint4", Engine.Find("CarBody").GetComponent<Renderer>().material.name);

		Run("axis Horizontal 1", "frames 5");
		Assert.True(vehicle.horizontal > 0);
		Assert.NotEqual(0f, Engine.Find("SteeringWheel").transform.rotation.eulerAngles.z);

		// Braking lights the shaft and brake material, starts rear-left smoke and the rear-right
		// trail and spawns one SkidSound.
		vehicle.vertical = -1;
		Run("frames 2");
		Assert.True(lights.brakeLightShaft_GO.activeSelf);
		Assert.Same(lights.brakeON, lights.carBrakes_Renderer.material);
		Assert.True(skid.R_LeftSmoke_ParticleSystem.isPlaying && skid.R_RightSkid_TrailRenderer.enabled);
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "SkidSound(Clone)");

		// Released brake and left steering at 50 forward set leftTurnSkid, skid and smoke on the
		// right only, brake light off.
		vehicle.vertical = 0;
		vehicle.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 50);
		Run("axis Horizontal -1", "frames 40");
		Assert.True(vehicle.leftTurnSkid);
		Assert.True(skid.R_RightSkid_TrailRenderer.enabled && skid.R_RightSmoke_ParticleSystem.isPlaying);
		Assert.False(skid.R_LeftSmoke_ParticleSystem.isPlaying);
		Assert.False(lights.brakeLightShaft_GO.activeSelf);
	}

	[Fact]
	public void TheBikeTurnsItsHandleAndShowsItsBrakeLights() {
		PlayerPrefs.SetString("SelectedCar", "Vintage_Bike");
		StartRace(100);
		VehicleController_MyScript vehicle = Script<VehicleController_MyScript>("PlayerBike(Clone)");
		// The bike turns its handle around y and shows BrakeLights when braking.
		Run("axis Horizontal 1", "frames 5");
		Assert.NotEqual(0f, Engine.Find("BikeHandle").transform.rotation.eulerAngles.y);
		vehicle.vertical = -1;
		Run("frames 1");
		Assert.True(Engine.Find("BrakeLights").activeSelf);
	}

	[Fact]
	public void AZombieHitSetsTheSwipeFlag() {
		StartRace(100);
		Assert.False(Vehicle().swipeDetected);
		// A CarSound trigger is ignored; only a Zombie trigger sets swipeDetected.
		Run("trigger PlayerCar(Clone) CarSound");
		Assert.False(Vehicle().swipeDetected);
		Run("trigger PlayerCar(Clone) Zombie");
		Assert.True(Vehicle().swipeDetected);
	}

	[Fact]
	public void TheWorldIsReplacedAheadAsTheCarDrives() {
		// At start, Snow gives 9 snow roads, 3 grass terrains, 20 left borders and 40 traffic
		// clones.
		PlayerPrefs.SetString("Atmosphere", "Snow");
		StartRace(2);
		GameObject[] roads = Engine.SceneObjects().Where(g => g.name == "Road(Clone)").ToArray();
		Assert.Equal(9, roads.Length);
		Assert.All(roads, r => Assert.Equal("CreateRoad.snowroad_material", r.GetComponent<Renderer>().material.name));
		Assert.Equal(3, Engine.SceneObjects().Count(g => g.name == "Terrain.terrian_grass(Clone)"));
		Assert.Equal(20, Engine.SceneObjects().Count(g => g.name == "LeftBorder(Clone)"));
		Assert.Equal(40, Engine.SceneObjects().Count(g => g.name.StartsWith("Traffic") && g.name.EndsWith("(Clone)")));

		// After 1500 frames there are still 9 roads, none over 60 units behind the car, so pieces
		// are recycled rather than added; stones, obstacles and forward-moving traffic lie ahead,
		// and overtakes have scored.
		Run("frames 1500");
		float carZ = Vehicle().transform.position.z;
		roads = Engine.SceneObjects().Where(g => g.name == "Road(Clone)").ToArray();
		Assert.Equal(9, roads.Length);
		Assert.All(roads, r => Assert.True(r.transform.position.z > carZ - 60));
		Assert.Contains(Engine.SceneObjects(), g => g.name == "Stone(Clone)" && g.activeSelf && g.transform.position.z > carZ);
		GameObject[] traffic = GameObject.FindGameObjectsWithTag("Traffic");
		Assert.NotEmpty(traffic);
		Assert.All(traffic, t => Assert.True(t.transform.position.z > carZ - 60));
		Assert.Contains(traffic, t => t.transform.position.z > carZ && t.GetComponent<Rigidbody>().velocity.z > 0);
		Assert.Contains(Engine.SceneObjects(), g => g.name.StartsWith("Obstacle") && g.activeSelf && g.transform.position.z > carZ);
		Assert.True(Script<MainScoreBoard_MyScript>("ScoreBoard").overtakeScore > 0);
	}
}
