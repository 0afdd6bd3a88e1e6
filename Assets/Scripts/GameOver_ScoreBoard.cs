using UnityEngine;

/// <summary>
/// The game-over screen: the race score, the high score kept under the key it is given, and the
/// coins won, one for every ten points (doubled with double cash) plus the daily-bonus cash.
/// </summary>
[System.Serializable]
public class GameOver_ScoreBoard : MonoBehaviour {

	public UnityEngine.UI.Text score_text, highscore_text, coinswon_text, gameover_totalgamecoins;
	public UnityEngine.UI.Text quit_text, restart_text;
	public int totalcoins;
	private int doubleCashMutiplier=1;

	public void GetAndShowResult(string highscoreKey) {
		setDoubleCashMultiplier();
		CarControl_MyScript carControl=CarControl_MyScript.carControl_Instance;
		int score=0;
		if(carControl.mainScoreBoard_Script!=null)
			score=carControl.mainScoreBoard_Script.getTotalScore();
		int highscore=PlayerPrefs.GetInt(highscoreKey,0);
		if(score>highscore) {
			highscore=score;
			PlayerPrefs.SetInt(highscoreKey,highscore);
		}
		int coin_added=doubleCashMutiplier*(score/10)+Mathf.RoundToInt(carControl.bonusCash);
		totalcoins=PlayerPrefs.GetInt("TotalCoins",0)+coin_added;
		PlayerPrefs.SetInt("TotalCoins",totalcoins);
		score_text.text=Language.Get("SCORE")+" "+score;
		highscore_text.text=string.Empty+highscore;
		coinswon_text.text=Language.Get("CASH_WON")+" "+coin_added;
		gameover_totalgamecoins.text=totalcoins+" ";
		quit_text.text=Language.Get("QUIT");
		restart_text.text=Language.Get("RESTART");
	}

	public void setDoubleCashMultiplier() {
		if(PlayerPrefs.GetString("DoubleCash","false")=="false")
			doubleCashMutiplier=1;
		else
			doubleCashMutiplier=2;
	}
}
