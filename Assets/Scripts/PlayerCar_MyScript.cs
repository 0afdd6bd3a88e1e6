/*
 * Runs the play scene for the player's car. Awake clones the car prefab, and Start looks up that
 * car's control script, so Awake must finish first. Start then reads saved settings for game mode,
 * sound, music, daily bonus and weather lighting. Before play, Update runs a 3-2-1-GO countdown
 * that reveals the score board and pause button. Pausing sets Time.timeScale to 0, and resuming
 * arms a second countdown in OnGUI driven by real time. Music is destroyed and recreated through
 * tagged objects, and the result screens for each mode are switched on by the show*_GO methods.
 */
using UnityEngine;

[System.Serializable]
public class PlayerCar_MyScript : MonoBehaviour {	
	public GameObject car_prefab;
	public string selectedCar;	
	public CarUpgradeLevel_SetandGet setterAndGetter;
	public CreateNewTrafficObject createtraffic_script;
	public GameObject camera_Obj;	
	/// <summary>
	/// Declared here but not read or written by the code in this class.
	/// </summary>
	private string DISTANCE_LEFT;	
	public GameObject car;
	public Texture pause_img;
	public CarControl_MyScript carControlScript;
	
	public GameObject menu_music;
	public GameObject game_music;
	public GameObject game_music_rain;
	public GameObject game_music_rain_strom;
	public GameObject siren_music;
	public Texture empty_texture;
	public GameObject iosSaveImage_obj;	
	
	public UnityEngine.UI.Text killed_text;
	public GameObject killed_GO;
	/// <summary>
	/// Overlay cloned by pauseButtonClicked; resumeButtonClicked destroys it, so it is set only
	/// between those two calls.
	/// </summary>
	private GameObject transparent_back_obj;
	public GameObject transparent_back;
	private float distleft;
	public GameObject controls_GO;
	public GameObject soundtext, musictext;
	public UnityEngine.UI.Text resume_countdown;
	public GameObject resumeCounDown_GO;
	public int dailyBonus;
	public GameObject speedCash_GO;
	public GameObject score_GO;
	public GameObject opponentDist_GO;
	public bool playerdeath;
	
	public GameObject showCashPrize;
	public bool gamePaused;
	public bool showPauseMenu;
	public bool showOptionsMenu;
	public int sound;

	public GameObject directionallight1,directionallight2,directionallight3,directionallight4;	
	public GameObject createTraffic_GO;
	public GameObject theifBusted_GO;
	//for resume
	public float RESUME_BASETIME=0;
	/// <summary>
	/// Counts 3, 2, 1, 0 (shown as GO), then -1, which ends the countdown; it is reset to 3 before
	/// each countdown.
	/// </summary>
	public int resumecount=3;
	
	public GameObject screenshot_obj;
	public GameObject androidCameraAndGallery_obj;
	public GameObject androidShareImageAndText_obj;
	public GameObject androidDialogAndPopup_obj;
	public bool gameStarted=false;
	/// <summary>
	/// Real-time mark for the start countdown; showCountAndGoText moves it forward each time it
	/// decrements resumecount.
	/// </summary>
	public float curr_time;
	public int challenge_distance;
	public GameObject pauseBtn_GO;	
	
	public GameObject leaderboard_acheivements_android;
	public GameObject leaderboard_acheivements_ios;
	public bool leaderboardCreated=false;
		
	public GameObject pauseMenu_Obj;
	public GameObject optionsMenu_Obj;
	public GameObject fadeObject;
		
	private float pausebtn_size,screenheight_half;
	public string gameMode;
		
	#region "Game Over, Challenge Succ, PoliceChase and OneOnOne screen"
	//gameover score board
	public GameObject gameOverScreen_GO;
	//Challenge score board
	public GameObject challengeScreen_GO;	
	//PoliceChase gameobjects
	public GameObject policeChaseScreen_GO;
	//OneOnOne gameobject
	public GameObject oneOnOne_GO;
	//PoliceChase gameobjects
	public GameObject theifCaptured_GO;
	
	#endregion
	
	private int gui_btnwidth,gui_btnheight;
	private float gui_bombSize;
	
	private string androidMode;
	
	public GameObject scoreMultiplierImage_GO;
			
