using UnityEngine;

/// <summary>
/// The one-on-one result: a win adds the bet to TotalCoins, a loss takes it through the player car.
/// </summary>
[System.Serializable]
public class OneOnOne_Script : MonoBehaviour {

	public UnityEngine.UI.Text result_text, carnumber_text, gameover_totalgamecoins;

	public void GetAndShowResult(bool leading,int carnum) {
		carnumber_text.text=string.Empty+carnum;
		if(leading) {
			result_text.text=Language.Get("YOU_WIN")+" !!!";
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins",0)+PlayerPrefs.GetInt("BetAmount",0));
		}
		else {
			result_text.text=Language.Get("YOU_LOSE")+" !!!";
			CarControl_MyScript.carControl_Instance.playercar_Script.deduceBetCoins();
		}
		gameover_totalgamecoins.text=PlayerPrefs.GetInt("TotalCoins",0)+" ";
	}
}
