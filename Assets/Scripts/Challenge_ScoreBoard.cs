using UnityEngine;

/// <summary>
/// The challenge result: a completed challenge pays CHALLENGE_COINS into TotalCoins, a failed one
/// pays nothing.
/// </summary>
[System.Serializable]
public class Challenge_ScoreBoard : MonoBehaviour {

	public UnityEngine.UI.Text status_text, coinswon_text, gameover_totalgamecoins;
	public int CHALLENGE_COINS=1000;

	public void GetAndShowResult(bool challengeStatus) {
		int totalcoins=PlayerPrefs.GetInt("TotalCoins",0);
		if(challengeStatus) {
			totalcoins+=CHALLENGE_COINS;
			PlayerPrefs.SetInt("TotalCoins",totalcoins);
			status_text.text=Language.Get("CASH_WON")+" !!!";
			coinswon_text.text=string.Empty+CHALLENGE_COINS;
		}
		else {
			status_text.text=Language.Get("TIME_UP")+" !!!";
			coinswon_text.text="0";
		}
		gameover_totalgamecoins.text=totalcoins+" ";
	}
}
