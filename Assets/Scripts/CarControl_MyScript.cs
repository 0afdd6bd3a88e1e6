using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

[Serializable]
[AddComponentMenu("Assests/Scripts/CarControl_MyScript")]
public class CarControl_MyScript : MonoBehaviour
{
	//Car control instance
	[NonSerialized]
	public static CarControl_MyScript carControl_Instance;
	public GameObject camera_Obj;
	//Score board
	public MainScoreBoard_MyScript mainScoreBoard_Script;
	//Player car
	public PlayerCar_MyScript playercar_Script;
	//Accelaration control
	public string accelrationType;
	//Max time scale
	public float MAX_TIMESCALE;
	//Gear controls
	public int[] gearRatio = new int[5];
	//Challenge
	public bool challengeCompleted = false;
	//Game Sound
	public int gameSound;
	//UniAds
	public GameObject unityAds_Android_Paid;
	public GameObject unityAds_Android_Free;
	public GameObject unityAds_IOS;
	//Factor
	public float speed_factor;
	//Starting position
	public Vector3 startingPosition;
	//Explosion sound and animations
	public AudioClip explosionsound;
	public GameObject explosionanim;
	public GameObject capturedanim;
	private Vector3 toPos;
	//Booleans to check whether acceleration, brakes are pressed
	public bool accelerationPressed;
	//Control mode: Touch controls are default and no other options
	public string controlMode = "BUTTONS";
	//Boolean to check whether brakes are pressed
	public bool brakeApplied;
	//Max Torque
	public float maxTorque;
	//Max sped
	public float topSpeed;
	//Brake factor
	public float brakeFactor;
	//Collided sound
	public GameObject collidedSound;
	//Axis - The way direction is marked or seen from the player car
	public float inputAxis;
	//Selected car name
	public string selectedCar;
	//Death checker
	public bool death = false;
	//Checks whether the time trail has ended
	public bool timeTrailEnded;
	//GameMode - Endle, Time Trial or Police Chase
	public string gameMode;
	//Distance travelled
	public float distance;
	//Combo types
	public float oppositeDistanceTime = 0f;
	public float highSpeedTime = 0f;
	//Bonus cash
	public float bonusCash;
	//Max overtake score
	public int MAXOVERTAKE_SCORE;
	//Current speed
	public float currentSpeed;
	//Mobile device
	private bool mobileDevice;
	//Double cash multiplier
	private int doubleCashMutiplier = 1;
	
	//Max Handling
	private float maxSteeringAngle = 600;
	private float maxSteeringAngle_testing = 500;
	
	private float steeringangle;
	
	//Max speed
	public float ALLCAR_MAXSPEED = 250;
	//Starting position
	public float carBody_startingPosition;
	//Game Paused
	public bool gamePaused;
	//Direction taken by the player
	public int driveDirection;
	//Atmosphere for level selections
	public string atmosphereName;
	//Car body transform
	public GameObject carbody;
	//bottom speed
	public float bottomSpeed = 25;
	//Checks whether edge boundary has been taken by the player
	public bool boundaryCollided = false;
	//Left bound axis
	private float leftBoundAxis = 47.69f;
	//Right bound axis
	private float rightBoundAxis = 58.35f;
	//Translation
	private float trans_z;
	//Temp transalation
	private float trans_temp;
	//Checks whether bonus speed score needs to be shown
	public bool bonusMode;
	
	//Turn direction : Left, right or none
	public string turnDirection;
	//Engine pitch
	private float enginePitch;
	//Speed cash text
	private Text speedCash_text;
	//Speed cash game object
	private GameObject speedCash_GO;
	//Score board game object
	private GameObject scoreboard_GO;
	//Extra life show
	public bool extraLifeShown;
	public float handlingFactor;
	//Time trail death checker
	public bool timeTrailDeath;
	//Fading cavas script
	public FadingCanvasScript fadeObject_script;
	//Scalefactor array
	private float[] scalefactor_Array = new float[]{
					69.40075f,
					48.9216f,
					49.5734f,
					69.40075f,
					53.49561f,
					48,
					72.75648f,
					50.46816f,
					48.9216f,
					51.77296f,
					69.40075f,
					48.9216f,
					0,
					48.62921f,
					48.9216f,
					54.16692f,
					48.9216f,
					54.99483f,
					48.9216f,
					54.47668f,
					48.9216f,
					69.40075f,
					53.47468f,
					53.31061f,
					0,
					48.9216f,
					52.62442f,
					48.9216f,
					54.56669f,
					48.9216f,
					55.89879f,
					48.9216f,
		};
	public Text rearNumberPlate;
	//Opponent car distance text
	private Text opponentCarDistace_Text;
	//Opponent car distance game object
	private GameObject opponentCarDistance_GO;
	public GameObject opponentCar_Obj;
	//Car Animator
	public Animator anim;
	public string carXAnimation;
	public string carZAnimation;
	//Engine sound
	public AudioSource engineSound;
	//Engine sound clip
	public AudioClip engineSound_Clip;
	//Xrotation degrees
	private float rotation_x;
	//Zrotation degrees
	private float rotation_z;
	//Zrotation angle based on input
	private float inputrotationaxis_z;
	private float gearMinValue;
	private float gearMaxValue;
	
