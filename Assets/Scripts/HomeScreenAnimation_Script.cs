/*
 * Runs the home screen. On Start, if the RestartGame preference is 1, it clears the flag,
 * activates the ad object for the current platform and goes straight to gameplay; otherwise
 * StartGame makes the same switch when it is called. The button handlers open store, rating and
 * social pages, chosen by runtime platform and the stored Android mode. Escape quits the app.
 */
using UnityEngine;
using UnityEngine.UI;

public class HomeScreenAnimation_Script : MonoBehaviour {

	public GameObject handArrow_GO;
	public GameObject startGame_GO;
	public GameObject startGame_Canvas;
	public bool gameStarted;
	private string androidMode;
	public GameObject android_Leaderboard_GO;
	public GameObject ios_Leaderboard_GO;

	
	public GameObject android_Admob;
	public GameObject ios_Admob;



	public EnableAndDisableAudio_Script soundScript;

	private string packageName = "com.blocky.miniracer";
	void Awake(){
		
		// A value of -1 lets the platform pick its default frame rate.
		Application.targetFrameRate = -1;
		// The mode is written and then read back, so androidMode always holds the value set here
		// on each launch.
		PlayerPrefs.SetString("AndroidMode","Google");
		androidMode = PlayerPrefs.GetString("AndroidMode","Google");

	}
	// Use this for initialization
	public void Start () {

		if (PlayerPrefs.GetInt("RestartGame",0) ==1) {
			
			// The flag is cleared before switching, so the skip applies to a single launch and a
			// later normal start shows the home screen again.
			PlayerPrefs.SetInt("RestartGame",0);



			if (Application.platform == RuntimePlatform.Android) {
		
				android_Admob.SetActive(true);
 
				
			} else if (Application.platform == RuntimePlatform.IPhonePlayer) {

				ios_Admob.SetActive(true);
			}
			enableGameObjects();

				
		}

	}

	public void StartGame(){

		enableGameObjects();
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			
			Application.Quit ();
		}
	}
	void enableGameObjects(){
		gameStarted =true ;
		startGame_GO.SetActive( true);
		startGame_Canvas.SetActive( true);
		// Deactivating this object also stops its Update, so Escape no longer quits once gameplay
		// is shown.
		this.gameObject.SetActive(false);


	}

	public void moreGamesButtonClicked(){

		// Any platform other than Android or iPhone, such as the editor, opens nothing.
		if (Application.platform == RuntimePlatform.Android) {

			moreAndroidGamesClicked();

		} 
		else if (Application.platform == RuntimePlatform.IPhonePlayer) {

			Application.OpenURL("https://itunes.apple.com/in/developer/example-developer/idYOUR_DEVELOPER_ID");

		}
	}
	
	void moreAndroidGamesClicked(){
		if (androidMode == "Google") {
			
			Application.OpenURL("https://play.google.com/store/apps/dev?id=YOUR_PLAY_DEVELOPER_ID");
		} else {
			
			Application.OpenURL("http://www.amazon.com/gp/mas/dl/android?p=com.blocky.miniracer&showAll=1");
		}
	}

	public void facebookButtonClicked(){


		Application.OpenURL("https://www.facebook.com/exampleracergame");

		
	}
	
	public void twitterButtonClicked(){
		

		Application.OpenURL("https://twitter.com/examplegamestudio");

	}
	
	public void googleButtonClicked(){

		Application.OpenURL("https://i.instagram.com/examplegamestudio/");

	}

	public void rateButtonClicked(){
		
		if (Application.platform == RuntimePlatform.Android) {
			
			
			rateUsAndroidClicked();
		}

		else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			
			
			Application.OpenURL("https://itunes.apple.com/us/app/sr-ultimate-traffic-racer/idYOUR_APP_ID?ls=1&mt=8" );
		}
	}
	void rateUsAndroidClicked(){
		
		if (Application.platform == RuntimePlatform.Android) {
			
			if (androidMode == "Amazon")
			{
				
				// packageName is appended so the link opens this app's own listing.
				Application.OpenURL("http://www.amazon.com/gp/mas/dl/android?p=" +packageName );
				
			}
			else if (androidMode == "Google")
			{
				
				
				Application.OpenURL("https://play.google.com/store/apps/details?id=" + packageName);
				
			}
			
			
		}
		
		else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			
			
			Application.OpenURL("https://itunes.apple.com/us/app/zombie-drive-in-tunnel/idYOUR_OTHER_APP_ID?ls=1&mt=8" );
		}
		
	}
}
