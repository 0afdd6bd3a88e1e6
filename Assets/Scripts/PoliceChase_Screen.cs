/*
 * Shows the police chase result screen. GetAndShowResult sets the cash multiplier, clones the
 * overlay, pays 250 coins for each captured thief (doubled when the DoubleCash preference is on),
 * saves the new total and sets the button texts. The menu, restart and buy-cash buttons each
 * record a target in the LoadLevel preference and load the Loading scene.
 */
using UnityEngine;

[System.Serializable]
public class PoliceChase_Screen : MonoBehaviour {	
	
	public UnityEngine.UI.Text gameover_totalgamecoins;
	public UnityEngine.UI.Text PoliceChaseStatus_titile,PoliceChase_mess, PoliceChase_cash;
	public GameObject PoliceChase_cash_GO,transparent_back;
	public GameObject menu_music;	
	public int totalcoins;
	private int doubleCashMutiplier=1;
	public UnityEngine.UI.Text quit_text,restart_text,doublecash_text;
	public GameObject doublecash_GO;
	private string androidMode;
	
	public void Start() {
		androidMode = PlayerPrefs.GetString("AndroidMode","Google");
		
		checkAndShowBuyCash();
	}

	public void checkAndShowBuyCash() {
		// In Amazon mode on Android the double-cash button is hidden from the start.
		if(Application.platform == RuntimePlatform.Android && androidMode=="Amazon")
			doublecash_GO.SetActive(false);
	}
	
	public void GetAndShowResult(int killed) {
		// Must run before the payout, because addCoinsToTotalCoins multiplies by
		// doubleCashMutiplier.
		setDoubleCashMultiplier();	
		
		Instantiate(transparent_back,new Vector3(0,0,-10),Quaternion.identity);
		totalcoins=PlayerPrefs.GetInt("TotalCoins",0);
		addCoinsToTotalCoins(killed);
		setQuitAndRestartPosition();
	}
	
	public void setDoubleCashMultiplier() {
		// Only the exact string "false" (also the default) gives 1; any other stored value doubles
		// the cash.
		if(PlayerPrefs.GetString("DoubleCash","false")=="false")
			doubleCashMutiplier=1;
		else
			doubleCashMutiplier=2;
	}
	
	public void setQuitAndRestartPosition() {
		quit_text.text=Language.Get("QUIT");
		restart_text.text=Language.Get("RESTART");		
		// While double cash is active its button is hidden; otherwise it gets its label.
		if(doubleCashMutiplier==1)
		doublecash_text.text=Language.Get("DOUBLE_CASH");
		else
		doublecash_GO.gameObject.SetActive(false);
	}
	
	public void addCoinsToTotalCoins(int killed) {
		// For example, 3 thieves with double cash give 2*250*3 = 1500 coins, and 0 thieves give 0.
		int coin_added=doubleCashMutiplier*250*killed;
		PoliceChase_cash_GO.SetActive(true);
		PoliceChase_cash.text=string.Empty+coin_added;
		PoliceChaseStatus_titile.text=Language.Get("TIME_UP")+" !!!";
		PoliceChase_mess.text="★★★ "+Language.Get("CASH_WON")+" ★★★";		
		totalcoins+=coin_added;		
		gameover_totalgamecoins.text=totalcoins+" ";
		// The new total is saved at once, so leaving the screen by any button keeps the payout.
		PlayerPrefs.SetInt("TotalCoins",totalcoins);
	}

	public void menuButtonClicked() {
		checkAndCreateMenuMusic();			
		PlayerPrefs.SetString("LoadLevel","CarUpgrade");
		Application.LoadLevel("Loading");
	}
	
	public void checkAndCreateMenuMusic() {		
		// Adds menu music before loading only if music is on and none tagged MenuMusic exists.
		if(PlayerPrefs.GetInt("GameMusic",1)==1) {
			GameObject[] audios=GameObject.FindGameObjectsWithTag("MenuMusic");
			if(audios.Length<1)
			Instantiate(menu_music,new Vector3(0,0,0),Quaternion.identity);
		}
	}
	
	public void buyCashClicked() {		
		// On platforms other than Android or iOS, and for unlisted Android modes, LoadLevel keeps
		// its earlier value before Loading is opened.
		if(Application.platform == RuntimePlatform.Android && androidMode=="Amazon")
		PlayerPrefs.SetString("LoadLevel","AmazonBilling");
		else if(Application.platform == RuntimePlatform.Android && androidMode=="Google")
		PlayerPrefs.SetString("LoadLevel","BillingImplementationExample");
		else if(Application.platform == RuntimePlatform.IPhonePlayer)
		PlayerPrefs.SetString("LoadLevel","BillingExample_IOS");
		Application.LoadLevel("Loading");
	}

	public void restartButtonClicked() {		
		PlayerPrefs.SetString("LoadLevel","PlayGame");
		Application.LoadLevel("Loading");
	}	
}
