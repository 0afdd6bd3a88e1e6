/*
 * Drives the PlayGame scene through a scripted host and checks race start, scoring, pausing,
 * atmosphere setup, crash handling, the result screens and sharing. Each test first sets
 * PlayerPrefs. StartRace then loads the scene, presses the home screen's start button and advances
 * frames. Later Run commands press script methods, collide objects, switch platform or click
 * screen points, and the asserts read scene objects, PlayerPrefs or the recorded events list.
 * Several tests start a second race after changing PlayerPrefs, so the second run takes a
 * different branch.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

// PlayGame, part 2: countdown, score board, pause menu, atmosphere, crash and result screens, sharing.
public class RaceTests : HostTest {

	/// <summary>
	/// The frame count starts when the button is pressed, so 250 frames is past the countdown
	/// (which reads "GO !!" by frame 200) and 10 is still inside it.
	/// </summary>
	void StartRace(int frames) { Run("load PlayGame", "press HomeScreen StartGame", "frames " + frames); }

	static CarControl_MyScript Car() { return CarControl_MyScript.carControl_Instance; }

	// a crash into a traffic car that is on the road (the hidden pool cars get no collision)
	static GameObject Traffic() { return GameObject.FindGameObjectsWithTag("Traffic")[0]; }

	/// <summary>
	/// The traffic name is looked up when this is called, so it has to be evaluated after StartRace
	/// has spawned the cars.
	/// </summary>
	static string Crash() { return "collide PlayerCar(Clone) " + Traffic().name; }

	[Fact]
	public void CountdownStartsTheRaceAndTheScoreBoardAddsDistanceOvertakesAndBlasts() {
		StartRace(40);
		// At frame 40 the countdown still shows 3, and the pause button and score board are hidden
		// by a zero scale rather than by deactivation.
		Assert.Equal("3", TextOf("CountDownText"));
		Assert.Equal(Vector3.zero, Engine.Find("PauseButton").transform.localScale);
		Assert.Equal(Vector3.zero, Engine.Find("ScoreBoard_GO").transform.localScale);
		Run("frames 160");
		Assert.Equal("GO !!", TextOf("CountDownText"));
		Run("frames 50");
		Assert.False(Engine.Find("ResumeCountDown").activeSelf);
		Assert.Equal(Vector3.one, Engine.Find("PauseButton").transform.localScale);
		Assert.Equal(Vector3.one, Engine.Find("ScoreBoard_GO").transform.localScale);

		MainScoreBoard_MyScript board = Script<MainScoreBoard_MyScript>("ScoreBoard");
		Assert.True(board.normalScore > 0);
		// Each overtake adds 10 more than the last, capped at 95: 10 through 90, then 95 and 95,
		// which totals 645.
		for (int i = 0; i < 11; i++) board.addOvertakeScore();
		Assert.Equal(95, Car().MAXOVERTAKE_SCORE);
		Assert.Equal(10 + 20 + 30 + 40 + 50 + 60 + 70 + 80 + 90 + 95 + 95, board.overtakeScore);
		board.resetOvertakeCombo(80);
		board.addOvertakeScore();
		Run("press PlayerCar(Clone) addPowerUpBlastScore");
		Assert.Equal(100, board.blastScore);
		// The board text is normal + overtake + blast, where 650 is the 645 above plus 5 from the
		// overtake after resetOvertakeCombo(80).
		Assert.Equal((board.normalScore + 650 + 100).ToString(), TextOf("ScoreBoard"));

		float speed = Car().currentSpeed;
		// The pitch follows 1 + (speed - 76) / 38 to two decimals, so a speed of 95 gives 1.5.
		Assert.Equal(1 + (speed - 76) / 38f, Engine.Find("EngineSound").GetComponent<AudioSource>().pitch, 2);
	}

	[Fact]
	public void DailyBonusCashGrowsWithSpeed() {
		PlayerPrefs.SetInt("DailyBonus", 1);
		StartRace(100);
		float cash = Car().bonusCash;
		Run("frames 50");
		// Over 50 frames the bonus must grow by between 19.125 (0.9 × 85 × 0.25) and 24.75 (1.1 ×
		// 90 × 0.25).
		Assert.InRange(Car().bonusCash - cash, 0.9f * 85 * 0.25f, 1.1f * 90 * 0.25f);
		Assert.Equal(Mathf.RoundToInt(Car().bonusCash).ToString(), TextOf("SpeedCashText"));
	}

	[Fact]
	public void PauseOptionsResumeRestartAndMenu() {
		StartRace(250);
		Run("press Player pauseButtonClicked", "frames 10");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Engine.Find("PauseMenu").activeSelf && Engine.Find("TransparentBack(Clone)").GetComponent<GUITexture>().enabled);
		// Saved to prove the car stays still while paused and during the resume countdown.
		float z = Car().transform.position.z;
		Run("press Player optionsButtonClicked");
		Assert.True(Engine.Find("OptionsMenu").activeSelf && !Engine.Find("PauseMenu").activeSelf);

		// Resuming runs another countdown while frames still advance: after 100 frames it reads
		// "2" and the car has not moved; 150 frames later time runs again and the car moves
		// forward.
		Run("press Player resumeButtonClicked", "frames 100");
		Assert.Equal("2", TextOf("CountDownText"));
		Assert.Equal(z, Car().transform.position.z);
		Run("frames 150");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Engine.Find("PauseButton").activeSelf && !Engine.Find("OptionsMenu").activeSelf);
		Assert.True(Car().transform.position.z > z);

		Run("press Player pauseButtonClicked", "frames 1");
		Assert.True(Engine.Find("TransparentBack(Clone)").GetComponent<GUITexture>().enabled);

		// Restart stores the flag and target level, goes through the Loading scene and puts
		// timeScale back to 1 so the next scene is not frozen.
		Run("press Player restartButtonClicked", "frames 1");
		Assert.Equal(1, PlayerPrefs.GetInt("RestartGame", 0));
		Assert.Equal("PlayGame", PlayerPrefs.GetString("LoadLevel", ""));
		Assert.Equal("Loading", Engine.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
		Run("frames 2");
		Assert.True(Engine.Find("Race").activeSelf);
		PlayerPrefs.SetInt("RestartGame", 1);
		// Going to the menu from pause clears the RestartGame flag set just before.
		Run("frames 250", "press Player pauseButtonClicked", "press Player menuButtonClicked");
		Assert.Equal(0, PlayerPrefs.GetInt("RestartGame", 1));
	}

	[Fact]
	public void AtmosphereSetsTheLightsAndTheMusic() {
		PlayerPrefs.SetString("Atmosphere", "Rain");
		PlayerPrefs.SetString("GameMode", "PoliceChase");
		// With Rain and PoliceChase, the lights dim, the game music replaces the menu music, the
		// rain effect follows the camera and a siren spawns.
		StartRace(2);
		Assert.Equal(0.4f, Engine.Find("DirectionalLight1").GetComponent<Light>().intensity);
		Assert.Equal(202f / 255f, RenderSettings.ambientLight.r, 3);
		Assert.Null(Engine.Find("MenuMusic"));
		Assert.Single(GameObject.FindGameObjectsWithTag("GameMusic"));
		Assert.Equal("MainCamera", Engine.Find("RainStormPrefab(Clone)").transform.parent.name);
		Assert.NotNull(Engine.Find("SirenPrefab(Clone)"));
		// A second call must not add another GameMusic object.
		Script<PlayerCar_MyScript>("Player").checkAndCreateGameMusic();
		Assert.Single(GameObject.FindGameObjectsWithTag("GameMusic"));

		PlayerPrefs.SetString("Atmosphere", "Desert");
		// With GameMusic at 0, the menu music stays and no game music is created.
		PlayerPrefs.SetInt("GameMusic", 0);
		StartRace(2);
		Assert.Equal(Color.white, RenderSettings.ambientLight);
		Assert.Equal(171f / 255f, Engine.Find("DirectionalLight4").GetComponent<Light>().color.g, 3);
		Assert.NotNull(Engine.Find("MenuMusic"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("GameMusic"));
	}

	[Fact]
	public void ACrashStopsTheCarAndShowsTheGameOverScreenWithItsCoins() {
		PlayerPrefs.SetString("DoubleCash", "true");
		PlayerPrefs.SetInt("GameMusic", 0);
		PlayerPrefs.SetInt("TotalCoins", 500);
		PlayerPrefs.SetString("Atmosphere", "Rain");
		// The platform is set before the race so the game over screen spawns the Android share and
		// leaderboard objects.
		Run("platform Android");
		StartRace(250);
		float trafficZ = Traffic().transform.position.z;
		// The explosion appears at the hit traffic car's z, and the car turns kinematic, which
		// stops its physics.
		Run("press PlayerCar(Clone) addPowerUpBlastScore", Crash());
		Assert.Contains("[audio] PlayerCar(Clone) plays PlayerCar.explosionsound", events);
		Assert.True(Car().GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(trafficZ, Engine.Find("Explosion(Clone)").transform.position.z);
		Run("frames 10");
		// The game over screen is still hidden 10 frames after the crash and appears by frame 15.
		Assert.False(Engine.Find("GameOver").activeSelf);
		Run("frames 5");
		int score = Script<MainScoreBoard_MyScript>("ScoreBoard").getTotalScore();
		Assert.True(Engine.Find("GameOver").activeSelf);
		Assert.Equal(score, PlayerPrefs.GetInt("Endless_2_Rain_Highscore", 0));
		// DoubleCash doubles the coins, which are a tenth of the score in integer division, so a
		// score of 1234 gives 500 + 2 × 123 = 746.
		Assert.Equal(500 + 2 * (score / 10), PlayerPrefs.GetInt("TotalCoins", 0));
		Assert.Equal("QUIT", Script<GameOver_ScoreBoard>("GameOver").quit_text.text);
		Assert.NotNull(Engine.Find("AndroidShareImageAndText(Clone)"));
		Assert.NotNull(Engine.Find("LeaderboardAndroid(Clone)"));
		Run("frames 40");
		Assert.Null(Engine.Find("Explosion(Clone)"));

		// An existing higher score must be kept and shown; GameSound 0 silences the car, and
		// clearing events drops the audio from the first crash.
		PlayerPrefs.SetInt("Endless_2_Rain_Highscore", 100000);
		PlayerPrefs.SetInt("GameSound", 0);
		events.Clear();
		StartRace(250);
		Run(Crash(), "frames 15");
		Assert.DoesNotContain(events, e => e.StartsWith("[audio] PlayerCar(Clone)"));
		Assert.Equal(100000, PlayerPrefs.GetInt("Endless_2_Rain_Highscore", 0));
		Assert.Equal("100000", Script<GameOver_ScoreBoard>("GameOver").highscore_text.text);
	}

	[Fact]
	public void PoliceChaseResultPaysPerThiefAndRoutesItsButtons() {
		PlayerPrefs.SetString("DoubleCash", "true");
		StartRace(10);
		// Three thieves with DoubleCash pay 1500, that is 250 per thief doubled; the double-cash
		// offer is hidden because it is already active.
		Run("press Player showPoliceChase_GO 3");
		Assert.Equal(1500, PlayerPrefs.GetInt("TotalCoins", 0));
		PoliceChase_Screen screen = Script<PoliceChase_Screen>("PoliceChaseResult");
		Assert.Equal("1500", screen.PoliceChase_cash.text);
		Assert.False(screen.doublecash_GO.activeSelf);
		Run("press PoliceChaseResult menuButtonClicked");
		Assert.Equal("CarUpgrade", PlayerPrefs.GetString("LoadLevel", ""));
		Assert.NotNull(Engine.Find("MenuMusicPrefab(Clone)"));

		PlayerPrefs.SetString("DoubleCash", "false");
		Run("frames 2");
		StartRace(10);
		// One thief without doubling pays 250, taking the total from 1500 to 1750; buy cash on
		// Android then routes to the billing scene.
		Run("press Player showPoliceChase_GO 1", "platform Android", "frames 1", "press PoliceChaseResult buyCashClicked");
		Assert.Equal(1750, PlayerPrefs.GetInt("TotalCoins", 0));
		Assert.Equal("BillingImplementationExample", PlayerPrefs.GetString("LoadLevel", ""));
	}

	[Fact]
	public void ChallengeResultPaysOnlyWhenCompleted() {
		StartRace(10);
		// A failed challenge pays nothing and shows the time-up status, while a completed one pays
		// 1000.
		Run("press Player showChallenge_GO false");
		Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins", 0));
		Assert.Equal("TIME UP !!!", Script<Challenge_ScoreBoard>("ChallengeResult").status_text.text);
		Run("press Player showChallenge_GO true");
		Assert.Equal(1000, PlayerPrefs.GetInt("TotalCoins", 0));
	}

	[Fact]
	public void OneOnOneEndShowsTheCarNumberAndSettlesTheBet() {
		PlayerPrefs.SetString("GameMode", "OneOnOne");
		PlayerPrefs.SetInt("BetAmount", 1000);
		PlayerPrefs.SetInt("TotalCoins", 5000);
		StartRace(100);
		// No error events may appear while the OneOnOne race runs.
		Assert.DoesNotContain(events, e => e.StartsWith("[error]"));
		Assert.True(Car().distance > 0);
		// A loss takes the 1000 bet from 5000, leaving 4000; the result screen is still hidden at
		// 70 frames and shows by 80.
		Run("press PlayerCar(Clone) setOneOnOneEnded false", "frames 70");
		Assert.False(Engine.Find("OneOnOneResult").activeSelf);
		Run("frames 10");
		Assert.Equal("2", Script<OneOnOne_Script>("OneOnOneResult").carnumber_text.text);
		Assert.Equal(4000, PlayerPrefs.GetInt("TotalCoins", 0));

		PlayerPrefs.SetString("SelectedCar", "BMW_M6");
		PlayerPrefs.SetString("DefaultLanguage", "ES");
		StartRace(10);
		// A win returns the 1000, restoring 5000; the selected car changes the shown number to 21
		// and ES gives Spanish text.
		Run("press PlayerCar(Clone) setOneOnOneEnded true", "frames 80");
		Assert.Equal("21", Script<OneOnOne_Script>("OneOnOneResult").carnumber_text.text);
		Assert.Equal("HAS GANADO !!!", Script<OneOnOne_Script>("OneOnOneResult").result_text.text);
		Assert.Equal(5000, PlayerPrefs.GetInt("TotalCoins", 0));
	}

	[Fact]
	public void TheScreenshotButtonSharesOnAndroidAndSavesOnIOS() {
		Run("platform Android");
		StartRace(250);
		// The click lands on the game over screenshot button of the 1920x1080 screen; Android
		// shows a toast and then a share sheet.
		Run(Crash(), "frames 15", "click 1800 1000");
		Assert.Contains("[device] toast: Capturing Screenshot, Please wait....", events);
		Assert.Contains("[device] Android share sheet: screenshot of 1920x1080", events);

		Run("platform IPhonePlayer");
		StartRace(250);
		// On iOS the screenshot is first saved to the camera roll and then shared with the
		// challenge text.
		Run(Crash(), "frames 15", "click 1800 1000");
		Assert.Contains("[device] iOS message: Success: Image Successfully saved to Camera Roll", events);
		Assert.Contains("[device] iOS share sheet: I Challenge you to beat my New HighScore. with image 1920x1080", events);
	}

	[Fact]
	public void ListedObstaclesReloadTheLevelAndTheRespawnMovesTheCarBehindAFade() {
		StartRace(250);
		// A collision with CarSound must not reload the level, but RoadBlock must.
		Run("collide PlayerCollider CarSound");
		Assert.DoesNotContain("[engine] LoadLevel PlayGame", events);
		Run("collide PlayerCollider RoadBlock");
		Assert.Contains("[engine] LoadLevel PlayGame", events);

		StartRace(250);
		// The game over window is spawned directly, without a crash, to test the respawn from it.
		Object.Instantiate(Host.Scenes.gameOverWindow, Vector3.zero, Quaternion.identity);
		Run("frames 1");
		Assert.True(Engine.Find("GameOver").activeSelf);

		float z = Car().transform.position.z, v = Car().GetComponent<Rigidbody>().velocity.z;
		// The fade is opaque at frame 30; by frame 65 the car has jumped ahead by v × 1.3 + 25 to
		// 35, so v = 30 gives 64 to 74; by frame 105 the fade is clear again.
		Run("press PlayerCar(Clone) resetCarPosition", "frames 30");
		Assert.Equal(1f, Engine.Find("Fade").GetComponent<UnityEngine.UI.Image>().color.a);
		Run("frames 35");
		Assert.InRange(Car().transform.position.z - z, v * 1.3f + 25, v * 1.3f + 35);
		Run("frames 40");
		Assert.Equal(0f, Engine.Find("Fade").GetComponent<UnityEngine.UI.Image>().color.a);
	}
}
