/*
 * On Start, the bet-selection screen localizes its title and unlocks every bet button the saved
 * coin total covers. A bet click stores BetAmount along with fixed online one-on-one settings in
 * PlayerPrefs. It then loads the "Loading" scene, with LoadLevel naming the scene to follow, and
 * the back button does the same for the game-type screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectBetAmount_Script : MonoBehaviour {
	
	public Text title;
	public Button tenthousand_Btn;
	public Button fivethousand_Btn;
	public Button twofivethousand_Btn;
	public Button onethousand_Btn;
	
	private int soundEnabled;

	void Start () {
		
		// Read once; the default of 1 lets playClickSound play.
		soundEnabled = PlayerPrefs.GetInt ("GameSound", 1);
		
		title.text = Language.Get ("SELECT_AMOUNT");
		
		/// enable the buttons based on total coins
		
		int totalCoins = PlayerPrefs.GetInt ("TotalCoins", 0);
		
		// Buttons are only ever enabled here, never disabled. For example, 3000 coins unlocks only
		// the 2500 and 1000 bets, and the rest keep their scene state.
		if (totalCoins >= 10000) {
			tenthousand_Btn.interactable = true;
			fivethousand_Btn.interactable = true;
			twofivethousand_Btn.interactable = true;
			onethousand_Btn.interactable = true;
		}else if (totalCoins >= 5000) {
			fivethousand_Btn.interactable = true;
			twofivethousand_Btn.interactable = true;
			onethousand_Btn.interactable = true;
		}else if (totalCoins >= 2500) {
			twofivethousand_Btn.interactable = true;
			onethousand_Btn.interactable = true;
		}else if (totalCoins >= 1000) {
			onethousand_Btn.interactable = true;
		}
	}
	
	public void backButtonClicked(){
		
		playClickSound ();
		
		PlayerPrefs.SetString ("LoadLevel", "SelectGameType");
		Application.LoadLevel ("Loading");
	}
	
	public void tenthousandBetClicked(){
		
		PlayerPrefs.SetInt ("BetAmount", 10000);
		
		startGame ();
	}
	
	public void fivethousandBetClicked(){
		
		PlayerPrefs.SetInt ("BetAmount", 5000);
		
		startGame ();
	}
	
	public void twofivethousandBetClicked(){
		
		PlayerPrefs.SetInt ("BetAmount", 2500);
		
		startGame ();
	}
	
	public void onethousandBetClicked(){
		
		PlayerPrefs.SetInt ("BetAmount", 1000);
		
		startGame ();
	}
	
	/// <summary>
	/// All four bet handlers store BetAmount and then funnel here, so every bet gets the same mode,
	/// direction and atmosphere keys.
	/// </summary>
	void startGame(){
		playClickSound ();
		
		// set the drive direction
		PlayerPrefs.SetInt ("DriveDirections", 1);
		
		// set the game type
		PlayerPrefs.SetString ("GameMode", "OneOnOne");
		
		// set the atmospher                                
		PlayerPrefs.SetString ("Atmosphere", "Day");
		
		// reset daily bonus increment
		PlayerPrefs.SetInt ("DailyBonus", 0);
		
		PlayerPrefs.SetString ("GameType", "Online");
		
		PlayerPrefs.SetString ("LoadLevel", "PlayGame_Online");
		Application.LoadLevel ("Loading");
	}
	
	void playClickSound(){
		if (soundEnabled == 1) {
			// Needs an AudioSource on this same object.
			AudioSource button_as = GetComponent<AudioSource>();
			button_as.Play();
		}
		
	}
}