	private int rotation_speed = 14;
	private int scoreMultiplier = 1;
	
	//Rigidbody
	public Rigidbody playerCar_RigidBody;
	//Transform
	public Transform playerCar_Transform;
	//Car body transform
	public Transform carBody_Transform;
	//Opponent alive
	private GameObject opponentAlive_GO;
	//Player car can win
	private GameObject playerCanWin_GO;
	
	private int topHandling;
	//Highspeed reached
	private bool highspeedReached;
	//Handling multiplier
	private float handMultiplier;
	//Game type - Offline or Online
	private string gameType;
	//Input acceleration
	public float inputAcceleration_X;
	
	//Max distance - 50km/ 501 units
	private float MAXDISTANCE = 501;
	private float fillFactor;
	//Car body in the next scene
	public MeshFilter carBodyMeshFilter;
	//Car body meshs
	public Mesh[] carBodyMeshs;
	
	//Points
	private int score;
//Script for Player. The Player's car is controlled by the accelerate and steer button
	//Awake function is called before Start
	public virtual void Awake()
	{
		// The static instance points at the most recent Awake, so with two copies only the last
		// one can be reached.
		carControl_Instance = this;
		//Use the platform's default frame rate
		Application.targetFrameRate = -1;
		//Selected car
		selectedCar = PlayerPrefs.GetString("SelectedCar", "Shelby_GT500KR_Pro_Touring");
		//Call function to get car properties like acceleration, top speed, steeringangle, brake and boostspeed
		setCarPropertiesFromPreference();
		//Check out the gameMode. Default is endless
		gameMode = PlayerPrefs.GetString("GameMode", "Endless");
		gameType = PlayerPrefs.GetString("GameType", "Offline");
		atmosphereName = PlayerPrefs.GetString("Atmosphere", "Day");
		camera_Obj = GameObject.FindGameObjectWithTag("MainCamera");
		//get the rigidbody2D component
		playerCar_RigidBody = gameObject.GetComponent<Rigidbody>();
		//Get the transform component
		playerCar_Transform = gameObject.GetComponent<Transform>();
	}
	public virtual IEnumerator Start ()
	{
		//Get the input acceleration for the JoyStick Control
		inputAcceleration_X = PlayerPrefs.GetFloat("InputAcceleration_X", 0);
		//Car body transform
		carBody_Transform = carbody.gameObject.GetComponent<Transform>();
		//Check mobile or desktop device
		if(Application.platform == RuntimePlatform.Android && PlayerPrefs.GetString("AndroidMode", "Google") == "Amazon")
		{
			mobileDevice = true;
			// extraLifeShown is true on every platform, so showGameOverScreen always goes straight
			// to the game over panel and never shows the video ad.
			extraLifeShown = true;//Initially no ads wil be shown
		}
		else if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			mobileDevice = true;
			extraLifeShown = true;
		}
		else
		{
			mobileDevice = false;
			extraLifeShown = true;
		}
		//Check Control mode : TILT or BUTTON
		controlMode = PlayerPrefs.GetString("ControlType", "TILT");
		accelrationType = PlayerPrefs.GetString("AccelerationType", "Manual");
		//Animator component
		anim = (Animator) gameObject.GetComponent(typeof(Animator));
		//Set double cash
		setDoubleCashMultiplier();
		//Get the drive directions
		driveDirection = PlayerPrefs.GetInt("DriveDirections", 2);
		//Car body starting position
		carBody_startingPosition = carBody_Transform.localPosition.y;
		//Car rotation
		playerCar_Transform.rotation = Quaternion.Euler(0,0,0);//Euler angles for carbody
		//Get the starting position of the car : 52.98, -1.6 and -200
		startingPosition = new Vector3(52.98f, -1.6f, -200);
		// The car is placed before the first yield, so it is already at the start line during the
		// half second wait for the Player object.
		playerCar_Transform.position = startingPosition;
		
