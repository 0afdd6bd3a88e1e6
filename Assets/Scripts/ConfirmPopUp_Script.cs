/*
 * Runs one shared yes/no confirmation dialog for purchases, sales, car upgrades and unlocks. A
 * caller opens it with showPopUp, passing the message and a type string; the type picks the
 * localized title and is kept in typeOfPopUp. When Yes is pressed, yesButtonClicked matches that
 * same string to call the matching confirm method on the car-upgrade, stats, wheel or paint
 * script, then hides the dialog. No only plays the click and hides it. Start must run before
 * either button is used, because it resolves the script references and reads the sound setting.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

[Serializable]
public class ConfirmPopUp_Script : MonoBehaviour {

	/// <summary>
	/// Resolved in Start from carUpgrade_GO; it handles selling, buying a car and buying cash.
	/// </summary>
	public CarUpgradeScreen_MyScript carupgrade_script;
	/// <summary>
	/// Resolved in Start from upgrade_GO; it receives the acceleration, speed, handling and brake
	/// confirms.
	/// </summary>
	public CarUpgrade_Methods upgrade_script;
	public CarWheelUpgrade_Methods wheels_script;
	public CarPaintUpgrade_Methods paint_script;
	public SelectAtmosphere_MyScript atmosphere_script;
	public GameObject popUp;
	public Text title;
	public Text message;
	public Texture empty_texture;
	/// <summary>
	/// Set by showPopUp and cleared by hidePopUp, so other scripts can tell whether the dialog is
	/// open.
	/// </summary>
	public bool popUpShowing = false;
	/// <summary>
	/// Written before the title is set and read again by yesButtonClicked. The strings must match
	/// the literals in setTitleText and yesButtonClicked exactly, because an unknown value gets no
	/// title and no action.
	/// </summary>
	public string typeOfPopUp;

	public GameObject carUpgrade_GO, upgrade_GO, wheels_GO, paint_GO;
	/// <summary>
	/// 1 means click sounds play. It is read once in Start, so a later change to the GameSound
	/// preference is not seen until the component starts again.
	/// </summary>
	private int soundEnabled = 0;
	public GameObject selectAtmosphere_GO;



	public virtual void  Start (){
		
		// If the GameSound preference was never saved, it defaults to 1, so sound is on.
		soundEnabled = PlayerPrefs.GetInt("GameSound", 1);
		
		// A scene supplies either the car-upgrade objects or the atmosphere object. When
		// carUpgrade_GO is set, upgrade_GO, wheels_GO and paint_GO must also be assigned, or
		// GetComponent is called on a null reference.
		if (carUpgrade_GO != null) {
			
			carupgrade_script = (CarUpgradeScreen_MyScript)carUpgrade_GO.GetComponent("CarUpgradeScreen_MyScript");
			upgrade_script = (CarUpgrade_Methods)upgrade_GO.GetComponent("CarUpgrade_Methods");
			wheels_script = (CarWheelUpgrade_Methods)wheels_GO.GetComponent("CarWheelUpgrade_Methods");
			paint_script = (CarPaintUpgrade_Methods)paint_GO.GetComponent("CarPaintUpgrade_Methods");
			
		} else if (selectAtmosphere_GO != null) {
			
			atmosphere_script = (SelectAtmosphere_MyScript)selectAtmosphere_GO.GetComponent("SelectAtmosphere_MyScript");
			
		}

	}

	public virtual void  showPopUp ( string mess_text ,   string popup_type  ){

		// The type is stored before setTitleText so that the title and a later Yes click both use
		// the same value.
		typeOfPopUp = popup_type;
		
		message.text = mess_text;
		
		setTitleText(typeOfPopUp);
		
		popUp.gameObject.SetActive(true);
		popUpShowing = true;
	}

	/// <summary>
	/// Maps a popup type to a Language key. The six wheel and six paint variants share the WHEELS
	/// and PAINT titles, and the three Unlock types reuse UPGRADE. A type matching no branch leaves
	/// the title text from the previous popup.
	/// </summary>
	public virtual void  setTitleText ( string typeOfPopUp  ){
		
		if (typeOfPopUp == "SellCar") {
			title.text = Language.Get("SELL_CAR");
		}
		else if (typeOfPopUp == "BuyCar") {
			title.text = Language.Get("BUY_CAR");
		}
		else if (typeOfPopUp == "BuyCash") {
			title.text = Language.Get("BUY_CASH");
		}
		else if (typeOfPopUp == "UpgradeAcceleration" || typeOfPopUp == "UpgradeSpeed" || typeOfPopUp == "UpgradeHandling" || typeOfPopUp == "UpgradeBrake") {
			title.text = Language.Get("UPGRADE");
		}
		else if (typeOfPopUp == "UpgradeWheel3" || typeOfPopUp == "UpgradeWheel4" || typeOfPopUp == "UpgradeWheel5" || typeOfPopUp == "UpgradeWheel6" || typeOfPopUp == "UpgradeWheel7" || typeOfPopUp == "UpgradeWheel8") {
			title.text = Language.Get("WHEELS");
		}
		else if (typeOfPopUp == "UpgradePaint3" || typeOfPopUp == "UpgradePaint4" || typeOfPopUp == "UpgradePaint5" || typeOfPopUp == "UpgradePaint6" || typeOfPopUp == "UpgradePaint7" || typeOfPopUp == "UpgradePaint8") {
			title.text = Language.Get("PAINT");
		}
		else if (typeOfPopUp == "UnlockDesert") {
			title.text = Language.Get("UPGRADE");
		}
		else if (typeOfPopUp == "UnlockSnow") {
			title.text = Language.Get("UPGRADE");
		}
		else if (typeOfPopUp == "UnlockNight") {
			title.text = Language.Get("UPGRADE");
		}
		
	}

	
	/// <summary>
	/// Every branch but a purchase that opens the BuyCash popup ends in hidePopUp, so the type is
	/// cleared after one confirm and a second click cannot repeat the purchase.
	/// </summary>
	public virtual void yesButtonClicked (){
		
		// The click sound plays before the confirm call, so it is heard even if that call opens a
		// new popup.
		playClickSound();
		
		if (typeOfPopUp == "SellCar") {
			
			carupgrade_script.sellCarConfirm();
			
		} else if (typeOfPopUp == "BuyCar") {
			
			carupgrade_script.carPurchaseConfirm();
			// If carPurchaseConfirm changed typeOfPopUp to BuyCash, this return skips hidePopUp so
			// the new state is kept.
			if (typeOfPopUp == "BuyCash") return;
		} else if (typeOfPopUp == "BuyCash") {
			
			carupgrade_script.buyCashClicked();
			
		}
		else if(typeOfPopUp == "UpgradeAcceleration")
		{
			upgrade_script.accelerationUpgradeConfirm();
		}
		else if(typeOfPopUp == "UpgradeSpeed")
		{
			upgrade_script.speedUpgradeConfirm();
		}
		else if(typeOfPopUp == "UpgradeHandling")
		{
			upgrade_script.handlingUpgradeConfirm();
		}
		else if(typeOfPopUp == "UpgradeBrake")
		{
			upgrade_script.brakeUpgradeConfirm();
		}
		
		
		else if(typeOfPopUp == "UpgradeWheel3")
		{
			wheels_script.unlockWheel3Confirm();
		}
		else if(typeOfPopUp == "UpgradeWheel4")
		{
			wheels_script.unlockWheel4Confirm();
		}
		else if(typeOfPopUp == "UpgradeWheel5")
		{
			wheels_script.unlockWheel5Confirm();
		}
		else if(typeOfPopUp == "UpgradeWheel6")
		{
			wheels_script.unlockWheel6Confirm();
		}
		else if(typeOfPopUp == "UpgradeWheel7")
		{
			wheels_script.unlockWheel7Confirm();
		}
		else if(typeOfPopUp == "UpgradeWheel8")
		{
			wheels_script.unlockWheel8Confirm();
		}
		
		else if(typeOfPopUp == "UpgradePaint3")
		{
			paint_script.unlockPaint3Confirm();
		}
		else if(typeOfPopUp == "UpgradePaint4")
		{
			paint_script.unlockPaint4Confirm();
		}
		else if(typeOfPopUp == "UpgradePaint5")
		{
			paint_script.unlockPaint5Confirm();
		}
		else if(typeOfPopUp == "UpgradePaint6")
		{
			paint_script.unlockPaint6Confirm();
		}
		else if(typeOfPopUp == "UpgradePaint7")
		{
			paint_script.unlockPaint7Confirm();
		}
		else if(typeOfPopUp == "UpgradePaint8")
		{
			paint_script.unlockPaint8Confirm();
		}
		
		// A type with no matching branch above, such as an empty string after an earlier hide,
		// reaches this point and just closes the dialog.
		hidePopUp();
		
	}
	
	public virtual void noButtonClicked (){
		
		playClickSound();
		
		hidePopUp();		
	}
	
	public virtual void hidePopUp (){
		
		// Clearing the type here makes any stray later Yes click fall through every branch without
		// triggering a confirm.
		typeOfPopUp = "";
		message.text = "";
		
		popUp.gameObject.SetActive(false);
		popUpShowing = false;
	}

	/// <summary>
	/// Needs an AudioSource on the same GameObject when sound is enabled. GetComponent runs on each
	/// click.
	/// </summary>
	public virtual void playClickSound (){
		if (soundEnabled == 1) {
			var audio = GetComponent<AudioSource>();
			audio.Play ();
		}
		
	}
}
