// The race scenes: PlayGame (also loaded as HomeScreen: the home overlay over the race) and the player
// car and bike prefabs, the world makers with their pools, the play canvas and the result screens.
using StandIn;
using UnityEngine;
using UnityEngine.UI;

namespace Host {

	public static partial class Scenes {

		// created by no script of the game: the tests instantiate it
		public static GameObject gameOverWindow;

		/// <summary>
		/// Each obstacle prefab gets one of these as a child, chosen by obstacleNames[i % 6]. With
		/// 40 prefabs, Obstacle1 and Obstacle7 get "RoadBlock" and Obstacle40 (i=39, 39 % 6 = 3)
		/// gets "Tree".
		/// </summary>
		static readonly string[] obstacleNames = { "RoadBlock", "Tier_Set1", "Tier_Set2", "Tree", "Border_Rods", "Center_Rods" };

		/// <summary>
		/// Makes count prefabs named name1 to nameCount. The tag is set before build runs, so build
		/// already sees it. A null tag leaves the default, and a count of 0 returns an empty array.
		/// </summary>
		static GameObject[] Pool(string name, int count, string tag, System.Action<GameObject, int> build) {
			GameObject[] prefabs = new GameObject[count];
			for (int i = 0; i < count; i++) {
				prefabs[i] = Prefab(name + (i + 1));
				if (tag != null) prefabs[i].tag = tag;
				build(prefabs[i], i);
			}
			return prefabs;
		}

		/// <summary>
		/// One pair of skid TrailRenderers is shared by VehicleController_MyScript and
		/// SkidMark_Script, so both drive the same trails. Each script's explicit fields are set
		/// before Fill, because Fill only gives blank objects to fields that are still null.
		/// </summary>
		static GameObject PlayerCarPrefab(bool bike, CarUpgradeLevel_SetandGet setter, FadingCanvasScript fade) {
			GameObject car = Prefab(bike ? "PlayerBike" : "PlayerCar");
			car.tag = "Car";
			Add<Rigidbody>(car);
			GameObject body = Obj("CarBody", car);
			Add<MeshFilter>(body);
			Renderer bodyRenderer = Add<Renderer>(body);
			GameObject tiers = Obj("CarTiers", car);
			TrailRenderer leftSkid = Add<TrailRenderer>("LeftSkid", car), rightSkid = Add<TrailRenderer>("RightSkid", car);
			// The skid trails start disabled and draw only once a script enables them.
			leftSkid.enabled = rightSkid.enabled = false;

			CarControl_MyScript control = Add<CarControl_MyScript>(car);
			control.carbody = body;
			control.carBodyMeshFilter = body.GetComponent<MeshFilter>();
			control.carBodyMeshs = Assets<Mesh>("CarBodyMesh", 3);
			control.engineSound = Add<AudioSource>("EngineSound", car);
			control.fadeObject_script = fade;
			control.explosionanim = Prefab("Explosion");
			Add<DestroyAfterOneSecond>(control.explosionanim);
			control.unityAds_Android_Paid = Prefab("UnityAdsAndroidPaid");
			control.unityAds_Android_Free = Prefab("UnityAdsAndroidFree");
			control.unityAds_IOS = Prefab("UnityAdsIOS");
			Fill(control);

			VehicleController_MyScript vehicle = Add<VehicleController_MyScript>(car);
			vehicle.carProperties = setter;
			vehicle.carbody = body;
			vehicle.carTiers_Transform = tiers.transform;
			vehicle.frontLeft_Trans = Obj("Wheel_FL", tiers).transform;
			vehicle.frontRight_Trans = Obj("Wheel_FR", tiers).transform;
			vehicle.rearLeft_Trans = Obj("Wheel_RL", tiers).transform;
			vehicle.rearRight_Trans = Obj("Wheel_RR", tiers).transform;
			vehicle.leftSkid_Renderer = leftSkid;
			vehicle.rightSkid_Renderer = rightSkid;
			Fill(vehicle);

			// The swipe, skid and zombie-check scripts all point at the same vehicle controller
			// built just above.
			Add<SwipeDetect_Script>(car).vehicle_Script = vehicle;
			SkidMark_Script skid = Add<SkidMark_Script>(car);
			skid.car = car;
			skid.skidSound = Prefab("SkidSound");
			Add<AudioSource>(skid.skidSound);
			skid.R_LeftSmoke_ParticleSystem = Add<ParticleSystem>("LeftSmoke", car);
			skid.R_RightSmoke_ParticleSystem = Add<ParticleSystem>("RightSmoke", car);
			skid.R_LeftSkid_TrailRenderer = leftSkid;
			skid.R_RightSkid_TrailRenderer = rightSkid;
			Add<CheckZombieAttacked_Script>(car).vehicleScript = vehicle;

			// A car gets a steering wheel and brake lights with nine paint materials, and Fill
			// then supplies its other fields. A bike gets a handle and an animated brake-light
			// script, which is not passed through Fill.
			if (!bike) {
				Add<RotateCarSteeringWheel_Script>("SteeringWheel", car).vehicleScript = vehicle;
				ShowBrakeLightsOnApply_Offline lights = Add<ShowBrakeLightsOnApply_Offline>(car);
				lights.carPaints = Assets<Material>("Paint", 9);
				lights.carBody_Renderer = bodyRenderer;
				lights.carBodyTemp_Renderer = Add<Renderer>("CarBodyTemp", car);
				lights.carBrakes_Renderer = Add<Renderer>("BrakeLights", car);
				lights.brakeLightShaft_GO = Inactive(Obj("BrakeLightShaft", car));
				lights.vehicleControl_script = vehicle;
				Fill(lights);
			} else {
				Add<RotateBikeHandle_MyScript>("BikeHandle", car).vehicleScript = vehicle;
				ShowBrakeLightsOnApplyBike_Offline lights = Add<ShowBrakeLightsOnApplyBike_Offline>(car);
				lights.brakeLights_GO = Inactive(Obj("BrakeLights", car));
				lights.referenceToAnimation = Add<Animation>(car);
				lights.clips = Assets<AnimationClip>("BikeClip", 3);
				lights.animator = Add<Animator>(car);
				lights.vehicleScript = vehicle;
			}
			return car;
		}

