/*
 * Runs a garage screen where the player steps through a fixed list of 32 vehicles, buys or sells
 * them with coins kept in PlayerPrefs, sees upgrade costs and stat bars, and picks paint, wheels
 * and plate text. Start looks up sibling components and sets localized labels; Update then
 * rebuilds the shown vehicle through setSelectedCarPrefab whenever carUpdated is false. Each
 * action that changes the vehicle or its ownership clears that flag rather than building the
 * vehicle itself. Per-vehicle choices live under PlayerPrefs keys made of the carslist name plus a
 * suffix, and car_index ties the per-vehicle arrays together by position. Scene changes store the
 * target name in PlayerPrefs and then load the Loading scene.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class CarUpgradeScreen_MyScript : MonoBehaviour
{
	/// <summary>
	/// Queried by vehicle name for prices, ownership, upgrade costs and stat fractions; Start
	/// replaces any inspector value with the component found on setandget_obj.
	/// </summary>
	public CarUpgradeLevel_SetandGet setterAndGetter;

	public ShowOrHideToastMessage toastMessage_script;

	/// <summary>
	/// Start overwrites this and paintupgrade_script with components found on the wheel and paint
	/// button objects, so those objects must carry them.
	/// </summary>
	public CarWheelUpgrade_Methods wheelupgrade_script;

	public CarPaintUpgrade_Methods paintupgrade_script;

	public ConfirmPopUp_Script confirmPopUp_Script;

	public GameObject PopUp_GO;

	public GameObject setandget_obj;

	/// <summary>
	/// World spawn point for each vehicle prefab; setSelectedCarPrefab then parents the vehicle
	/// under car_Obj and zeroes its local position, so car_Obj decides the final placement.
	/// </summary>
	private Vector3 carposition = new Vector3(-0.02099926f, 0.007999215f, 0.445f);

	public UnityEngine.UI.Image accleration_bar;

	public UnityEngine.UI.Image speed_bar;

	public UnityEngine.UI.Image handling_bar;

	public UnityEngine.UI.Image brake_bar;

	public UnityEngine.UI.Text accelupgrade_reqcoinstext;

	public UnityEngine.UI.Text speedupgrade_reqcoinstext;

	public UnityEngine.UI.Text handupgrade_reqcoinstext;

	public UnityEngine.UI.Text brakeupgrade_reqcoinstext;

	public UnityEngine.UI.Button accelupgrade_button;

	public UnityEngine.UI.Button speedupgrade_button;

	public UnityEngine.UI.Button handupgrade_button;

	public UnityEngine.UI.Button brakeupgrade_button;

	public UnityEngine.UI.Text accelupgrade_text;

	public UnityEngine.UI.Text speedupgrade_text;

	public UnityEngine.UI.Text handupgrade_text;

	public UnityEngine.UI.Text brakeupgrade_text;

	public UnityEngine.GameObject carsellprice;

	public UnityEngine.GameObject lockcar_img;

	public GameObject toastMessage;

	/// <summary>
	/// Recomputed from the screen width in updateCarPropertiesBar; the stat bars themselves are
	/// driven by fillAmount, not by these sizes.
	/// </summary>
	public float barwidth;

	public float barheight;

	public GameObject ramp_neon;

	public Material blue_neon;

	public Material red_neon;

	public GameObject selectedCar_GameObject;

	public UnityEngine.UI.Text inputfieldtext;

	public GameObject fnumberPlate;

	public GameObject rnumberPlate;

	public GameObject upgrade_GameObjects;

	public UnityEngine.UI.Text carprice;

	public GameObject carprice_obj;

	public GameObject sellprice_obj;

	public GameObject playButton_Obj;

	/// <summary>
	/// Vehicle names in navigation order. A name's position here is car_index, and the name
	/// prefixes every per-vehicle PlayerPrefs key (_number, _color, _wheel) and is passed to
	/// setterAndGetter, so the parallel arrays must keep this order.
	/// </summary>
	private string[] carslist = new string[32]
	{
		"Dodge_Ram_SRT10", "Shelby_GT500KR_Pro_Touring", "Renault_ClioSport_V6", "Jeep_Wrangler_Rubicon", "Ceptre_ZZ650", "Fiat_500_Abarth", "Dodge_Ram_Offroad", "Cenzo_CR200", "Mitsubishi_Evolution", "Nissan_GTR",
		"Hummer_H1_Alpha", "VW_Golf", "Vintage_Bike", "Dodge_Charger", "BMW_Z4", "Chevrolet_Camaro_ZLR", "Chevrolet_Corvette_ZR1", "BMW_X5", "Toyota_GT86", "Nissan_370Z",
		"BMW_M6", "Range_Rover", "Zonvord_SS500", "Dodge_Viper_ACR", "Sports_Bike", "Maserati_Granturismo", "Audi_R8_V10", "Lamborghini_Reventon", "Koenigsegg_Agera", "McLaren_MP4_12C",
		"Bugatti", "Formula1"
	};

	/// <summary>
	/// Default plate text per vehicle, used when no saved name + "_number" key exists yet; lines up
	/// with carslist by index.
	/// </summary>
	private string[] carslist_number = new string[32]
	{
		"SRT10", "GT500", "V6", "Jeep", "ZZ650", "Abarth", "Offroad", "CR200", "Evolution", "GTR",
		"H1", "Golf", "Chopper", "Charger", "Z4", "ZLR", "ZR1", "X5", "GT86", "370Z",
		"M6", "Rover", "SS500", "Viper", "1000cc", "Granturi..", "V10", "Reventon", "Agera", "MP4",
		"BB", "F1"
	};

	/// <summary>
	/// Uniform local scale for spawned wheels, indexed by car_index. The two zero entries sit at
	/// the positions of the two bike names, which updateCarWheel skips, so those zeros are never
	/// applied.
	/// </summary>
	private float[] scalefactor_Array = new float[32]
	{
		69.40075f, 48.9216f, 49.5734f, 69.40075f, 53.49561f, 48f, 72.75648f, 50.46816f, 48.9216f, 51.77296f,
		69.40075f, 48.9216f, 0f, 48.62921f, 48.9216f, 54.16692f, 48.9216f, 54.99483f, 48.9216f, 54.47668f,
		48.9216f, 69.40075f, 53.47468f, 53.31061f, 0f, 48.9216f, 52.62442f, 48.9216f, 54.56669f, 48.9216f,
		55.89879f, 48.9216f
	};

	/// <summary>
	/// Indexed by the paint index 0 to 8 that setColor1 to setColor9 store; body and trim arrays
	/// are read at the same index, so both need at least nine entries.
	/// </summary>
	public UnityEngine.Material[] carPaintMaterials;

	public UnityEngine.Material[] carTrimPaintMaterials;

	/// <summary>
	/// Wheel prefabs indexed by the wheel index 0 to 8 stored by setWheel1 to setWheel9.
	/// </summary>
	public UnityEngine.GameObject[] carTiersPrefabs;

	public UnityEngine.GameObject[] carslist_prefabs;

	/// <summary>
	/// Shared index into carslist, carslist_number, scalefactor_Array and carslist_prefabs; prev
	/// and next keep it within 0 to 31.
	/// </summary>
	public int car_index;

	public string selectedCar;

	/// <summary>
	/// Set only by checkAndShowFreeCash; gates the free-cash OnGUI button.
	/// </summary>
	public bool showFreeCash;

	/// <summary>
	/// Refreshed by checkPurchasedOrNot at the end of each rebuild; gates tab switching, selling
	/// and the play and buy OnGUI buttons. It stays false until the first Update has built a
	/// vehicle.
	/// </summary>
	public bool carpurchased;

	public Texture empty_texture;

	public UnityEngine.UI.Text totalCoins_Text;

	public UnityEngine.GameObject buyCash_GO;

	public UnityEngine.UI.Text buyCar_Text;

	public GameObject sellCar_Text;

	public UnityEngine.GameObject sellCar_Back;

	public UnityEngine.UI.Text freeBike_Text;

	public UnityEngine.GameObject freeBike_GO;

	public Vector3 delta = Vector3.zero;

	private Vector3 lastPos = Vector3.zero;

	public UnityEngine.GameObject upgradeButtonsObject;

	public UnityEngine.GameObject paintButtonsObject;

	public UnityEngine.GameObject wheelButtonsObject;

	public UnityEngine.GameObject updagradeTabButton;

	public UnityEngine.GameObject wheelsTabButton;

	public UnityEngine.GameObject paintTabButton;

	public UnityEngine.Sprite unselected_img;

	public UnityEngine.Sprite selected_img;

	public UnityEngine.UI.Text UpgradeTab_Text;

	public UnityEngine.UI.Text WheelsTab_Text;

	public UnityEngine.UI.Text PaintTab_Text;

	public UnityEngine.GameObject RateUsPopUp_Android;

	public UnityEngine.GameObject RateUsPopUp_IOS;

	/// <summary>
	/// False asks for a rebuild on the next Update; setSelectedCarPrefab sets it true before
	/// working, and updateCarColor and updateNumberPlateText do nothing while it is false.
	/// </summary>
	public bool carUpdated;

	public UnityEngine.GameObject car_Obj;

	public UnityEngine.UI.Text freeCash_Text;

	public UnityEngine.GameObject freecash_Obj;

	public UnityEngine.GameObject amazonAd;

	public UnityEngine.GameObject InterstitalAd;

	public UnityEngine.GameObject unityVideoAd_Android;

	public UnityEngine.GameObject iInterstitalAd;

	public UnityEngine.GameObject unityVideoAd_IOS;

	private int soundEnabled;

	public UnityEngine.UI.Button nextButton_GO;

	public UnityEngine.UI.Button prevButton_GO;

	/// <summary>
	/// Chosen in Start from the PackageName pref; passed to the ownership lookup and excluded from
	/// selling.
	/// </summary>
	private string freeCarName;

	private bool AndroidPlatform;

	private string androidMode;

	public virtual void Awake()
	{
		// Must be read before checkAndShowAd, because createAndroidAd branches on it.
		androidMode = PlayerPrefs.GetString("AndroidMode", "Google");
		soundEnabled = PlayerPrefs.GetInt("GameSound", 1);
		checkAndShowAd();
		// -1 leaves the frame rate at the platform default.
		Application.targetFrameRate = -1;
	}

	public virtual void Start()
	{
		setGameQualityLevel();
		if (Application.platform == RuntimePlatform.Android)
		{
			AndroidPlatform = true;
		}
		// Any PackageName containing _paid picks the first free vehicle; a missing key reads as
		// NILL and picks the second.
		if (PlayerPrefs.GetString("PackageName", "NILL").Contains("_paid"))
		{
			freeCarName = "VW_Golf";
		}
		else
		{
			freeCarName = "Shelby_GT500KR_Pro_Touring";
		}
		// These lookups must run before any call below, since every later step uses at least one
		// of these scripts.
		wheelupgrade_script = (CarWheelUpgrade_Methods)wheelButtonsObject.GetComponent("CarWheelUpgrade_Methods");
		paintupgrade_script = (CarPaintUpgrade_Methods)paintButtonsObject.GetComponent("CarPaintUpgrade_Methods");
		toastMessage_script = (ShowOrHideToastMessage)toastMessage.GetComponent("ShowOrHideToastMessage");
		toastMessage_script.hideMessage();
		confirmPopUp_Script = (ConfirmPopUp_Script)PopUp_GO.GetComponent("ConfirmPopUp_Script");
		setterAndGetter = (CarUpgradeLevel_SetandGet)setandget_obj.GetComponent("CarUpgradeLevel_SetandGet");
		// Selection is restored before setCarIndex so the index matches the saved name; the
		// vehicle itself is built by the first Update, not here.
		selectedCar = PlayerPrefs.GetString("SelectedCar", "Shelby_GT500KR_Pro_Touring");
		setCarIndex();
		updateTotalCoinsText();
		// carpurchased is still false here, so this only plays the click sound and hides the
		// popup; the panel switch is skipped.
		upgradeTabClicked();
		checkAndShowRateUsPopUp();
		setTabTitles();
		checkAndShowPaintAndWheelsTab();
		setUpgradeTabTitles();
		setBuyCashAndFreeCashPosition();
		setBuyCarPosition();
		setSellCarPosition();
		setBackAndPlayPosition();
		checkAndShowFreeCash();
	}

	public virtual void setGameQualityLevel()
	{
		// Any GameQuality value other than Low or Medium, including an unknown string, gets the
		// high preset. Every branch looks up BloomOptimized on Camera.main, so the main camera
		// must carry that component.
		if (PlayerPrefs.GetString("GameQuality", "Low") == "Low")
		{
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
			QualitySettings.antiAliasing = 0;
			// A limit of 3 drops three mip levels, so a 1024 texture loads at 128.
			QualitySettings.masterTextureLimit = 3;
			Camera.main.GetComponent<global::UnityStandardAssets.ImageEffects.BloomOptimized>().enabled = false;
		}
		else if (PlayerPrefs.GetString("GameQuality", "Low") == "Medium")
		{
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
			QualitySettings.antiAliasing = 4;
			QualitySettings.masterTextureLimit = 3;
			Camera.main.GetComponent<global::UnityStandardAssets.ImageEffects.BloomOptimized>().enabled = false;
		}
		else
		{
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
			QualitySettings.antiAliasing = 8;
			// 0 means full-resolution textures.
			QualitySettings.masterTextureLimit = 0;
			Camera.main.GetComponent<global::UnityStandardAssets.ImageEffects.BloomOptimized>().enabled = false;
		}
	}

	public virtual void checkAndShowAd()
	{
		// An ad spawns when ads are on and the play count is a multiple of 3, including a fresh
		// count of 0.
		if (PlayerPrefs.GetString("ShowAds", "true") == "true" && PlayerPrefs.GetInt("TotalGamesPlayed", 0) % 3 == 0)
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				createAndroidAd();
			}
			else if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				createIOSAd();
			}
			// The reset sits inside the multiple-of-3 branch, so 21 shows an ad and resets to 0,
			// while 22 and 23 pass unchanged until 24.
			if (PlayerPrefs.GetInt("TotalGamesPlayed", 0) > 20)
			{
				PlayerPrefs.SetInt("TotalGamesPlayed", 0);
			}
		}
	}

	public virtual void createIOSAd()
	{
		// Counts 0 to 9 get the interstitial prefab; 10 and above get the video prefab.
		if (PlayerPrefs.GetInt("TotalGamesPlayed", 0) < 10)
		{
			UnityEngine.Object.Instantiate(iInterstitalAd, new Vector3(0f, 0f, 0f), Quaternion.identity);
		}
		else
		{
			UnityEngine.Object.Instantiate(unityVideoAd_IOS, new Vector3(0f, 0f, 0f), Quaternion.identity);
		}
	}

	public virtual void createAndroidAd()
	{
		// Only the default android mode can get the interstitial; any other mode gets the video
		// prefab whatever the count.
		if (androidMode == "Google" && PlayerPrefs.GetInt("TotalGamesPlayed", 0) < 10)
		{
			UnityEngine.Object.Instantiate(InterstitalAd, new Vector3(0f, 0f, 0f), Quaternion.identity);
		}
		else
		{
			UnityEngine.Object.Instantiate(unityVideoAd_Android, new Vector3(0f, 0f, 0f), Quaternion.identity);
		}
	}

	public virtual void checkAndShowFreeCash()
	{
		// On first run the current local time is saved as text, so the first check sees an age
		// near zero.
		string text = PlayerPrefs.GetString("GameInstalledDate", "NILL");
		if (text == "NILL")
		{
			DateTime dateTime = DateTime.Now;
			string text2 = dateTime.ToString();
			text = text2;
			PlayerPrefs.SetString("GameInstalledDate", text);
		}
		DateTime result = default(DateTime);
		DateTime now = DateTime.Now;
		// If parsing fails, result keeps its minimum value, making the elapsed time huge and
		// showing free cash.
		DateTime.TryParse(text, out result);
		long seconds = (long)(now - result).TotalSeconds;
		// Android in the default mode shows free cash at once; elsewhere it waits 90000 seconds,
		// which is 25 hours after the first run.
		if ((AndroidPlatform && androidMode == "Google") || seconds > 90000)
		{
			showFreeCash = true;
			freecash_Obj.SetActive(true);
		}
	}

	public virtual void setBackAndPlayPosition()
	{
		freeBike_Text.text = getTextByLength(Language.Get("FREE"), 12);
	}

	/// <summary>
	/// Strings shorter than the limit pass through; otherwise the result is exactly maxlength long:
	/// a 12-character label with limit 9 becomes its first 8 characters plus a dot. A label exactly
	/// at the limit is also cut, to limit - 1 characters plus the dot.
	/// </summary>
	public virtual string getTextByLength(string text, int maxlength)
	{
		if (text.Length < maxlength)
		{
			return text;
		}
		return text.Substring(0, maxlength - 1) + ".";
	}

	public virtual void setSellCarPosition()
	{
		// Both sizes use integer division; on 1200 by 720 btnwidth is 200 and btnheight 60, so the
		// backing becomes 120 by 36.
		int btnwidth = Screen.width / 6;
		float btnheight = Screen.height / 12;
		// Font size is 1.2 percent of the width, truncated: 1200 gives 14. The text and backing
		// objects need legacy GUIText and GUITexture components.
		sellCar_Text.GetComponent<GUIText>().fontSize = (int)(Screen.width * 0.012f);
		sellCar_Text.GetComponent<GUIText>().text = getTextByLength(Language.Get("SELL_CAR"), 12);
		sellCar_Back.GetComponent<GUITexture>().pixelInset = new UnityEngine.Rect(0f, 0f, 0.6f * btnwidth, 0.6f * btnheight);
	}

	public virtual void setBuyCarPosition()
	{
		buyCar_Text.text = getTextByLength(Language.Get("BUY_CAR"), 12);
	}

	public virtual void setBuyCashAndFreeCashPosition()
	{
		freeCash_Text.text = getTextByLength(Language.Get("FREE_CASH"), 12);
	}

	public virtual void setTabTitles()
	{
		UpgradeTab_Text.text = getTextByLength(Language.Get("UPGRADE"), 12);
		WheelsTab_Text.text = getTextByLength(Language.Get("WHEELS"), 12);
		PaintTab_Text.text = getTextByLength(Language.Get("PAINT"), 12);
	}

	public virtual void setUpgradeTabTitles()
	{
		// Upgrade labels get a limit of 9 rather than the 12 used for tabs and buttons.
		accelupgrade_text.text = getTextByLength(Language.Get("ACCELERATION"), 9);
		speedupgrade_text.text = getTextByLength(Language.Get("SPEED"), 9);
		handupgrade_text.text = getTextByLength(Language.Get("HANDLING"), 9);
		brakeupgrade_text.text = getTextByLength(Language.Get("BRAKE"), 9);
	}

	public virtual void checkAndShowRateUsPopUp()
	{
		// All three must hold: not yet rated, coins above the required threshold, and more than
		// two games played. TotalCoins defaults to 10000 here but to 0 elsewhere in this class, so
		// with no saved coins this test treats the player as holding 10000.
		if (PlayerPrefs.GetInt("RateUs", 0) == 0 && PlayerPrefs.GetInt("TotalCoins", 10000) > PlayerPrefs.GetInt("RateUsCashRequired", 0) && PlayerPrefs.GetInt("TotalGamesPlayed", 0) > 2)
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				UnityEngine.Object.Instantiate(RateUsPopUp_Android, Vector3.one, Quaternion.identity);
			}
			else if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				UnityEngine.Object.Instantiate(RateUsPopUp_IOS, Vector3.one, Quaternion.identity);
			}
		}
	}

	public virtual void setCarIndex()
	{
		// Linear search by name; if nothing matches, car_index keeps its previous value while
		// selectedCar keeps the unmatched name.
		for (int i = 0; i < carslist.Length; i++)
		{
			if (selectedCar == carslist[i])
			{
				car_index = i;
				break;
			}
		}
	}

	public virtual void setInputFieldDefaultText()
	{
		// Loads the saved plate text, or the per-vehicle default. updateNumberPlateText then
		// writes the field back under the same key, so a default is saved on first view.
		inputfieldtext.text = PlayerPrefs.GetString(carslist[car_index] + "_number", carslist_number[car_index]);
		updateNumberPlateText();
	}

	public virtual void setSelectedCarPrefab()
	{
		// Update calls this every frame; the flag makes it a one-time rebuild per request.
		if (carUpdated)
		{
			return;
		}
		carUpdated = true;
		// Only an active previous vehicle is destroyed; Destroy takes effect at the end of the
		// frame.
		if (selectedCar_GameObject.activeInHierarchy)
		{
			UnityEngine.Object.Destroy(selectedCar_GameObject);
		}
		// Spawned with a 225 degree yaw and then parented, so the yaw is kept relative to the
		// world while the position snaps to car_Obj.
		selectedCar_GameObject = (GameObject)UnityEngine.Object.Instantiate(carslist_prefabs[car_index], carposition, Quaternion.Euler(0f, 225f, 0f));
		selectedCar_GameObject.transform.SetParent(car_Obj.gameObject.transform);
		selectedCar_GameObject.transform.localPosition = Vector3.zero;
		// Runs after spawning because it looks up plate objects by tag on the new vehicle.
		setInputFieldDefaultText();
		wheelupgrade_script.checkAndUnlockWheels(carslist[car_index]);
		paintupgrade_script.checkAndUnlockPaint(carslist[car_index]);
		updateCarColor();
		updateCarWheel();
		showOrHideNextPrevButton();
		updateCarPropertiesBar();
		updateCoinsRequiredText();
		// Runs last and sets carpurchased for the new vehicle, which decides the lock, price and
		// upgrade visibility.
		checkPurchasedOrNot();
	}

	public virtual void updateCoinsRequiredText()
	{
		updateAccelCoinsRequiredText();
		updateSpeedCoinsRequiredText();
		updateHandCoinsRequiredText();
		updateBrakeCoinsRequiredText();
	}

	public virtual void updateAccelCoinsRequiredText()
	{
		string accelerationUpgradeCoinsRequired = setterAndGetter.getAccelerationUpgradeCoinsRequired(selectedCar);
		// "MAX" is the sentinel for a fully upgraded stat: the cost container is deactivated and
		// the button disabled; any other value is shown as the cost.
		if (accelerationUpgradeCoinsRequired == "MAX")
		{
			accelupgrade_reqcoinstext.transform.parent.gameObject.SetActive(false);
			accelupgrade_button.interactable = false;
		}
		else
		{
			accelupgrade_reqcoinstext.transform.parent.gameObject.SetActive(true);
			accelupgrade_button.interactable = true;
			accelupgrade_reqcoinstext.text = accelerationUpgradeCoinsRequired;
		}
	}

	public virtual void updateSpeedCoinsRequiredText()
	{
		// Same MAX sentinel handling as acceleration, for the speed stat.
		string speedUpgradeCoinsRequired = setterAndGetter.getSpeedUpgradeCoinsRequired(selectedCar);
		if (speedUpgradeCoinsRequired == "MAX")
		{
			speedupgrade_reqcoinstext.transform.parent.gameObject.SetActive(false);
			speedupgrade_button.interactable = false;
		}
		else
		{
			speedupgrade_reqcoinstext.transform.parent.gameObject.SetActive(true);
			speedupgrade_button.interactable = true;
			speedupgrade_reqcoinstext.text = speedUpgradeCoinsRequired;
		}
	}

	public virtual void updateHandCoinsRequiredText()
	{
		string handlingUpgradeCoinsRequired = setterAndGetter.getHandlingUpgradeCoinsRequired(selectedCar);
		if (handlingUpgradeCoinsRequired == "MAX")
		{
			handupgrade_reqcoinstext.transform.parent.gameObject.SetActive(false);
			handupgrade_button.interactable = false;
		}
		else
		{
			handupgrade_reqcoinstext.transform.parent.gameObject.SetActive(true);
			handupgrade_button.interactable = true;
			handupgrade_reqcoinstext.text = handlingUpgradeCoinsRequired;
		}
	}

	public virtual void updateBrakeCoinsRequiredText()
	{
		string brakeUpgradeCoinsRequired = setterAndGetter.getBrakeUpgradeCoinsRequired(selectedCar);
		if (brakeUpgradeCoinsRequired == "MAX")
		{
			brakeupgrade_reqcoinstext.transform.parent.gameObject.SetActive(false);
			brakeupgrade_button.interactable = false;
		}
		else
		{
			brakeupgrade_reqcoinstext.transform.parent.gameObject.SetActive(true);
			brakeupgrade_button.interactable = true;
			brakeupgrade_reqcoinstext.text = brakeUpgradeCoinsRequired;
		}
	}

	public virtual void updateCarPropertiesBar()
	{
		// Integer division, then float: 1200 px gives barwidth 300 and barheight about 21.43.
		barwidth = Screen.width / 4;
		barheight = barwidth / 14;
		updateAccelBar();
		updateSpeedBar();
		updateHandBar();
		updateBrakeBar();
	}

	public virtual void updateAccelBar()
	{
		float accelerationBarWidth = setterAndGetter.getAccelerationBarWidth(selectedCar);
		// The fraction comes from setterAndGetter; Image.fillAmount clamps it to 0 to 1.
		accleration_bar.fillAmount = accelerationBarWidth;
	}

	public virtual void updateSpeedBar()
	{
		float speedBarWidth = setterAndGetter.getSpeedBarWidth(selectedCar);
		speed_bar.fillAmount = speedBarWidth;
	}

	public virtual void updateHandBar()
	{
		float handlingBarWidth = setterAndGetter.getHandlingBarWidth(selectedCar);
		handling_bar.fillAmount = handlingBarWidth;
	}

	public virtual void updateBrakeBar()
	{
		float brakeBarWidth = setterAndGetter.getBrakeBarWidth(selectedCar);
		brake_bar.fillAmount = brakeBarWidth;
	}

	public virtual void updateTotalCoinsText()
	{
		totalCoins_Text.text = string.Empty + PlayerPrefs.GetInt("TotalCoins", 0);
	}

	public virtual void upgradeTabClicked()
	{
		playClickSound();
		confirmPopUp_Script.hidePopUp();
		// The click sound and popup hide happen even for an unowned vehicle; only the panel and
		// tab switch are skipped.
		if (!carpurchased)
		{
			return;
		}
		upgradeButtonsObject.SetActive(true);
		paintButtonsObject.SetActive(false);
		wheelButtonsObject.SetActive(false);
		// Tab images are fetched each call; exactly one tab gets selected_img.
		UnityEngine.UI.Image upgradeTabImage = (UnityEngine.UI.Image)updagradeTabButton.gameObject.GetComponent(typeof(UnityEngine.UI.Image));
		upgradeTabImage.sprite = selected_img;
		UnityEngine.UI.Image wheelsTabImage = (UnityEngine.UI.Image)wheelsTabButton.gameObject.GetComponent(typeof(UnityEngine.UI.Image));
		wheelsTabImage.sprite = unselected_img;
		UnityEngine.UI.Image paintTabImage = (UnityEngine.UI.Image)paintTabButton.gameObject.GetComponent(typeof(UnityEngine.UI.Image));
		paintTabImage.sprite = unselected_img;
	}

	public virtual void paintTabClicked()
	{
		playClickSound();
		confirmPopUp_Script.hidePopUp();
		if (!carpurchased)
		{
			return;
		}
		// Same pattern as the upgrade tab, with only the paint panel active.
		upgradeButtonsObject.SetActive(false);
		paintButtonsObject.SetActive(true);
		wheelButtonsObject.SetActive(false);
		UnityEngine.UI.Image upgradeTabImage = (UnityEngine.UI.Image)updagradeTabButton.gameObject.GetComponent(typeof(UnityEngine.UI.Image));
		upgradeTabImage.sprite = unselected_img;
		UnityEngine.UI.Image wheelsTabImage = (UnityEngine.UI.Image)wheelsTabButton.gameObject.GetComponent(typeof(UnityEngine.UI.Image));
		wheelsTabImage.sprite = unselected_img;
		UnityEngine.UI.Image paintTabImage = (UnityEngine.UI.Image)paintTabButton.gameObject.GetComponent(typeof(UnityEngine.UI.Image));
		paintTabImage.sprite = selected_img;
	}

	public virtual void wheelTabClicked()
	{
		playClickSound();
		confirmPopUp_Script.hidePopUp();
		if (!carpurchased)
		{
			return;
		}
		// Same pattern, with only the wheel panel active.
		upgradeButtonsObject.SetActive(false);
		paintButtonsObject.SetActive(false);
		wheelButtonsObject.SetActive(true);
		UnityEngine.UI.Image upgradeTabImage = (UnityEngine.UI.Image)updagradeTabButton.gameObject.GetComponent(typeof(UnityEngine.UI.Image));
		upgradeTabImage.sprite = unselected_img;
		UnityEngine.UI.Image wheelsTabImage = (UnityEngine.UI.Image)wheelsTabButton.gameObject.GetComponent(typeof(UnityEngine.UI.Image));
		wheelsTabImage.sprite = selected_img;
		UnityEngine.UI.Image paintTabImage = (UnityEngine.UI.Image)paintTabButton.gameObject.GetComponent(typeof(UnityEngine.UI.Image));
		paintTabImage.sprite = unselected_img;
	}

	/// <summary>
	/// Must be run with StartCoroutine; the toast shows, gets its text, waits 1.5 seconds of scaled
	/// time, then hides.
	/// </summary>
	public virtual IEnumerator showInsufficientCoinsMessage()
	{
		toastMessage_script.showMessage();
		toastMessage.gameObject.GetComponent<GUIText>().text = getTextByLength(Language.Get("INSUFFICIENT_CASH"), 50);
		yield return new WaitForSeconds(1.5f);
		toastMessage_script.hideMessage();
	}

	/// <summary>
	/// Leaves the toast text unchanged, so it shows whatever text was set last.
	/// </summary>
	public virtual IEnumerator showFullyUpgradedMessage()
	{
		toastMessage_script.showMessage();
		yield return new WaitForSeconds(1.5f);
		toastMessage_script.hideMessage();
	}

	public virtual void setColor1()
	{
		// Only saves the paint index; Update's per-frame updateCarColor call applies it on the
		// next frame.
		PlayerPrefs.SetInt(carslist[car_index] + "_color", 0);
	}

	public virtual void setColor2()
	{
		PlayerPrefs.SetInt(carslist[car_index] + "_color", 1);
	}

	public virtual void setColor3()
	{
		PlayerPrefs.SetInt(carslist[car_index] + "_color", 2);
	}

	public virtual void setColor4()
	{
		PlayerPrefs.SetInt(carslist[car_index] + "_color", 3);
	}

	public virtual void setColor5()
	{
		PlayerPrefs.SetInt(carslist[car_index] + "_color", 4);
	}

	public virtual void setColor6()
	{
		PlayerPrefs.SetInt(carslist[car_index] + "_color", 5);
	}

	public virtual void setColor7()
	{
		PlayerPrefs.SetInt(carslist[car_index] + "_color", 6);
	}

	public virtual void setColor8()
	{
		PlayerPrefs.SetInt(carslist[car_index] + "_color", 7);
	}

	public virtual void setColor9()
	{
		PlayerPrefs.SetInt(carslist[car_index] + "_color", 8);
	}

	public virtual void setWheel1()
	{
		// Saves the wheel index and rebuilds at once, because wheels are not refreshed every
		// frame.
		PlayerPrefs.SetInt(carslist[car_index] + "_wheel", 0);
		updateCarWheel();
	}

	public virtual void setWheel2()
	{
		PlayerPrefs.SetInt(carslist[car_index] + "_wheel", 1);
		updateCarWheel();
	}

	public virtual void setWheel3()
	{
		PlayerPrefs.SetInt(carslist[car_index] + "_wheel", 2);
		updateCarWheel();
	}

	public virtual void setWheel4()
	{
		PlayerPrefs.SetInt(carslist[car_index] + "_wheel", 3);
		updateCarWheel();
	}

	public virtual void setWheel5()
	{
		PlayerPrefs.SetInt(carslist[car_index] + "_wheel", 4);
		updateCarWheel();
	}

	public virtual void setWheel6()
	{
		PlayerPrefs.SetInt(carslist[car_index] + "_wheel", 5);
		updateCarWheel();
	}

	public virtual void setWheel7()
	{
		PlayerPrefs.SetInt(carslist[car_index] + "_wheel", 6);
		updateCarWheel();
	}

	public virtual void setWheel8()
	{
		PlayerPrefs.SetInt(carslist[car_index] + "_wheel", 7);
		updateCarWheel();
	}

	public virtual void setWheel9()
	{
		PlayerPrefs.SetInt(carslist[car_index] + "_wheel", 8);
		updateCarWheel();
	}

	public virtual void updateCarWheel()
	{
		// Bikes have no swappable wheels, so they are skipped entirely.
		if (!(selectedCar == "Vintage_Bike") && !(selectedCar == "Sports_Bike"))
		{
			int wheelIndex = PlayerPrefs.GetInt(carslist[car_index] + "_wheel", 0);
			float wheelScale = scalefactor_Array[car_index];
			// Each tag needs at least one active object, or the Length - 1 index below throws.
			UnityEngine.GameObject[] frTiers = GameObject.FindGameObjectsWithTag("CarTier_FR");
			UnityEngine.GameObject[] rlTiers = GameObject.FindGameObjectsWithTag("CarTier_RL");
			UnityEngine.GameObject[] rrTiers = GameObject.FindGameObjectsWithTag("CarTier_RR");
			UnityEngine.GameObject[] flTiers = GameObject.FindGameObjectsWithTag("CarTier_FL");
			// Positions of the last match for each corner are captured before destroying, so the
			// new wheels take the old wheels' places.
			Vector3 frLocalPosition = frTiers[frTiers.Length - 1].transform.localPosition;
			Vector3 rlLocalPosition = rlTiers[rlTiers.Length - 1].transform.localPosition;
			Vector3 rrLocalPosition = rrTiers[rrTiers.Length - 1].transform.localPosition;
			Vector3 flLocalPosition = flTiers[flTiers.Length - 1].transform.localPosition;
			Vector3 frPosition = frTiers[frTiers.Length - 1].transform.position;
			Vector3 rlPosition = rlTiers[rlTiers.Length - 1].transform.position;
			Vector3 rrPosition = rrTiers[rrTiers.Length - 1].transform.position;
			Vector3 flPosition = flTiers[flTiers.Length - 1].transform.position;
			for (int i = 0; i < frTiers.Length; i++)
			{
				UnityEngine.Object.Destroy(frTiers[i].gameObject);
			}
			for (int j = 0; j < flTiers.Length; j++)
			{
				UnityEngine.Object.Destroy(flTiers[j].gameObject);
			}
			for (int k = 0; k < rrTiers.Length; k++)
			{
				UnityEngine.Object.Destroy(rrTiers[k].gameObject);
			}
			for (int l = 0; l < rlTiers.Length; l++)
			{
				UnityEngine.Object.Destroy(rlTiers[l].gameObject);
			}
			// Each new wheel is parented with its world position kept, then its local position,
			// scale and rotation are overwritten; the per-corner yaws are 195, 0, 180 and 15.
			GameObject frWheel = (GameObject)UnityEngine.Object.Instantiate(carTiersPrefabs[wheelIndex], frPosition, Quaternion.Euler(0f, 0f, 0f));
			frWheel.transform.parent = selectedCar_GameObject.gameObject.transform;
			frWheel.transform.localScale = new Vector3(wheelScale, wheelScale, wheelScale);
			frWheel.transform.localPosition = frLocalPosition;
			frWheel.transform.localRotation = Quaternion.Euler(0f, 195f, 0f);
			// Re-tagging lets the next wheel change find and replace these wheels.
			frWheel.tag = "CarTier_FR";
			GameObject rlWheel = (GameObject)UnityEngine.Object.Instantiate(carTiersPrefabs[wheelIndex], rlPosition, Quaternion.Euler(0f, 0f, 0f));
			rlWheel.transform.parent = selectedCar_GameObject.gameObject.transform;
			rlWheel.transform.localScale = new Vector3(wheelScale, wheelScale, wheelScale);
			rlWheel.transform.localPosition = rlLocalPosition;
			rlWheel.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
			rlWheel.tag = "CarTier_RL";
			GameObject rrWheel = (GameObject)UnityEngine.Object.Instantiate(carTiersPrefabs[wheelIndex], rrPosition, Quaternion.Euler(0f, 0f, 0f));
			rrWheel.transform.parent = selectedCar_GameObject.gameObject.transform;
			rrWheel.transform.localScale = new Vector3(wheelScale, wheelScale, wheelScale);
			rrWheel.transform.localPosition = rrLocalPosition;
			rrWheel.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
			rrWheel.tag = "CarTier_RR";
			GameObject flWheel = (GameObject)UnityEngine.Object.Instantiate(carTiersPrefabs[wheelIndex], flPosition, Quaternion.Euler(0f, 0f, 0f));
			flWheel.transform.parent = selectedCar_GameObject.gameObject.transform;
			flWheel.transform.localScale = new Vector3(wheelScale, wheelScale, wheelScale);
			flWheel.transform.localPosition = flLocalPosition;
			flWheel.transform.localRotation = Quaternion.Euler(0f, 15f, 0f);
			flWheel.tag = "CarTier_FL";
			wheelupgrade_script.updateWheelTiles();
		}
	}

	public virtual void updateCarColor()
	{
		// Called every frame from Update, so a saved paint index shows without an explicit
		// refresh.
		if (carUpdated && !(selectedCar == "Vintage_Bike") && !(selectedCar == "Sports_Bike"))
		{
			int paintIndex = PlayerPrefs.GetInt(carslist[car_index] + "_color", 0);
			// A CarBody-tagged object must exist, or the GetComponent call throws; only a missing
			// UpdateCarPaint component is tolerated.
			GameObject carBody = GameObject.FindGameObjectWithTag("CarBody");
			UpdateCarPaint updateCarPaint = (UpdateCarPaint)carBody.GetComponent("UpdateCarPaint");
			if (updateCarPaint)
			{
				// Each listed index picks the material slot method that matches its model; any
				// index not listed falls to the zero-position method.
				if (car_index == 6 || car_index == 14)
				{
					updateCarPaint.updateCarPaintMaterialAtFourPosition(carPaintMaterials[paintIndex], carTrimPaintMaterials[paintIndex]);
				}
				else if (car_index == 26 || car_index == 9 || car_index == 20)
				{
					updateCarPaint.updateCarPaintMaterialAtZeroPosition(carPaintMaterials[paintIndex], carTrimPaintMaterials[paintIndex]);
				}
				else if (car_index == 17)
				{
					updateCarPaint.updateCarPaintMaterialAtOnePosition(carPaintMaterials[paintIndex], carTrimPaintMaterials[paintIndex]);
				}
				else if (car_index == 10 || car_index == 18)
				{
					updateCarPaint.updateCarPaintMaterialAtThreePosition(carPaintMaterials[paintIndex], carTrimPaintMaterials[paintIndex]);
				}
				else if (car_index == 25 || car_index == 21 || car_index == 5)
				{
					updateCarPaint.updateCarPaintMaterialAtFivePosition(carPaintMaterials[paintIndex], carTrimPaintMaterials[paintIndex]);
				}
				else if (car_index == 31)
				{
					updateCarPaint.updateCarPaintMaterialForFormulaOne(carPaintMaterials[paintIndex], carTrimPaintMaterials[paintIndex]);
				}
				else
				{
					updateCarPaint.updateCarPaintMaterialAtZeroPosition(carPaintMaterials[paintIndex], carTrimPaintMaterials[paintIndex]);
				}
				paintupgrade_script.updatePaintTiles();
			}
		}
	}

	public virtual void showOrHideNextPrevButton()
	{
		// Bounds are index 0 and carslist.Length - 1, which is 31.
		if (car_index == 0)
		{
			prevButton_GO.interactable = false;
			nextButton_GO.interactable = true;
		}
		else if (car_index == carslist.Length - 1)
		{
			prevButton_GO.interactable = true;
			nextButton_GO.interactable = false;
		}
		else
		{
			prevButton_GO.interactable = true;
			nextButton_GO.interactable = true;
		}
	}

	public virtual void prevCarButtonClicked()
	{
		// At index 0 nothing changes, yet the selection is still saved and the buttons refreshed.
		if (car_index > 0)
		{
			car_index--;
			selectedCar = carslist[car_index];
			// Clearing the flag and calling the rebuild right away builds the new vehicle in this
			// call rather than on the next Update.
			carUpdated = false;
			setSelectedCarPrefab();
		}
		saveCarSelected();
		showOrHideNextPrevButton();
		confirmPopUp_Script.hidePopUp();
		checkAndShowPaintAndWheelsTab();
	}

	public virtual void checkAndShowPaintAndWheelsTab()
	{
		// Bikes force the upgrade tab and hide the wheel and paint tabs; upgradeTabClicked plays
		// the click sound again.
		if (selectedCar == "Vintage_Bike" || selectedCar == "Sports_Bike")
		{
			upgradeTabClicked();
			wheelsTabButton.SetActive(false);
			paintTabButton.SetActive(false);
		}
		else
		{
			wheelsTabButton.SetActive(true);
			paintTabButton.SetActive(true);
		}
	}

	public virtual void nextCarButtonClicked()
	{
		// Mirror of prevCarButtonClicked; at index 31 only the save and refresh happen.
		if (car_index < carslist.Length - 1)
		{
			car_index++;
			selectedCar = carslist[car_index];
			carUpdated = false;
			setSelectedCarPrefab();
		}
		saveCarSelected();
		showOrHideNextPrevButton();
		confirmPopUp_Script.hidePopUp();
		checkAndShowPaintAndWheelsTab();
	}

	public virtual void carPurchaseConfirm()
	{
		int @int = PlayerPrefs.GetInt("TotalCoins", 0);
		int carPrice = setterAndGetter.getCarPrice(selectedCar);
		// A balance equal to the price succeeds and leaves 0; e.g. 12000 coins and a price of
		// 10000 save 2000.
		if (@int < carPrice)
		{
			string message = Language.Get("INSUFFICIENT_CASH_MESSAGE");
			// The second argument is the action tag passed to the popup for its confirm button.
			confirmPopUp_Script.showPopUp(message, "BuyCash");
		}
		else
		{
			@int -= carPrice;
			PlayerPrefs.SetInt("TotalCoins", @int);
			updateTotalCoinsText();
			setterAndGetter.setCarAsPurchased(selectedCar);
			// Clearing the flag before the rebuild makes it run again, so the lock and price UI
			// update to owned.
			carUpdated = false;
			setSelectedCarPrefab();
		}
	}

	public virtual void carPurchaseClicked()
	{
		int carPrice = setterAndGetter.getCarPrice(selectedCar);
		string message = Language.Get("BUY_CAR_MESSAGE");
		// Every "1" character in the localized text is replaced: "Buy for 1?" with price 2500
		// becomes "Buy for 2500 ?".
		message = message.Replace("1", carPrice + " ");
		confirmPopUp_Script.showPopUp(message, "BuyCar");
	}

	public virtual void sellCarClicked()
	{
		// The popup message is only the selling price as a number.
		if (carpurchased && selectedCar != freeCarName)
		{
			confirmPopUp_Script.showPopUp(string.Empty + setterAndGetter.getCarSellingPrice(selectedCar), "SellCar");
		}
	}

	public virtual void sellCarConfirm()
	{
		// Ownership and the free-vehicle rule are checked only in sellCarClicked, not here.
		int @int = PlayerPrefs.GetInt("TotalCoins", 0);
		int carSellingPrice = setterAndGetter.getCarSellingPrice(selectedCar);
		@int += carSellingPrice;
		PlayerPrefs.SetInt("TotalCoins", @int);
		updateTotalCoinsText();
		setterAndGetter.setCarAsSold(selectedCar);
		carUpdated = false;
		setSelectedCarPrefab();
	}

	public virtual void checkPurchasedOrNot()
	{
		carpurchased = setterAndGetter.getCarPurchasedOrNot(selectedCar, freeCarName);
		// Three states: an unowned first bike offers the free-bike button, an owned vehicle shows
		// play and upgrades with blue neon, and any other unowned vehicle shows its price with red
		// neon.
		if (selectedCar == "Vintage_Bike" && !carpurchased)
		{
			freeBike_GO.gameObject.SetActive(true);
			playButton_Obj.gameObject.SetActive(false);
			carprice_obj.gameObject.SetActive(false);
			lockcar_img.SetActive(true);
			hideUpgradeCoinsRequired();
			setRedRampNeon();
			upgrade_GameObjects.gameObject.SetActive(false);
		}
		else if (carpurchased)
		{
			freeBike_GO.gameObject.SetActive(false);
			showUpgradeCoinsRequired();
			lockcar_img.SetActive(false);
			carprice_obj.gameObject.SetActive(false);
			playButton_Obj.gameObject.SetActive(true);
			setBlueRampNeon();
			upgrade_GameObjects.gameObject.SetActive(true);
		}
		else
		{
			freeBike_GO.gameObject.SetActive(false);
			carprice.text = string.Empty + setterAndGetter.getCarPrice(selectedCar);
			carprice_obj.gameObject.SetActive(true);
			playButton_Obj.gameObject.SetActive(false);
			lockcar_img.SetActive(true);
			hideUpgradeCoinsRequired();
			setRedRampNeon();
			upgrade_GameObjects.gameObject.SetActive(false);
		}
	}

	public virtual void updateNumberPlateText()
	{
		// Runs every frame from Update, so the input text is saved and pushed to the plates
		// continuously while a vehicle is built.
		if (carUpdated)
		{
			fnumberPlate = null;
			rnumberPlate = null;
			string text = inputfieldtext.text;
			PlayerPrefs.SetString(carslist[car_index] + "_number", text);
			// Plates are looked up by tag each time because the vehicle object is replaced on each
			// rebuild.
			fnumberPlate = GameObject.FindGameObjectWithTag("FrontNumberPlateText");
			if (fnumberPlate)
			{
				UpdateCarNumber frontCarNumber = (UpdateCarNumber)fnumberPlate.GetComponent("UpdateCarNumber");
				if (frontCarNumber)
				{
					frontCarNumber.updateNumber(text);
				}
			}
			rnumberPlate = GameObject.FindGameObjectWithTag("RearNumberPlateText");
			if (rnumberPlate)
			{
				// Only the rear plate of these two indices is split into two lines; the front
				// plate always gets the raw text.
				if (car_index == 15 || car_index == 28)
				{
					text = getNumberAfterSplit(text);
				}
				UpdateCarNumber rearCarNumber = (UpdateCarNumber)rnumberPlate.GetComponent("UpdateCarNumber");
				if (rearCarNumber)
				{
					rearCarNumber.updateNumber(text);
				}
			}
		}
	}

	public virtual void Update()
	{
		// The rebuild runs first so the plate and paint calls see carUpdated true in the same
		// frame.
		setSelectedCarPrefab();
		updateNumberPlateText();
		updateCarColor();
		// Unity maps the Android back button to Escape.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			backButtonClicked();
		}
	}

	public virtual string getNumberAfterSplit(string num)
	{
		// Text longer than six characters breaks after the sixth: "ABCDEFGH" becomes "ABCDEF", a
		// newline, then "GH"; six or fewer pass unchanged.
		if (num.Length > 6)
		{
			int lettersLeft = num.Length - 6;
			string firstPart = num.Substring(0, 6);
			string lastPart = num.Substring(6, lettersLeft);
			num = firstPart + "\n" + lastPart;
		}
		return num;
	}

	public virtual void setBlueRampNeon()
	{
		ramp_neon.gameObject.GetComponent<Renderer>().material = blue_neon;
	}

	public virtual void setRedRampNeon()
	{
		ramp_neon.gameObject.GetComponent<Renderer>().material = red_neon;
	}

	public virtual void hideUpgradeCoinsRequired()
	{
		// Toggles only the Text components; the parent containers that the MAX check deactivates
		// stay as they are, so a maxed stat stays hidden.
		accelupgrade_reqcoinstext.enabled = false;
		speedupgrade_reqcoinstext.enabled = false;
		handupgrade_reqcoinstext.enabled = false;
		brakeupgrade_reqcoinstext.enabled = false;
	}

	public virtual void showUpgradeCoinsRequired()
	{
		accelupgrade_reqcoinstext.enabled = true;
		speedupgrade_reqcoinstext.enabled = true;
		handupgrade_reqcoinstext.enabled = true;
		brakeupgrade_reqcoinstext.enabled = true;
	}

	public virtual void saveCarSelected()
	{
		// Written on every prev or next tap, even when the index did not move.
		PlayerPrefs.SetString("SelectedCar", selectedCar);
	}

	public virtual void buyCashClicked()
	{
		// The outer test excludes Android in the one non-default mode; the inner branches act only
		// for Android in the default mode or for iPhone, so other platforms do nothing.
		if (!((Application.platform == RuntimePlatform.Android) && !(androidMode != "Amazon")))
		{
			if (Application.platform == RuntimePlatform.Android && androidMode == "Google")
			{
				// The target scene name is stored in PlayerPrefs before switching to the Loading
				// scene.
				PlayerPrefs.SetString("LoadLevel", "BillingImplementationExample");
				Application.LoadLevel("Loading");
			}
			else if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				PlayerPrefs.SetString("LoadLevel", "BillingExample_IOS");
				Application.LoadLevel("Loading");
			}
		}
	}

	public virtual void freeCashClicked()
	{
		PlayerPrefs.SetString("LoadLevel", "FreeCash");
		Application.LoadLevel("Loading");
	}

	public virtual void backButtonClicked()
	{
		PlayerPrefs.SetString("LoadLevel", "HomeScreen");
		Application.LoadLevel("Loading");
	}

	public virtual void playButtonClicked()
	{
		PlayerPrefs.SetString("LoadLevel", "SelectGameType");
		Application.LoadLevel("Loading");
	}

	public virtual void freeBikeClicked()
	{
		// Leads to the same FreeCash scene as freeCashClicked.
		PlayerPrefs.SetString("LoadLevel", "FreeCash");
		Application.LoadLevel("Loading");
	}

	public virtual void playClickSound()
	{
		// Needs an AudioSource on this GameObject.
		if (soundEnabled == 1)
		{
			GetComponent<AudioSource>().Play();
		}
	}

	/// <summary>
	/// Invisible immediate-mode buttons sized to a sixth of the screen width. On a 1200 px width:
	/// btnwidth is 200, btnheight is 66 (integer division), and btnmargin is 40.
	/// </summary>
	public virtual void OnGUI()
	{
		// A clear background with empty_texture leaves the buttons drawn only as hit areas over
		// the screen art.
		GUI.backgroundColor = Color.clear;
		int btnwidth = Screen.width / 6;
		float btnheight = btnwidth / 3;
		float btnmargin = btnwidth / 5;
		// Back sits bottom left: on 1200 by 720 its left edge is 20 and its top 615.
		if (GUI.Button(new UnityEngine.Rect(btnmargin / 2f, Screen.height * 0.9f - btnheight / 2f, btnwidth, btnheight), empty_texture))
		{
			playClickSound();
			backButtonClicked();
		}
		// Play mirrors back at the bottom right, and only for an owned vehicle.
		if (carpurchased && GUI.Button(new UnityEngine.Rect(Screen.width - btnwidth - btnmargin / 2f, Screen.height * 0.9f - btnheight / 2f, btnwidth, btnheight), empty_texture))
		{
			playClickSound();
			playButtonClicked();
		}
		if (!carpurchased && !freeBike_GO.activeInHierarchy)
		{
			// Buy appears top centre for an unowned vehicle unless the free-bike offer is showing;
			// at 1200 by 720 it starts at 500, 180.
			if (GUI.Button(new UnityEngine.Rect(Screen.width / 2 - btnwidth / 2, 0.25f * Screen.height, btnwidth, 0.8f * btnheight), empty_texture))
			{
				playClickSound();
				carPurchaseClicked();
			}
		}
		if (freeBike_GO.activeInHierarchy && GUI.Button(new UnityEngine.Rect(Screen.width * 0.75f + btnwidth / 4, Screen.height * 0.76f - btnheight, btnwidth, 0.8f * btnheight), empty_texture))
		{
			playClickSound();
			freeBikeClicked();
		}
		// The buy-cash area sits top right, drawn on every frame; free cash takes the matching
		// top-left spot when enabled.
		if (GUI.Button(new UnityEngine.Rect(Screen.width - btnwidth, 0f, btnwidth, 0.6f * btnheight), empty_texture))
		{
			playClickSound();
			buyCashClicked();
		}
		if (showFreeCash && GUI.Button(new UnityEngine.Rect(0f, 0f, btnwidth, 0.6f * btnheight), empty_texture))
		{
			playClickSound();
			freeCashClicked();
		}
	}
}
