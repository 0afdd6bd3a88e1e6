/*
 * Sells stat upgrades for the selected car. A click asks setterAndGetter for the next level's
 * price and shows it in the popup. A confirm reads that price again, then does one of three
 * things: reports the stat as maxed, reports too few coins, or deducts the coins, raises the level
 * and refreshes the garage's bars and price texts.
 */
using UnityEngine;
using System;

/// <summary>
/// The garage's four upgrade buttons: each opens its popup with the price of the next level, and
/// ConfirmPopUp_Script routes the yes button to the matching confirm method.
/// </summary>
[Serializable]
public class CarUpgrade_Methods : MonoBehaviour {

	public CarUpgradeScreen_MyScript carupgrade_script;

	public virtual void accelerationUpgradeClicked (){
		showUpgradePopUp("acceleration", "ACCELERATION", "UpgradeAcceleration");
	}

	public virtual void speedUpgradeClicked (){
		showUpgradePopUp("speed", "SPEED", "UpgradeSpeed");
	}

	public virtual void handlingUpgradeClicked (){
		showUpgradePopUp("handling", "HANDLING", "UpgradeHandling");
	}

	public virtual void brakeUpgradeClicked (){
		showUpgradePopUp("brake", "BRAKE", "UpgradeBrake");
	}

	public virtual void accelerationUpgradeConfirm (){
		upgradeConfirm("acceleration");
	}

	public virtual void speedUpgradeConfirm (){
		upgradeConfirm("speed");
	}

	public virtual void handlingUpgradeConfirm (){
		upgradeConfirm("handling");
	}

	public virtual void brakeUpgradeConfirm (){
		upgradeConfirm("brake");
	}

	void showUpgradePopUp (string stat, string statKey, string popup_type){
		// For a car priced 8000 at level 0 this is 1 × (1000 + 8000 / 20), giving "1400".
		string coinsRequired = carupgrade_script.setterAndGetter.getUpgradeCoinsRequired(carupgrade_script.selectedCar, stat);
		carupgrade_script.confirmPopUp_Script.showPopUp(Language.Get(statKey) + " : " + coinsRequired, popup_type);
	}

	void upgradeConfirm (string stat){
		string selectedCar = carupgrade_script.selectedCar;
		string coinsRequired = carupgrade_script.setterAndGetter.getUpgradeCoinsRequired(selectedCar, stat);
		int totalCoins = PlayerPrefs.GetInt("TotalCoins", 0);

		// "MAX" must be checked first, because int.Parse would throw on it.
		if (coinsRequired == "MAX") {
			carupgrade_script.StartCoroutine(carupgrade_script.showFullyUpgradedMessage());
		} else if (totalCoins < int.Parse(coinsRequired)) {
			carupgrade_script.StartCoroutine(carupgrade_script.showInsufficientCoinsMessage());
		} else {
			// The coins are taken first, then the level is raised. The three refreshes follow so
			// they show the new values.
			PlayerPrefs.SetInt("TotalCoins", totalCoins - int.Parse(coinsRequired));
			carupgrade_script.setterAndGetter.increaseUpgradeLevel(selectedCar, stat);
			carupgrade_script.updateTotalCoinsText();
			carupgrade_script.updateCarPropertiesBar();
			carupgrade_script.updateCoinsRequiredText();
		}
	}
}