		static Text Label(string name, GameObject parent, string tag = null) { return Add<Text>(name, parent, tag); }

		/// <summary>
		/// HomeScreen and PlayGame both register this method, so both scenes load the offline race
		/// under the home overlay.
		/// </summary>
		static void PlayGame() { Race(false); }

		// The race; offline under the home overlay, online (PlayGame_Online) running from the start.
		static GameObject Race(bool online) {
			GameObject cam = Obj("MainCamera", null, "MainCamera");
			Add<Camera>(cam);
			Add<AudioSource>(cam);
			Add<FollowCar>(cam);
			// These tagged objects sit at scene root so that scripts can look them up by tag
			// rather than through fields.
			CarUpgradeLevel_SetandGet setter = Add<CarUpgradeLevel_SetandGet>("SetterAndGetter", null, "SetterAndGetter");
			AudioSource music = Add<AudioSource>("MenuMusic", null, "MenuMusic");
			AudioSource carSound = Add<AudioSource>("CarSound"), zombieSound = Add<AudioSource>("ZombieSound");
			Obj("Zombie", null, "Zombie");

			// the play canvas: score board, pause button and menus, result screens
			GameObject canvas = new GameObject("PlayCanvas", typeof(RectTransform));
			// Offline, the canvas and race start inactive, and the overlay's startGame_Canvas and
			// startGame_GO reference them.
			canvas.SetActive(online);
			canvas.tag = "Play_CanvasGO";
			GameObject scoreBoard = Obj("ScoreBoard_GO", canvas, "ScoreBoard_GO");
			Add<MainScoreBoard_MyScript>(Label("ScoreBoard", scoreBoard, "ScoreBoard").gameObject);
			GameObject speedCash = Inactive(Obj("SpeedCash_GO", canvas, "SpeedCash_GO"));
			Label("SpeedCashText", speedCash, "SpeedCashText");
			FadingCanvasScript fade = Add<FadingCanvasScript>("Fade", canvas);
			fade.fade_Image = Add<Image>(fade.gameObject);
			// The fade image starts fully transparent (alpha 0), so nothing is covered until a
			// script changes its colour.
			fade.fade_Image.color = Color.clear;

			GameOver_ScoreBoard gameOver = Add<GameOver_ScoreBoard>("GameOver", canvas);
			// Fill returns the script it filled, so each result screen is filled and then
			// deactivated in one line; all four start hidden.
			Fill(gameOver).gameObject.SetActive(false);
			Challenge_ScoreBoard challenge = Add<Challenge_ScoreBoard>("ChallengeResult", canvas);
			Fill(challenge).gameObject.SetActive(false);
			OneOnOne_Script oneOnOne = Add<OneOnOne_Script>("OneOnOneResult", canvas);
			Fill(oneOnOne).gameObject.SetActive(false);
			PoliceChase_Screen police = Add<PoliceChase_Screen>("PoliceChaseResult", canvas);
			police.menu_music = Prefab("MenuMusicPrefab");
			// This prefab takes the same "MenuMusic" tag as the scene's MenuMusic source, so a tag
			// lookup can find either one.
			police.menu_music.tag = "MenuMusic";
			police.doublecash_GO = Obj("DoubleCash", police.gameObject);
			Tie(police, "menuButtonClicked", police.gameObject);
			Tie(police, "restartButtonClicked", police.gameObject);
			Tie(police, "buyCashClicked", police.doublecash_GO);
			Fill(police).gameObject.SetActive(false);

			// the race, shown by the home overlay's StartGame
			GameObject race = Obj("Race");
			race.SetActive(online);
			PlayerCar_MyScript player = Add<PlayerCar_MyScript>("Player", race, "Player");
			Add<AudioSource>(player.gameObject);
			// Only the two bike names choose the bike prefab. "Sports_Bike" builds PlayerBike,
			// while any other value, including the default, builds PlayerCar.
			string selected = PlayerPrefs.GetString("SelectedCar", "Shelby_GT500KR_Pro_Touring");
			player.car_prefab = PlayerCarPrefab(selected == "Vintage_Bike" || selected == "Sports_Bike", setter, fade);
			player.camera_Obj = cam;
			player.pauseBtn_GO = Obj("PauseButton", canvas, "PauseButton");
			// scaled to nothing in the scene: the countdown's GO shows it
			player.pauseBtn_GO.transform.localScale = Vector3.zero;
			player.scoreText = Label("ScoreLabel", scoreBoard);
			player.score_GO = scoreBoard;
			player.speedCash_GO = speedCash;
			player.resumeCounDown_GO = Obj("ResumeCountDown", canvas);
			player.resume_countdown = Label("CountDownText", player.resumeCounDown_GO);
			player.pauseMenu_Obj = Obj("PauseMenu", canvas);
			player.optionsMenu_Obj = Obj("OptionsMenu", canvas);
			player.transparent_back = Prefab("TransparentBack");
			Add<GUITexture>(player.transparent_back);
			player.gameOverScreen_GO = gameOver.gameObject;
			player.challengeScreen_GO = challenge.gameObject;
			player.oneOnOne_GO = oneOnOne.gameObject;
			player.policeChaseScreen_GO = police.gameObject;
			player.directionallight1 = Add<Light>("DirectionalLight1").gameObject;
			player.directionallight2 = Add<Light>("DirectionalLight2").gameObject;
			player.directionallight3 = Add<Light>("DirectionalLight3").gameObject;
			player.directionallight4 = Add<Light>("DirectionalLight4").gameObject;
			player.game_music = Prefab("GameMusicPrefab");
			player.game_music_rain = Prefab("RainMusicPrefab");
			// Both music prefabs share the "GameMusic" tag, while the storm prefab alone is tagged
			// "RainStrom".
			player.game_music.tag = player.game_music_rain.tag = "GameMusic";
			player.game_music_rain_strom = Prefab("RainStormPrefab");
			player.game_music_rain_strom.tag = "RainStrom";
			player.siren_music = Prefab("SirenPrefab");
			player.androidShareImageAndText_obj = Prefab("AndroidShareImageAndText");
			player.androidShareImageAndText_obj.tag = "AndroidShareImageAndText";
			Add<AndroidSocialNativeExample>(player.androidShareImageAndText_obj);
			player.screenshot_obj = Prefab("ScreenShotAndroid");
			Add<ScreenShot_Script>(player.screenshot_obj);
			player.iosSaveImage_obj = Prefab("ScreenShotIOS");
			Add<ScreenShot_IOS_Script>(player.iosSaveImage_obj);
			player.androidCameraAndGallery_obj = Prefab("AndroidCameraAndGallery");
			player.androidDialogAndPopup_obj = Prefab("AndroidDialogAndPopup");
			player.leaderboard_acheivements_android = Prefab("LeaderboardAndroid");
			player.leaderboard_acheivements_ios = Prefab("LeaderboardIOS");

			CreateNewTrafficObject traffic = Add<CreateNewTrafficObject>("CreateTraffic", race, "CreateTraffic");
			// Forty traffic prefabs, Traffic1 to Traffic40, are all tagged "Traffic", and each
			// gets a Rigidbody and a TrafficScript.
			traffic.trafficCars_Prefabs = Pool("Traffic", 40, "Traffic", (p, i) => { Add<Rigidbody>(p); Add<TrafficScript>(p); });
			player.createTraffic_GO = traffic.gameObject;
			// Fill runs after createTraffic_GO and the other explicit fields are set, so only the
			// fields left null get blank objects.
			Fill(player);
			Tie(player, "pauseButtonClicked", player.pauseBtn_GO);
			Tie(player, "optionsButtonClicked", player.pauseMenu_Obj);
			// A resume press is accepted while either the pause menu or the options menu is shown.
			Tie(player, "resumeButtonClicked", player.pauseMenu_Obj, player.optionsMenu_Obj);
			// the result screens' restart and quit buttons call the player's methods
			foreach (string method in new[] { "restartButtonClicked", "menuButtonClicked" })
				Tie(player, method, player.pauseMenu_Obj, gameOver.gameObject, challenge.gameObject, oneOnOne.gameObject);
			// the entries no script of the game calls
			Tie(player, "showPoliceChase_GO");
			Tie(player, "showChallenge_GO");
			// The key uses the prefab name plus "(Clone)", the name Unity gives an instantiated
			// copy, for example "PlayerCar(Clone) resetCarPosition". With no buttons given, Press
			// skips the shown check for these entries.
			foreach (string method in new[] { "setOneOnOneEnded", "resetCarPosition", "addPowerUpBlastScore" })
				Tie(player.car_prefab.name + "(Clone)", method);
			Add<PlayerCollider_MySript>("PlayerCollider", race);
			// Every Race call replaces this static prefab with a new one.
			gameOverWindow = Prefab("GameOverWindow");
			Add<CreateNewGameOverWindow_Script>(gameOverWindow);

			CreateObstacles_Script obstacles = Add<CreateObstacles_Script>("CreateObstacles", race, "CreateObstacles");
			// Obstacle prefabs are left untagged (null tag), and each gets a Rigidbody, an
			// ObstacleScript and its named child.
			obstacles.obstacles_Prefabs = Pool("Obstacle", 40, null, (p, i) => { Add<Rigidbody>(p); Add<ObstacleScript>(p); Obj(obstacleNames[i % 6], p); });
			CreateRoad road = Add<CreateRoad>("CreateRoad", race, "CreateRoad");
			road.road = Prefab("Road");
			Add<Renderer>(road.road);
			Add<DestroyRoadOnCarPass>(road.road);
			Fill(road);
			CreateTerrian terrain = Add<CreateTerrian>("Terrain", race);
			Fill(terrain);
			CreateTerrian_MyScript scenery = Add<CreateTerrian_MyScript>("CreateTerrian", race, "CreateTerrian");
			scenery.environmentObjects = new[] { Prefab("Stone"), Prefab("Dinner"), Prefab("MotelOffice"), Prefab("GasStation"), Prefab("Motel") };
			// Each of the five scenery prefabs gets DestroyBridgeOnCarPass, just as the road
			// prefab gets DestroyRoadOnCarPass.
			foreach (GameObject piece in scenery.environmentObjects) Add<DestroyBridgeOnCarPass>(piece);
			CreateLeftBorder left = Add<CreateLeftBorder>("CreateLeftBorder", race);
			left.leftBorder = Prefab("LeftBorder");
			Obj("leftBorder", left.leftBorder);
			CreateRightBorder right = Add<CreateRightBorder>("CreateRightBorder", race);
			right.rightBorder = Prefab("RightBorder");
			Obj("rightBorder", right.rightBorder);

			// Online returns here, so no HomeScreen object exists and the home-screen methods have
			// no ties.
			if (online) return race;
			// the home overlay over the race
			GameObject home = Obj("HomeScreen");
			HomeScreenAnimation_Script animation = Add<HomeScreenAnimation_Script>(home);
			animation.startGame_GO = race;
			animation.startGame_Canvas = canvas;
			animation.android_Admob = Inactive(Obj("AndroidAdmob"));
			animation.ios_Admob = Inactive(Obj("IOSAdmob"));
			Add<HomeScreen_TopMoveOutAnim>("TopPanel", home);
			Add<HomeScreen_BottomMoveOutAnim>("BottomPanel", home);
			Add<HomeScreen_CenterAnim>("CenterPanel", home);
			EnableAndDisableAudio_Script audio = Add<EnableAndDisableAudio_Script>(home);
			audio.musicSource = music;
			audio.carSoundSource = carSound;
			audio.zombieSoundSource = zombieSound;
			audio.music_Image = Add<Image>("MusicButton", home);
			audio.sound_Image = Add<Image>("SoundButton", home);
			// The audio and animation scripts reference each other, and both links are set before
			// Fill so Fill leaves them in place.
			audio.homescreen_script = animation;
			animation.soundScript = audio;
			Fill(audio);
			Fill(animation);
			// The overlay's buttons are tied to the HomeScreen object itself, so they can be
			// pressed while it is active.
			foreach (string method in new[] { "StartGame", "moreGamesButtonClicked", "facebookButtonClicked", "twitterButtonClicked", "googleButtonClicked", "rateButtonClicked" })
				Tie(animation, method, home);
			// Sound and music presses require their own image objects to be shown.
			Tie(audio, "soundButtonClicked", audio.sound_Image.gameObject);
			Tie(audio, "musicButtonClicked", audio.music_Image.gameObject);
			return race;
		}
	}
}