	public bool bombActivated=false;
	public GameObject bombExplosionEffect;
	public GameObject sheildEffect;
	public bool sheildActivated=false;
	public Texture sheildActivatedTexture;
	public bool showPowerUps=false;
	
	public UnityEngine.UI.Image gameSoundCheckbox,gameMusicCheckbox;
	public UnityEngine.UI.Text scoreText;
		
public void Awake() {
	// The default name is used only when no car has been saved.
	selectedCar=PlayerPrefs.GetString("SelectedCar","Shelby_GT500KR_Pro_Touring");	
	// Must run in Awake: Start reads car's components, so car has to exist by then.
	setSelectedCarPrefab();	
}

public void Start() {
	androidMode = PlayerPrefs.GetString("AndroidMode","Google");
	gui_btnwidth=Screen.width/6;
	gui_btnheight=Screen.height/12;
	gui_bombSize=Screen.height/7;
	scoreText.text=Language.Get("SCORE");
	dailyBonus=PlayerPrefs.GetInt("DailyBonus",0);	
	setAtmosphere();
	pausebtn_size=Screen.height/9;
	screenheight_half=Screen.height/2;	
	
	//hide resume_count down text
	resume_countdown.enabled=false;
	resumeCounDown_GO.SetActive(false);	
	
	GameObject setter_getter_go = GameObject.FindGameObjectWithTag("SetterAndGetter");
	setterAndGetter=(CarUpgradeLevel_SetandGet)setter_getter_go.GetComponent("CarUpgradeLevel_SetandGet");
	createtraffic_script=(CreateNewTrafficObject)createTraffic_GO.GetComponent("CreateNewTrafficObject");
	carControlScript=(CarControl_MyScript)car.GetComponent("CarControl_MyScript");
	
	//hide pause and options menu in the begin
	gamePaused=false;
	showPauseMenu=false;
	pauseMenu_Obj.SetActive(false);
	showOptionsMenu=false;
	optionsMenu_Obj.SetActive(false);
	
	// Copies the GameSound preference (default 1, on) into the car control's static instance and
	// into sound, which playClickSound checks.
	CarControl_MyScript.carControl_Instance.gameSound = sound = PlayerPrefs.GetInt("GameSound",1);
		
	gameMode=PlayerPrefs.GetString("GameMode","Endless");
	// Only these two modes show power-ups and the score object; other modes leave them as the
	// scene set them.
	if(gameMode=="TimeTrail" || gameMode=="Endless") {
		showPowerUps=true;
		score_GO.SetActive(true);
	} 
	if(dailyBonus==1)
		speedCash_GO.SetActive(true);
		
	// Menu music is removed first, then game music is created only if no GameMusic-tagged object
	// exists.
	destroyMenuMusic();
	checkAndCreateGameMusic();
	
	// Seeds the start countdown with real time, because Update compares against
	// Time.realtimeSinceStartup.
	curr_time=Time.realtimeSinceStartup;
	resumecount=3;
	
	// Hides the score board during the countdown; showCountAndGoText shows it again once
	// resumecount drops below 0.
	hideScoreBoard();
}

public void deduceBetCoins(){
	// Subtracts the saved bet from the saved coin total, with no lower limit: 500 coins with a 200
	// bet leaves 300, and a 600 bet leaves -100.
	int total_before_bet=PlayerPrefs.GetInt("TotalCoins",0);
	int betamount=PlayerPrefs.GetInt("BetAmount",0);
	total_before_bet-=betamount;
	PlayerPrefs.SetInt("TotalCoins",total_before_bet);
}

public void showCountAndGoText(){
	
	//for resume_count down text
	if(curr_time+1<Time.realtimeSinceStartup) {
	   	curr_time=Time.realtimeSinceStartup;
		resumecount--;	
	}		
	
	// At -1 the game starts: Update stops calling this method, the pause button is scaled back to
	// full size and the score board is shown.
	if(resumecount<0) {
		gameStarted=true;
		pauseBtn_GO.transform.localScale=Vector3.one;		
		resume_countdown.enabled=false;		
		resume_countdown.text=string.Empty;
		resumeCounDown_GO.SetActive(false);
		showScoreBoard();
	}
	else if(resumecount==0) {
		resume_countdown.enabled=true;
		resume_countdown.text=Language.Get("GO")+" !!";
		resumeCounDown_GO.SetActive(true);
	}
	else {
		resume_countdown.enabled=true;
		// Scales the pause button to zero instead of deactivating it, so it stays active but
		// cannot be seen or clicked during the count.
		pauseBtn_GO.transform.localScale=Vector3.zero;		
		resume_countdown.text=string.Empty+resumecount;
		resumeCounDown_GO.SetActive(true);
		hideScoreBoard();
	}	
}

//to change atmosphere lighting
public void setAtmosphere() {
	Color c=new Color();
	// The preference is read again for each branch. With the default "Day", or any unlisted value,
	// no branch runs and the scene's own lights and ambient colour stay as they are.
	if(PlayerPrefs.GetString("Atmosphere","Day")=="Rain") {
		c.r=202.0f/255.0f;c.g=202.0f/255.0f;c.b=202.0f/255.0f;c.a=1;
		
		directionallight1.GetComponent<Light>().intensity=0.4f;
		directionallight2.GetComponent<Light>().intensity=0.3f;
		directionallight3.GetComponent<Light>().intensity=0.3f;
		directionallight4.GetComponent<Light>().intensity=0.3f;
		
		RenderSettings.ambientLight=c;
	}
	else if(PlayerPrefs.GetString("Atmosphere","Day")=="Night") {
		c.r=122.0f/255.0f;c.g=122.0f/255.0f;c.b=122.0f/255.0f;c.a=1;
		
		directionallight1.GetComponent<Light>().intensity=0.1f;
		directionallight2.GetComponent<Light>().intensity=0.2f;
		directionallight3.GetComponent<Light>().intensity=0.2f;
		directionallight4.GetComponent<Light>().intensity=0.2f;
		
		// Night and Snow share one ambient grey and white light colour; they differ only in
		// directionallight1's intensity (0.1 against 0.6).
		directionallight1.GetComponent<Light>().color=directionallight2.GetComponent<Light>().color=directionallight3.GetComponent<Light>().color=directionallight4.GetComponent<Light>().color=Color.white;
		
		RenderSettings.ambientLight=c;
	}
	else if(PlayerPrefs.GetString("Atmosphere","Day")=="Snow") {
		c.r=122.0f/255.0f;c.g=122.0f/255.0f;c.b=122.0f/255.0f;c.a=1;
		
		directionallight1.GetComponent<Light>().intensity=0.6f;
		directionallight2.GetComponent<Light>().intensity=0.2f;
		directionallight3.GetComponent<Light>().intensity=0.2f;
		directionallight4.GetComponent<Light>().intensity=0.2f;
		
		directionallight1.GetComponent<Light>().color=directionallight2.GetComponent<Light>().color=directionallight3.GetComponent<Light>().color=directionallight4.GetComponent<Light>().color=Color.white;
		
		RenderSettings.ambientLight=c;
	} else if(PlayerPrefs.GetString("Atmosphere","Day")=="Desert") {
		c.r=174.0f/255.0f;c.g=171.0f/255.0f;c.b=165.0f/255.0f;c.a=1;
		
		directionallight1.GetComponent<Light>().intensity=1.5f;
		directionallight2.GetComponent<Light>().intensity=1f;
		directionallight3.GetComponent<Light>().intensity=1.5f;
		directionallight4.GetComponent<Light>().intensity=0.9f;
		
		// Desert reverses the pattern of the other branches: the four lights take the tan colour
		// c, and the ambient light is set to plain white.
		directionallight1.GetComponent<Light>().color=directionallight2.GetComponent<Light>().color=directionallight3.GetComponent<Light>().color=directionallight4.GetComponent<Light>().color=c;
		
		RenderSettings.ambientLight=Color.white;		
	}	
}

public void Update () {
	// Runs the start countdown each frame until it sets gameStarted.
	if(gameStarted==false)
	showCountAndGoText();		
	
	updateSpeedAndDistanceText();
}

public void updateSpeedAndDistanceText() {
}

//show score,bonus,opponentdistance text in game playing scene
public void showScoreBoard() {
	carControlScript.showScoreText();
	carControlScript.showBonusText();
	carControlScript.showOpponentCarDistanceText();
}

public void setSelectedCarPrefab() {	
	// Always clones car_prefab at the same fixed point with no rotation, and keeps the clone in
	// car for Start.
	car=(GameObject)Instantiate(car_prefab,new Vector3(52.9f,-1.6f,-200),Quaternion.Euler(0,0,0));
}

//move traffic cars off-screen for replacing with police and theifcars in police chase mode
public void moveAllTrafficCars(){
	// Moves every Traffic-tagged object 100 units further along z, except ones named "Collider"; a
	// car at z 40 ends at z 140.
	GameObject[] traffic_cars=GameObject.FindGameObjectsWithTag("Traffic");
	foreach(GameObject traffic_car in traffic_cars){
		if(traffic_car.gameObject.name!="Collider"){
			var temp_pos=traffic_car.gameObject.transform.position;
			temp_pos.z=traffic_car.gameObject.transform.position.z+100;
			traffic_car.gameObject.transform.position=temp_pos;
		}
	}
}

//hide score,bonus,opponentdistance text in game playing scene
public void hideScoreBoard() {
	carControlScript.hideScoreText();
	carControlScript.hideBonusText();
	carControlScript.hideOpponentCarDistanceText();
}

public void createCameraAndShareGameObject() {
	// Leaderboard and share objects are made only after a player death and only outside Challenge
	// and OneOnOne modes; Android and iOS build different sets.
	if(playerdeath && Application.platform == RuntimePlatform.Android && gameMode!="Challenge" && gameMode!="OneOnOne") {
		createAndroidLeaderboardAndOther();
		leaderboardCreated=true;
	}
	else if(Application.platform == RuntimePlatform.IPhonePlayer
	&& playerdeath && gameMode!="Challenge" && gameMode!="OneOnOne") {		
		Instantiate(leaderboard_acheivements_ios,new Vector3(0,0,0),Quaternion.identity);
		Instantiate(iosSaveImage_obj,Vector3.zero,Quaternion.identity);
		leaderboardCreated=true;
	}
}

public void createAndroidLeaderboardAndOther() {
	// In Amazon mode nothing is created, yet the caller still sets leaderboardCreated.
	if(androidMode=="Amazon") {
		return;
	}
	if(androidMode=="Google") {
		Instantiate(androidCameraAndGallery_obj,Vector3.zero,Quaternion.identity);
		Instantiate(androidShareImageAndText_obj,Vector3.zero,Quaternion.identity);
		Instantiate(androidDialogAndPopup_obj,Vector3.zero,Quaternion.identity);
		Instantiate(screenshot_obj,Vector3.zero,Quaternion.identity);
		Instantiate(leaderboard_acheivements_android,new Vector3(0,0,0),Quaternion.identity);
	}
}

//This function is called when pause button is clicked
public void pauseButtonClicked() {
	hideCarControlScriptText();
	// The clone is kept so that resumeButtonClicked can destroy it.
	transparent_back_obj=(GameObject)Instantiate(transparent_back,new Vector3(0,0,-20),Quaternion.identity);					
	gamePaused=true;
	pauseBtn_GO.SetActive(false);
	//hide and show menu
	showPauseMenu=true;
	pauseMenu_Obj.SetActive(true);
	hideScoreBoard();
	// Freezing timeScale stops scaled-time movement and physics; the countdowns still run because
	// they read realtimeSinceStartup.
	Time.timeScale=0;
}

public void hideControls() {
    // Like pause, but it shows no menu and also removes the game music and the car's sound; this
    // method restores none of them.
    destroyGameMusic();
	hideCarControlScriptText();
	carControlScript.destroyGameSound();
    gamePaused=true;
	pauseBtn_GO.SetActive(false);	
	hideScoreBoard();
	Time.timeScale=0;	
}

public void hideCarControlScriptText(){
	carControlScript.hideBonusText();
}

public void showCarControlScriptText(){
	carControlScript.showBonusText();
}

public void resumeButtonClicked() {	
	resumecount=3;	
	Destroy(transparent_back_obj);
	// Destroy takes effect only at the end of the frame, so the object can still be reached on
	// this line.
	transparent_back_obj.GetComponent<GUITexture>().enabled=false;
	// Setting a non-zero base time arms the OnGUI countdown, and timeScale stays 0 until that
	// countdown calls startGameFromResume.
	RESUME_BASETIME=Time.realtimeSinceStartup;	
	showPauseMenu=false;
	pauseMenu_Obj.SetActive(false);
	showOptionsMenu=false;
	optionsMenu_Obj.SetActive(false);
}

public void startGameFromResume() {
	// Resetting to zero disarms the OnGUI countdown so it does not run again.
	RESUME_BASETIME=0;	
	resumecount=3;	
	// Recreates the music only if no GameMusic-tagged object exists, for example after
	// hideControls removed it.
	checkAndCreateGameMusic();
	pauseBtn_GO.SetActive(true);
	showScoreBoard();
	showOptionsMenu=false;
	optionsMenu_Obj.SetActive(false);
	gamePaused=false;
	showCarControlScriptText();
	//resume game and restart
	Time.timeScale=1;
}

public void restartButtonClicked() {		
	// Restart and menu both load the Loading scene with LoadLevel "PlayGame"; the only difference
	// is RestartGame being 1 or 0.
	PlayerPrefs.SetInt("RestartGame",1);
	//load loading screen first.
	PlayerPrefs.SetString("LoadLevel","PlayGame");
	Application.LoadLevel("Loading");
	//resume game and restart
	Time.timeScale=1;		
}

public void menuButtonClicked() {			
	PlayerPrefs.SetInt("RestartGame",0);
	//load loading screen first.
	PlayerPrefs.SetString("LoadLevel","PlayGame");
	
	Application.LoadLevel("Loading");
	
	//resume game and restart
	Time.timeScale=1;
}

public void optionsButtonClicked() {
	showPauseMenu=false;
	pauseMenu_Obj.SetActive(false);
	showOptionsMenu=true;
	optionsMenu_Obj.SetActive(true);
}

//destroy all menu musics
public void destroyMenuMusic() {
	// When the GameMusic preference is 0, nothing is searched for or destroyed.
	if(PlayerPrefs.GetInt("GameMusic",1)==1) {
		GameObject[] audios=GameObject.FindGameObjectsWithTag("MenuMusic");
		for (int i=0;i<audios.Length;++i) {
			Destroy(audios[i]);
		}
	}
}

//destroy all game musics
public void destroyGameMusic() {
	if(PlayerPrefs.GetInt("GameMusic",1)==1) {
		GameObject[] audios=GameObject.FindGameObjectsWithTag("GameMusic");
		for (int i=0;i<audios.Length;++i) {
			Destroy(audios[i]);
		}
		GameObject[] audios2=GameObject.FindGameObjectsWithTag("RainStrom");
		for (int i=0;i<audios2.Length;++i) {
			Destroy(audios2[i]);
		}
	}
}

//Check and create game music if necessary
public void checkAndCreateGameMusic() {
	if(PlayerPrefs.GetInt("GameMusic",1)==1) {
		
		GameObject[] audios=GameObject.FindGameObjectsWithTag("GameMusic");
		// Creates music only when none is tagged GameMusic, which keeps repeated calls from
		// stacking tracks.
		if(audios.Length<1) {
			//create new game music
			var camera_transform = GameObject.FindGameObjectWithTag("MainCamera").transform;
			GameObject g_mus=null;
			if(PlayerPrefs.GetString("Atmosphere","Day")=="Rain") {
				g_mus=(GameObject)Instantiate(game_music_rain,new Vector3(0,0,0),Quaternion.identity);
				// Rain adds a second, storm track next to the rain music; destroyGameMusic removes
				// it by its RainStrom tag.
				var g_mus_strom=(GameObject)Instantiate(game_music_rain_strom,new Vector3(0,0,0),Quaternion.identity);
				g_mus_strom.transform.parent=camera_transform;
				g_mus_strom.transform.localPosition=Vector3.zero;
			}
			else
			g_mus=(GameObject) Instantiate(game_music,new Vector3(0,0,0),Quaternion.identity);
			// Parented to the main camera at zero local position, so the sound moves with the
			// camera.
			g_mus.transform.parent=camera_transform;
			g_mus.transform.localPosition=Vector3.zero;
			
			// Reads GameMode from the preferences rather than the gameMode field, and adds a siren
			// track only in PoliceChase.
			if(PlayerPrefs.GetString("GameMode","Endless")=="PoliceChase") {
				var siren_mus=(GameObject)Instantiate(siren_music,new Vector3(0,0,0),Quaternion.identity);
				siren_mus.transform.parent=camera_transform;
				siren_mus.transform.localPosition=Vector3.zero;
			}
		}
	}
}

/// <summary>
/// Result screens turn off the pause button, switch on their panel and pass the outcome to that
/// panel's GetAndShowResult; the leaderboard and share step runs before the panel here and after it
/// for Challenge and Game Over.
/// </summary>
public void showOneOnOne_GO(bool leading,int carnum) {
	hideScoreBoard();
	pauseBtn_GO.SetActive(false);
	destroyGameMusic();
	oneOnOne_GO.gameObject.SetActive(true);
	OneOnOne_Script screen_script=(OneOnOne_Script)oneOnOne_GO.GetComponent("OneOnOne_Script");
	screen_script.GetAndShowResult(leading,carnum);
}

public void showPoliceChase_GO(int theifCaptured) {
	pauseBtn_GO.SetActive(false);
	createCameraAndShareGameObject();			
	policeChaseScreen_GO.gameObject.SetActive(true);
	PoliceChase_Screen screen_script=(PoliceChase_Screen)policeChaseScreen_GO.GetComponent("PoliceChase_Screen");
	screen_script.GetAndShowResult(theifCaptured);
}

public void showChallenge_GO(bool challengeStatus) {
	pauseBtn_GO.SetActive(false);
	challengeScreen_GO.gameObject.SetActive(true);
	Challenge_ScoreBoard screen_script=(Challenge_ScoreBoard)challengeScreen_GO.GetComponent("Challenge_ScoreBoard");
	screen_script.GetAndShowResult(challengeStatus);
	createCameraAndShareGameObject();
}

//Show score board How and Highscore when player dies
public void showGameOver_GO(string gameHighscoreName) {

	pauseBtn_GO.SetActive(false);
	gameOverScreen_GO.gameObject.SetActive(true);
	GameOver_ScoreBoard screen_script=(GameOver_ScoreBoard)gameOverScreen_GO.GetComponent("GameOver_ScoreBoard");
	screen_script.GetAndShowResult(gameHighscoreName);
	createCameraAndShareGameObject();
}

//Function to play clicksound when any button is pressed
public void playClickSound() {	
	// sound is 1 by default, copied from the GameSound preference in Start.
	if(sound==1) {
		var audio=GetComponent<AudioSource>();
		audio.Play();
	}
}


public void OnGUI() {	
GUI.backgroundColor=Color.clear;	
	#region "COUNT DOWN TEXT DURING RESUME"
	// Runs only after resumeButtonClicked. Like the start countdown it moves at most one step per
	// real second, shows 3, 2, 1, GO, and at -1 calls startGameFromResume.
	if(RESUME_BASETIME>0) {
		if(RESUME_BASETIME+1<Time.realtimeSinceStartup) {
	   	    RESUME_BASETIME=Time.realtimeSinceStartup;
	   		resumecount--;	
		}		
		
		if(resumecount==0) { /*Do nothing*/ }
		else {
			resume_countdown.enabled=true;
			resumeCounDown_GO.SetActive(true);
			resume_countdown.text=string.Empty+resumecount;
		}
		if(resumecount<0) {
			resume_countdown.enabled=false;
			resumeCounDown_GO.SetActive(false);
			startGameFromResume();
		}		
		else if(resumecount==0) {
			resume_countdown.enabled=true;
			resumeCounDown_GO.SetActive(true);
			resume_countdown.text=Language.Get("GO")+" !!";
		}
		else {
			resume_countdown.enabled=true;
			resumeCounDown_GO.SetActive(true);
			resume_countdown.text=string.Empty+resumecount;
		}
	}
	#endregion
}

public void OnDestroy() {
	// Removes the object tagged MultiPlayer_GO, if one exists, when this component is destroyed,
	// for example on a scene load.
	var multiplayer_go=GameObject.FindGameObjectWithTag("MultiPlayer_GO");
	if(multiplayer_go!=null)
	Destroy(multiplayer_go);
}
}
