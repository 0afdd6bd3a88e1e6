/*
 * Runs the garage's wheel tiles for the selected car. It keeps the lock and selection markers in
 * step with PlayerPrefs, fits a wheel through the garage script's setWheelN, and sells locked
 * tiles for coins. A click on a locked tile only opens the confirm popup, and the tile's
 * unlockWheelNConfirm later charges the coins, writes the unlock key and fits the wheel.
 */
using UnityEngine;
using System;

/// <summary>
/// The nine wheel tiles of the garage (setWheel1 to setWheel9). Tiles 3 to 8 stay locked for each car
/// until bought; the others are always open.
/// </summary>
[Serializable]
public class CarWheelUpgrade_Methods : MonoBehaviour {

	public CarUpgradeScreen_MyScript carupgrade_script;
	/// <summary>
	/// Index i is tile i + 1, so wheelLocks[2] covers tile 3. checkAndUnlockWheels keeps that lock
	/// active until tile 3 is bought.
	/// </summary>
	public GameObject[] wheelLocks = new GameObject[9];
	public GameObject[] wheelSelected = new GameObject[9];

	public virtual void checkAndUnlockWheels (string carName){
		for (int i = 0; i < wheelLocks.Length; i++)
			wheelLocks[i].SetActive(!isUnlocked(carName, i + 1));
	}

	public virtual void updateWheelTiles (){
		// Unlike the unlock keys, the chosen wheel is compared with the zero-based index. A car
		// with no saved choice reads 0 and marks the first tile.
		int wheel = PlayerPrefs.GetInt(carupgrade_script.selectedCar + "_wheel", 0);
		for (int i = 0; i < wheelSelected.Length; i++)
			wheelSelected[i].SetActive(i == wheel);
	}

	public virtual bool isUnlocked (string carName, int tile){
		// Only tiles 3 to 8 reach PlayerPrefs. For Nissan_GTR and tile 7 the key read is
		// Nissan_GTR_wheel7_unlocked.
		return tile < 3 || tile > 8 || PlayerPrefs.GetInt(carName + "_wheel" + tile + "_unlocked", 0) == 1;
	}

	/// <summary>
	/// Tile 3 costs 3000, tile 8 costs 8000.
	/// </summary>
	public virtual int getUnlockPrice (int tile){
		return tile * 1000;
	}

	/// <summary>
	/// A tile already bought is fitted right away. Otherwise nothing is fitted until its confirm
	/// succeeds.
	/// </summary>
	public virtual void wheel3Clicked (){ if (checkOrAskToUnlock(3)) carupgrade_script.setWheel3(); }
	public virtual void wheel4Clicked (){ if (checkOrAskToUnlock(4)) carupgrade_script.setWheel4(); }
	public virtual void wheel5Clicked (){ if (checkOrAskToUnlock(5)) carupgrade_script.setWheel5(); }
	public virtual void wheel6Clicked (){ if (checkOrAskToUnlock(6)) carupgrade_script.setWheel6(); }
	public virtual void wheel7Clicked (){ if (checkOrAskToUnlock(7)) carupgrade_script.setWheel7(); }
	public virtual void wheel8Clicked (){ if (checkOrAskToUnlock(8)) carupgrade_script.setWheel8(); }

	public virtual void unlockWheel3Confirm (){ if (unlockWheel(3)) carupgrade_script.setWheel3(); }
	public virtual void unlockWheel4Confirm (){ if (unlockWheel(4)) carupgrade_script.setWheel4(); }
	public virtual void unlockWheel5Confirm (){ if (unlockWheel(5)) carupgrade_script.setWheel5(); }
	public virtual void unlockWheel6Confirm (){ if (unlockWheel(6)) carupgrade_script.setWheel6(); }
	public virtual void unlockWheel7Confirm (){ if (unlockWheel(7)) carupgrade_script.setWheel7(); }
	public virtual void unlockWheel8Confirm (){ if (unlockWheel(8)) carupgrade_script.setWheel8(); }

	bool checkOrAskToUnlock (int tile){
		if (isUnlocked(carupgrade_script.selectedCar, tile))
			return true;
		carupgrade_script.confirmPopUp_Script.showPopUp(Language.Get("WHEELS") + " : " + getUnlockPrice(tile), "UpgradeWheel" + tile);
		return false;
	}

	bool unlockWheel (int tile){
		int totalCoins = PlayerPrefs.GetInt("TotalCoins", 0);
		// With 5000 coins, tile 5 (5000) is bought and leaves 0, while tile 6 (6000) only shows
		// the insufficient-coins message.
		if (totalCoins < getUnlockPrice(tile)) {
			carupgrade_script.StartCoroutine(carupgrade_script.showInsufficientCoinsMessage());
			return false;
		}
		PlayerPrefs.SetInt("TotalCoins", totalCoins - getUnlockPrice(tile));
		PlayerPrefs.SetInt(carupgrade_script.selectedCar + "_wheel" + tile + "_unlocked", 1);
		checkAndUnlockWheels(carupgrade_script.selectedCar);
		carupgrade_script.updateTotalCoinsText();
		return true;
	}
}