		//Get speed cash and check daily bonus case. Bonus mode activation
		if(PlayerPrefs.GetInt("DailyBonus", 0) == 1)
		{
			speedCash_text = GameObject.FindGameObjectWithTag("SpeedCashText").GetComponent<Text>();
			speedCash_GO = GameObject.FindGameObjectWithTag("SpeedCash_GO");
			bonusMode = true;
		}
		//Wait if the player game object is not initialized yet
		GameObject player_obj = GameObject.FindGameObjectWithTag("Player");
		// The Player object may be created after this script starts, so there is one retry after
		// half a second; if it is still missing, the GetComponent call below fails.
		if(player_obj == null)
		{
			//Yield for half a second
			yield return new WaitForSeconds(0.5f);
			player_obj = GameObject.FindGameObjectWithTag("Player");
		}
		//Get player car script
		playercar_Script = (PlayerCar_MyScript) player_obj.GetComponent("PlayerCar_MyScript");
		//Get score board
		if(gameMode != "Challenge" && gameMode != "PoliceChase" && gameMode != "OneOnOne")
		{
			//Score board
			scoreboard_GO = GameObject.FindGameObjectWithTag("ScoreBoard_GO");
			//Get the score board game component
			GameObject scoreboardText_GO =  GameObject.FindGameObjectWithTag("ScoreBoard");
			//Get the main score board script
			mainScoreBoard_Script = (MainScoreBoard_MyScript) scoreboardText_GO.GetComponent("MainScoreBoard_MyScript");
		}
		//Call hide score text, hide bonus text and hide speed cash
		hideScoreText();
		hideBonusText();
		//Update the car body texture
		updateCarBodyTexture();
	}
	public virtual void updateCarBodyTexture()
	{
		//get total games played
		int totalGamesPlayed = PlayerPrefs.GetInt("TotalGamesPlayed", 0);
		//Increase
		totalGamesPlayed = totalGamesPlayed +1;
		//Show new mesh, Curretly only 3 meshs are there
		int currentMesh = totalGamesPlayed %3;
		//Change the car body mesh
		carBodyMeshFilter.mesh = carBodyMeshs[currentMesh];
		//Set total games
		PlayerPrefs.SetInt("TotalGamesPlayed", totalGamesPlayed);
	}
	public virtual void setDoubleCashMultiplier()
	{
		//Check whether double cash is purchased
		if(PlayerPrefs.GetString("DoubleCash", "false") == "false")
		{
			doubleCashMutiplier = 1;
		}
		else
		{
			doubleCashMutiplier = 2;
			
		}
	}
	public virtual void updateCarGear()
	{
		int i = 0;
		for(; i < gearRatio.Length; i ++)
		{
			if(gearRatio[i] > currentSpeed)
				break;
		}
		if(i == 0)
			gearMinValue = 0;
		else
			gearMinValue = gearRatio[i-1];
		
		// If currentSpeed is at or above the last gear ratio the loop ends with i equal to
		// gearRatio.Length, so this read is out of range; the fifth gear is set 15 above five
		// fifths of topSpeed to leave headroom for that.
		gearMaxValue = gearRatio[i];
		// Fraction of the way through the current gear band, 0 at the band floor and near 1 at its
		// ceiling. Example: ratios 50,100,150,200,265 and speed 120 give (120-100)/(150-100) =
		// 0.4.
		enginePitch = (currentSpeed - gearMinValue) / (gearMaxValue - gearMinValue);
	}
	public virtual void Update()
	{
		if(playercar_Script == null)
			return;
		if(!playercar_Script.gamePaused && !death)
		{
			updateCarGear();
			//Check whether highspeed is reached
			if(currentSpeed >= topSpeed - 3)
			{
				highspeedReached = true;
				highSpeedTime += Time.deltaTime;
			}
			else
			{
				highspeedReached = false;
			}
		}
	}//End Update
	public virtual void FixedUpdate ()
	{
		if(playercar_Script == null)
			return;
		//Get usefull info from playerscript
		gamePaused = playercar_Script.gamePaused;
		//Boolean for collided for borders
		if(death)
		{
			hideBonusText();
			
		}
		else if(timeTrailEnded)
		{
			death = true;
			playercar_Script.playerdeath = true;
			stopCar();
			StartCoroutine(showGameOverScreen());
		}
		else if(!playercar_Script.gamePaused)
		{
			// mainScoreBoard_Script is only looked up in Endless-style modes in Start
			if(gameMode != "Challenge" && gameMode != "PoliceChase" && gameMode != "OneOnOne")
				mainScoreBoard_Script.AddNormalScore(score);
			calculateDistance();
			//Check out the combo, if brake is applied , the overtake combo is reset, only for the Endlessmode 
			if(brakeApplied && gameMode != "Challenge" && gameMode != "PoliceChase" && gameMode != "OneOnOne")
			{
				mainScoreBoard_Script.resetOvertakeCombo((int) currentSpeed);
			}
			//Get current speed
			currentSpeed = (playerCar_RigidBody.velocity.magnitude * 2.2f); // To kmph
			//Round off the current speed
			currentSpeed = Mathf.Round(currentSpeed);
			//Speed factor
			speed_factor = (currentSpeed / topSpeed);
			if(bonusMode)
				calculateBonusCash();

			playEngineSound();
		}
	}//End Fixed Update
	public virtual void setOneOnOneEnded(bool leading)
	{
		hideOpponentCarDistanceText();
		death = true;
		playercar_Script.playerdeath = true;
		stopCar();
		StartCoroutine(showOneOnOneScreen(leading));
	}
	public virtual void playEngineSound()
	{
		if(engineSound != null)
			engineSound.pitch = 1 + enginePitch;
	}
	public virtual void getEngineGameSound()
	{
		engineSound = camera_Obj.gameObject.GetComponent<AudioSource>();
		engineSound.Play();
		engineSound.loop = true;
		engineSound.volume = 0.45f;
	}
	//Hide bonus text
	public virtual void hideBonusText()
	{
		if(speedCash_GO != null)
			speedCash_GO.SetActive(false);
	}
	public virtual void showBonusText()
	{
		if(speedCash_GO != null)
			speedCash_GO.SetActive(true);
	}
	//Hide Opponent Car distance text
	public virtual void hideOpponentCarDistanceText()
	{
		if(opponentCarDistance_GO != null)
			opponentCarDistance_GO.transform.localScale = Vector3.zero;
	}
	//Show opponent car distance text
	public virtual void showOpponentCarDistanceText()
	{
		if(opponentCarDistance_GO != null)
			opponentCarDistance_GO.transform.localScale = Vector3.one;
		
	}
	//Hide score text
	public virtual void hideScoreText()
	{
		if(scoreboard_GO != null)
			scoreboard_GO.transform.localScale = Vector3.zero;
	}
	//Show score text
	public virtual void showScoreText()
	{
		if(scoreboard_GO != null)
			scoreboard_GO.transform.localScale = Vector3.one;
	}
	//Get properties from setting and apply to the selected car
	public virtual void setCarPropertiesFromPreference()
	{
		GameObject setterandgetter = GameObject.FindGameObjectWithTag("SetterAndGetter");
		CarUpgradeLevel_SetandGet carUpgradeLevel_SetGet = (CarUpgradeLevel_SetandGet) setterandgetter.GetComponent("CarUpgradeLevel_SetandGet");
		
		maxTorque = carUpgradeLevel_SetGet.getAcceleration(selectedCar) / 3.5f;
		topSpeed = carUpgradeLevel_SetGet.getSpeed(selectedCar);
		handlingFactor = carUpgradeLevel_SetGet.getHandling(selectedCar) * 1.4f;
		maxSteeringAngle = carUpgradeLevel_SetGet.getSteeringAngle(selectedCar) * 2;
		brakeFactor = carUpgradeLevel_SetGet.getBrake(selectedCar) / 12;
		MAXOVERTAKE_SCORE = carUpgradeLevel_SetGet.getMaxOvertakeScore(selectedCar);
		// Gears split topSpeed into five equal bands. Example: topSpeed 250 gives gRatio 50 and
		// ratios 50, 100, 150, 200, 265, the last one padded by 15.
		float gRatio = topSpeed / 5;
		for(int i = 0; i < gearRatio.Length; i ++)
		{
			if(i == 4)
			{
				// The extra 15 keeps the top band above topSpeed, so a car at full speed still
				// finds a gear whose ratio is greater than its speed.
				gearRatio[i] = (int) ((i + 1) * gRatio + 15);
			}
			else
				gearRatio[i] = (int) ((i + 1) * gRatio);
		}
		topHandling = (int) (carUpgradeLevel_SetGet.getTopHandling(selectedCar) * 1.9f);
	}
	/*calculate the distance covered by the car while driving
	we are calculating the distance driven every frame and adding it to the global variabl distanceTravel
	*/
	public virtual void calculateDistance()
	{
		// currentSpeed is already rigidbody velocity times 2.2; this multiplies by 2.2 again and
		// divides by 3600 to turn per-hour speed into per-second distance. Example: speed 100 for
		// 1 second adds 220 / 3600, about 0.061.
		distance = distance + (((2.2f * currentSpeed) * Time.deltaTime) / 3600);
		// Score is ten points per distance unit, truncated. Example: distance 12.37 gives score
		// 123.
		score = (int)(distance * 10);
	}
	public virtual void calculateBonusCash()
	{
		// Bonus cash grows with speed and time, doubled when double cash is bought. Example: speed
		// 200 for 1 second with doubling gives 2 * 200 * 1 * 0.25 = 100.
		bonusCash = bonusCash + (doubleCashMutiplier * currentSpeed * Time.deltaTime * 0.25f);
		// speedCash_text is only found in Start when DailyBonus is 1; otherwise it is null here.
		speedCash_text.text = "" + Mathf.RoundToInt(bonusCash);
	}
	public virtual void playExplosionSound()
	{
		if(PlayerPrefs.GetInt("GameSound", 1) == 1)
		{
			// A new AudioSource is added on every explosion and removed after three seconds.
			AudioSource explosionsndsrc = (AudioSource) gameObject.AddComponent(typeof(AudioSource));
			explosionsndsrc.clip = explosionsound;
			explosionsndsrc.volume = 0.9f;
			explosionsndsrc.loop = false;
			explosionsndsrc.Play();
			Destroy(explosionsndsrc, 3f);
			
		}
	}
	//Play explosion animation
	public virtual void playExplosionAnimation(Vector3 pos)
	{
		GameObject explosion = (GameObject)Instantiate(explosionanim, new Vector3(pos.x, pos.y + 2, pos.z), Quaternion.identity);
		Destroy(explosion,3f);
	}
	//Play captured animination
	public virtual void playCapturedAnimation(Vector3 pos)
	{
		GameObject captured = (GameObject)Instantiate(capturedanim, new Vector3(pos.x, pos.y + 0.5f, pos.z + 5), Quaternion.identity);
		Destroy(captured,3f);
	}
	//Destory the game sound as it has ended
	public virtual void destroyGameSound()
	{
		Destroy(engineSound);
		// The engine AudioSource is removed, so playEngineSound skips it on the null check from
		// then on.
		gamePaused = true;
	}
	public virtual void addPowerUpBlastScore()
	{
		mainScoreBoard_Script.addPowerUpBlastScore();
	}
	public virtual void OnCollisionEnter(Collision theCollision)
	{
		// The death check stops a second collision from playing another explosion and starting a
		// second game over coroutine.
		if(!death)
		{
			//Boundaries or other cars
			//Stop the car movement
			playerCar_RigidBody.velocity = Vector3.zero;
			playerCar_RigidBody.isKinematic = true;
			//Play explosion sound
			playExplosionSound();
			//Play explosion animation
			playExplosionAnimation(theCollision.contacts[0].point);
			death = true;
			playercar_Script.playerdeath = true;
			stopCar();
			//Show the game over screen
			StartCoroutine(showGameOverScreen());
		}
	}//End collision enter
	//Hide the traffic cars after 1.5 seconds
	public virtual IEnumerator hideTrafficCar (GameObject trafficCar)
	{
		// The car waits 1.5 seconds so its crash can be seen, then it is moved to the origin and
		// disabled.
		yield return new WaitForSeconds(1.5f);
		trafficCar.gameObject.transform.position = Vector3.zero;
		trafficCar.gameObject.SetActive(false);
		
	}//End IEnum
	//Reset the game : Assign the same position from where the car died
	public virtual void resetGame()
	{
		death = false;
		playercar_Script.playerdeath = false;
		// Physics is turned back on; the car stays where it died unless resetCarPosition moves it.
		GetComponent<Rigidbody>().isKinematic = false;
		//Set Ran out axis to 0
		resetOverTakeCombo();
		playercar_Script.showScoreBoard();
		//Show the controls
		playercar_Script.pauseButtonClicked();
	}
	//Reset the car position(Lower)
	public virtual IEnumerator resetCarPosition()
	{
		if(!timeTrailDeath)
		{
			timeTrailDeath = true;
			fadeObject_script.fadeOutCanvas();
			// The car is moved only after 1.25 seconds, while the screen is faded out, so the jump
			// cannot be seen.
			yield return new WaitForSeconds(1.25f);
			playerCar_RigidBody.isKinematic = false;
			fadeObject_script.fadeInCanvas();
			setNewTimeTrialPosition();
			//Check the time trail bool
			timeTrailDeath = false;
			if(gameMode != "Challenge" && gameMode != "PoliceChase" && gameMode != "OneOnOne")
				resetOverTakeCombo();
		}
	}
	//This function is called when player dies in the game and then spawns back in the game
	public virtual void setNewTimeTrialPosition()
	{
		//If destination is lost , start from the starting position
		Vector3 pos = startingPosition;
		//Set it, at the time of respawn
		pos.z = camera_Obj.transform.position.z + 40;
		if(playerCar_Transform.position.x > leftBoundAxis && playerCar_Transform.position.x < rightBoundAxis)
			pos.x = playerCar_Transform.position.x;
		playerCar_Transform.position = pos;
	}
	public virtual void resetOverTakeCombo()
	{
		mainScoreBoard_Script.resetOvertakeCombo(10);
	}
	public virtual void releaseCar()
	{
		playerCar_RigidBody.isKinematic = false;
	}
	public virtual void stopCar()
	{
		// A zero force does nothing; the car is stopped by making it kinematic.
		playerCar_RigidBody.AddForce(Vector3.forward * 0);
		playerCar_RigidBody.isKinematic = true;
	}
	//Show game screen
	public virtual IEnumerator showGameOverScreen()
	{
		// A short delay lets the explosion show before the score board is hidden and the engine
		// sound is removed.
		yield return new WaitForSeconds(0.25f);
		//Hide score board in the mobile devices
		playercar_Script.hideScoreBoard();
		//Destroy the game sound
		destroyGameSound();
		//For mobile, add 1 more life
		if(!extraLifeShown && gameMode == "Endless")
		{
			extraLifeShown = true;
			checkAndShowVideoAd();
			playercar_Script.hideControls();
		}
		//Else show game over
		else
		{
			showGameOver_GO();
		}
	}//End showGO
	//Show game over
	public virtual void showGameOver_GO()
	{
		// The high score key joins mode, direction and atmosphere with underscores. Example:
		// Endless, 2, City gives "Endless_2_City_Highscore".
		playercar_Script.showGameOver_GO(gameMode + "_"+driveDirection+"_"+atmosphereName + "_Highscore");
	}
	public virtual void setOpponentCanWinFalse()
	{
		if(gameType == "Online")
		{
			GameObject opponentCanWin_GO = GameObject.FindGameObjectWithTag("OpponentCanWin");
			opponentCanWin_GO.SetActive(false);
		}
	}//End disable
	public virtual void checkAndDisablePlayerAliveGameObject()
	{
		//In online game, disable
		if(gameType == "Online")
		{
			GameObject playerAlive_GO = GameObject.FindGameObjectWithTag("PlayerAlive");
			playerAlive_GO.SetActive(false);
		}
	}//End disable
	//Check Show VIdeo Ad and show
	public virtual void checkAndShowVideoAd()
	{
		// If the platform matches none of the branches, unityAds_GO stays null and SetParent below
		// fails.
		if(mobileDevice)
		{
			GameObject unityAds_GO = null;
			//Show unity ads
			if(Application.platform == RuntimePlatform.Android && PlayerPrefs.GetString("GooglePlayAppType", "Free") == "Paid")
			{
				unityAds_GO = (GameObject) Instantiate(unityAds_Android_Paid, Vector3.zero, Quaternion.identity);
			}
			else if(Application.platform == RuntimePlatform.Android  && PlayerPrefs.GetString("GooglePlayAppType", "Free") == "Free")
			{
				unityAds_GO = (GameObject) Instantiate(unityAds_Android_Free, Vector3.zero, Quaternion.identity);
			}
			else if(Application.platform == RuntimePlatform.IPhonePlayer )
			{
				unityAds_GO = (GameObject) Instantiate(unityAds_IOS, Vector3.zero, Quaternion.identity);
			}
			//Set parent as the play canvas
			GameObject playCanvas_GO = GameObject.FindGameObjectWithTag("Play_CanvasGO");
			// The ad is placed under the play canvas with zero offsets so it stretches over the
			// whole canvas.
			unityAds_GO.transform.SetParent(playCanvas_GO.transform);
			//Set up local position rotation and scale
			unityAds_GO.transform.localPosition = Vector3.zero;
			unityAds_GO.transform.localScale = Vector3.one;
			RectTransform rt = unityAds_GO.GetComponent<RectTransform>();
			rt.offsetMax = Vector2.zero;
			rt.offsetMin = Vector2.zero;
		}//End adevevrtisement
	}//End show
	//Shoe one to one ended
	public virtual IEnumerator showOneOnOneScreen(bool leading)
	{
		// The result screen waits 1.5 seconds, longer than the 0.25 second game over delay.
		yield return new WaitForSeconds(1.5f);
		destroyGameSound();
		// Car numbers for the result screen start at 1. Example: BMW_M6 has index 20 and is shown
		// as 21.
		int carnum = getCarIndex(selectedCar) + 1;
		playercar_Script.showOneOnOne_GO(leading, carnum);
	}//End showGO
	public virtual int getCarIndex(string carname)
	{
		int carIndex;
		if(carname == "Dodge_Ram_SRT10")
			carIndex = 0;
		else if(carname == "Shelby_GT500KR_Pro_Touring")
			carIndex = 1;
		else if(carname == "Renault_ClioSport_V6")
			carIndex = 2;
		else if(carname == "Jeep_Wrangler_Rubicon")
			carIndex = 3;
		else if(carname == "Ceptre_ZZ650")
			carIndex = 4;
		else if(carname == "Fiat_500_Abarth")
			carIndex = 5;
		else if(carname == "Dodge_Ram_Offroad")
			carIndex = 6;
		else if(carname == "Cenzo_CR200")
			carIndex = 7;
		else if(carname == "Mitsubishi_Evolution")
			carIndex = 8;
		else if(carname == "Nissan_GTR")
			carIndex = 9;
		else if(carname == "Hummer_H1_Alpha")
			carIndex = 10;
		else if(carname == "VW_Golf")
			carIndex = 11;
		else if(carname == "Vintage_Bike")
			carIndex = 12;
		else if(carname == "Dodge_Charger")
			carIndex = 13;
		else if(carname == "BMW_Z4")
			carIndex = 14;
		else if(carname == "Chevrolet_Camaro_ZLR")
			carIndex = 15;
		else if(carname == "Chevrolet_Corvette_ZR1")
			carIndex = 16;
		else if(carname == "BMW_X5")
			carIndex = 17;
		else if(carname == "Toyota_GT86")
			carIndex = 18;
		else if(carname == "Nissan_370Z")
			carIndex = 19;
		else if(carname == "BMW_M6")
			carIndex = 20;
		else if(carname == "Range_Rover")
			carIndex = 21;
		else if(carname == "Zonvord_SS500")
			carIndex = 22;
		else if(carname == "Dodge_Viper_ACR")
			carIndex = 23;
		else if(carname == "Sports_Bike")
			carIndex = 24;
		else if(carname == "Maserati_Granturismo")
			carIndex = 25;
		else if(carname == "Audi_R8_V10")
			carIndex = 26;
		else if(carname == "Lamborghini_Reventon")
			carIndex = 27;
		else if(carname == "Koenigsegg_Agera")
			carIndex = 28;
		else if(carname == "McLaren_MP4_12C")
			carIndex = 29;
		else if(carname == "Bugatti")
			carIndex = 30;
		else if(carname == "Formula1")
			carIndex = 31;
		else
			carIndex = 0;
		// Unknown names fall back to 0, the same index as Dodge_Ram_SRT10.
		return carIndex;
	}//End getCarIndex
	public virtual Vector3 getCopLightsPosition(string carname)
	{
		if(carname == "Shelby_GT500KR_Pro_Touring")//carIndex = 1
			return new Vector3(0, 0.05f, -0.301f);
		if(carname == "Renault_ClioSport_V6")//carIndex = 2
			return new Vector3(0, 0.082f, -0.301f);
		if(carname == "Jeep_Wrangler_Rubicon")//carIndex = 3
			return new Vector3(0, 0.673f, -0.024f);
		if(carname == "Ceptre_ZZ650")//carIndex = 4
			return new Vector3(0, 0.05f, -0.127f);
		if(carname == "Dodge_Ram_Offroad")//carIndex = 6
			return new Vector3(0, 0.436f, 0.445f);
		if(carname == "Cenzo_CR200")//carIndex = 7
			return new Vector3(0, 0.112f, -0.301f);
		if(carname == "Nissan_GTR")//carIndex = 9
			return new Vector3(0, 0.089f, -0.407f);
		if(carname == "Dodge_Charger")//carIndex = 13
			return new Vector3(0, -0.019f, -0.066f);
		if(carname == "Chevrolet_Camaro_ZLR")//carIndex = 15
			return new Vector3(0, 0.067f, -0.301f);
		if(carname == "BMW_X5")//carIndex = 17
			return new Vector3(0, 0.447f, -0.126f);
		if(carname == "Nissan_370Z")///carIndex = 19
			return new Vector3(0, 0.088f, -0.301f);
		if(carname == "BMW_M6")//carIndex = 20
			return new Vector3(0, 0.105f, -0.35f);
		if(carname == "Zonvord_SS500")//carIndex = 22
			return new Vector3(0, -0.002f, -0.498f);
		if(carname == "Dodge_Viper_ACR")//carIndex = 23
			return new Vector3(0, -0.068f, -0.531f);
		if(carname == "Audi_R8_V10")//carIndex = 26
			return new Vector3(0, 0.014f, -0.199f);
		if(carname == "Koenigsegg_Agera")//carIndex = 28
			return new Vector3(0, -0.1f, -0.028f);
		if(carname == "Bugatti")//carIndex = 30
			return new Vector3(0, -0.033f, -0.03f);
		if(carname == "Formula1")//carIndex = 31
			return new Vector3(0, -0.797f, -0.961f);
		if(carname == "Dodge_Ram_SRT10")//carIndex = 0
			return new Vector3(0, 0.609f, -0.037f);
		if(carname == "Fiat_500_Abarth")//carIndex = 5
			return new Vector3(0, 0.229f, -0.113f);
		if(carname == "Mitsubishi_Evolution")//carIndex = 8
			return new Vector3(0, 0.214f, -0.311f);
		if(carname == "Hummer_H1_Alpha")//carIndex = 10;
			return new Vector3(0, 0.696f, 0.758f);
		if(carname == "VW_Golf")//carIndex = 11;
			return new Vector3(0, 0.262f, -0.401f);
		if(carname == "BMW_Z4")//carIndex = 14;
			return new Vector3(0, -0.293f, 0.682f);
		if(carname == "Chevrolet_Corvette_ZR1")//carIndex = 16;
			return new Vector3(0, 0, -0.529f);
		if(carname == "Toyota_GT86")//carIndex = 18;
			return new Vector3(0, 0.053f, -0.413f);
		if(carname == "Range_Rover")//carIndex = 21;
			return new Vector3(0, 0.303f, 0.199f);
		if(carname == "Maserati_Granturismo")//carIndex = 25;
			return new Vector3(0, 0.134f, -0.334f);
		if(carname == "Lamborghini_Reventon")//carIndex = 27;
			return new Vector3(0, -0.042f, 0);
		if(carname == "McLaren_MP4_12C")//carIndex = 29;
			return new Vector3(0, -0.03f, -0.174f);
		// Names not listed, such as Vintage_Bike and Sports_Bike, get a zero offset.
		return Vector3.zero;
	}//End get copLightspostion
	public virtual void OnDestroy()
	{
		// Only cleared here; any access to carControl_Instance after this gets null.
		carControl_Instance = null;
		// Clears the static instance so other scripts do not keep a reference to a destroyed
		// component.
		Destroy(GetComponent("CarControl_MyScript"));
		// Leaving the scene closes any open network session.
		if(Network.peerType != NetworkPeerType.Disconnected)
			Network.Disconnect();
		
	}//End hide
}//End of file
