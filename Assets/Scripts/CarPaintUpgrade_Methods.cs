/*
 * Runs the garage's paint tiles for the selected car. It keeps the lock and selection markers in
 * step with PlayerPrefs, applies a paint through the garage script, and sells locked tiles for
 * coins. A click on a locked tile only opens the confirm popup, and the matching
 * unlockPaintNConfirm later charges the coins, stores the unlock and applies the paint. State is
 * kept in PlayerPrefs under keys built from carupgrade_script.selectedCar, plus the shared
 * TotalCoins.
 */
using UnityEngine;
using System;

/// <summary>
/// The nine paint tiles of the garage (setColor1 to setColor9). Tiles 3 to 8 stay locked for each car
/// until bought; the others are always open.
/// </summary>
[Serializable]
public class CarPaintUpgrade_Methods : MonoBehaviour {

	public CarUpgradeScreen_MyScript carupgrade_script;
	/// <summary>
	/// Entry i belongs to tile i + 1. Every entry must be assigned, since each refresh calls
	/// SetActive on all of them.
	/// </summary>
	public GameObject[] paintLocks = new GameObject[9];
	public GameObject[] paintSelected = new GameObject[9];

	public virtual void checkAndUnlockPaint (string carName){
		for (int i = 0; i < paintLocks.Length; i++)
			paintLocks[i].SetActive(!isUnlocked(carName, i + 1));
	}

	public virtual void updatePaintTiles (){
		// The stored value is matched against the zero-based marker index. So 0, the default for
		// an unpainted car, lights the first marker, and a value outside 0 to 8 lights none.
		int paint = PlayerPrefs.GetInt(carupgrade_script.selectedCar + "_color", 0);
		for (int i = 0; i < paintSelected.Length; i++)
			paintSelected[i].SetActive(i == paint);
	}

	public virtual bool isUnlocked (string carName, int tile){
		// For car BMW_M6 and tile 5 the key read is BMW_M6_paint5_unlocked.
		return tile < 3 || tile > 8 || PlayerPrefs.GetInt(carName + "_paint" + tile + "_unlocked", 0) == 1;
	}

	/// <summary>
	/// Tile 3 costs 1500, tile 8 costs 4000.
	/// </summary>
	public virtual int getUnlockPrice (int tile){
		return tile * 500;
	}

	public virtual void paint3Clicked (){ if (checkOrAskToUnlock(3)) carupgrade_script.setColor3(); }
	public virtual void paint4Clicked (){ if (checkOrAskToUnlock(4)) carupgrade_script.setColor4(); }
	public virtual void paint5Clicked (){ if (checkOrAskToUnlock(5)) carupgrade_script.setColor5(); }
	public virtual void paint6Clicked (){ if (checkOrAskToUnlock(6)) carupgrade_script.setColor6(); }
	public virtual void paint7Clicked (){ if (checkOrAskToUnlock(7)) carupgrade_script.setColor7(); }
	public virtual void paint8Clicked (){ if (checkOrAskToUnlock(8)) carupgrade_script.setColor8(); }

	/// <summary>
	/// The paint is applied only when unlockPaint returns true. A shortfall leaves the coins, the
	/// keys and the markers unchanged.
	/// </summary>
	public virtual void unlockPaint3Confirm (){ if (unlockPaint(3)) carupgrade_script.setColor3(); }
	public virtual void unlockPaint4Confirm (){ if (unlockPaint(4)) carupgrade_script.setColor4(); }
	public virtual void unlockPaint5Confirm (){ if (unlockPaint(5)) carupgrade_script.setColor5(); }
	public virtual void unlockPaint6Confirm (){ if (unlockPaint(6)) carupgrade_script.setColor6(); }
	public virtual void unlockPaint7Confirm (){ if (unlockPaint(7)) carupgrade_script.setColor7(); }
	public virtual void unlockPaint8Confirm (){ if (unlockPaint(8)) carupgrade_script.setColor8(); }

	bool checkOrAskToUnlock (int tile){
		if (isUnlocked(carupgrade_script.selectedCar, tile))
			return true;
		// For tile 4 the message is the PAINT text followed by " : 2000", and the popup type is
		// UpgradePaint4.
		carupgrade_script.confirmPopUp_Script.showPopUp(Language.Get("PAINT") + " : " + getUnlockPrice(tile), "UpgradePaint" + tile);
		return false;
	}

	bool unlockPaint (int tile){
		// Coins are read again at confirm time, and an equal amount is enough: 1500 coins buy tile
		// 3 and leave 0.
		int totalCoins = PlayerPrefs.GetInt("TotalCoins", 0);
		if (totalCoins < getUnlockPrice(tile)) {
			carupgrade_script.StartCoroutine(carupgrade_script.showInsufficientCoinsMessage());
			return false;
		}
		PlayerPrefs.SetInt("TotalCoins", totalCoins - getUnlockPrice(tile));
		PlayerPrefs.SetInt(carupgrade_script.selectedCar + "_paint" + tile + "_unlocked", 1);
		// This runs after the key is written, so the bought tile's lock hides at once.
		checkAndUnlockPaint(carupgrade_script.selectedCar);
		carupgrade_script.updateTotalCoinsText();
		return true;
	}
}
