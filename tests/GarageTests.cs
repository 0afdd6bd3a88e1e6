/*
 * Drives the garage scene: car browsing, buying and selling pop-ups, upgrade, wheel and paint
 * tiles, number plates, tabs, start-up settings and navigation. Each test seeds PlayerPrefs, then
 * opens the scene through Open and sends host command strings that press a handler, click at
 * screen coordinates or advance frames. Results are read back from prefs, active flags, UI texts
 * and materials. When Open gets no car, the default car is used, and the assertions show that this
 * is the Shelby_GT500KR_Pro_Touring.
 */
using System;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

// The CarUpgrade scene (garage).
public class GarageTests : HostTest {

	static CarUpgradeScreen_MyScript Garage() { return Script<CarUpgradeScreen_MyScript>("Garage"); }

	static bool Active(string name) { return Engine.Find(name).activeSelf; }

	static string Message() { return TextOf("PopUpMessage"); }

	/// <summary>
	/// TotalCoins is written on every call, even as zero, so reopening the scene resets the
	/// balance; the single frame lets the scene set itself up before anything is asserted.
	/// </summary>
	void Open(string car = null, int coins = 0) {
		if (car != null) PlayerPrefs.SetString("SelectedCar", car);
		PlayerPrefs.SetInt("TotalCoins", coins);
		Run("load CarUpgrade", "frames 1");
	}

	[Fact]
	public void BrowsingShowsEachCarOwnedOrForSale() {
		// Level 5 is the top: acceleration's price panel hides and its button turns off, while
		// speed at level 0 still costs 1250 with its bar at 190 of 250.
		PlayerPrefs.SetInt("Shelby_GT500KR_Pro_Touring_acceleration", 5);
		Open();
		Assert.True(Active("PlayButton") && !Active("Lock") && !Active("CarPricePanel"));
		Assert.Same(Garage().blue_neon, Engine.Find("Ramp").GetComponent<Renderer>().material);
		Assert.False(Active("AccelerationPricePanel") || Script<Button>("AccelerationButton").interactable);
		Assert.Equal("1250", TextOf("SpeedPrice"));
		Assert.Equal(190f / 250f, Script<Image>("SpeedBar").fillAmount, 3);

		// Dodge_Ram_SRT10 comes before the default car and is first, so PrevButton turns off;
		// unbought, it shows its 8000 price, the lock and the red ramp and spawns its model clone.
		Run("press Garage prevCarButtonClicked", "frames 1");
		Assert.Equal("Dodge_Ram_SRT10", PlayerPrefs.GetString("SelectedCar", ""));
		Assert.False(Script<Button>("PrevButton").interactable);
		Assert.Equal("8000", TextOf("CarPrice"));
		Assert.True(Active("Lock") && !Active("PlayButton"));
		Assert.Same(Garage().red_neon, Engine.Find("Ramp").GetComponent<Renderer>().material);
		Assert.NotNull(Engine.Find("Dodge_Ram_SRT10(Clone)"));

		// Twelve presses with no frames between walk from the Dodge to Vintage_Bike, the free
		// bike, which has no price and no wheel or paint tabs; 25 more stop at Formula1, the last
		// car, instead of wrapping.
		for (int i = 0; i < 12; i++) Run("press Garage nextCarButtonClicked");
		Run("frames 1");
		Assert.Equal("Vintage_Bike", Garage().selectedCar);
		Assert.True(Active("FreeBike") && !Active("CarPricePanel"));
		Assert.False(Active("WheelsTab") || Active("PaintTab"));
		for (int i = 0; i < 25; i++) Run("press Garage nextCarButtonClicked");
		Assert.Equal("Formula1", Garage().selectedCar);
		Assert.False(Script<Button>("NextButton").interactable);
	}

	[Fact]
	public void BuyingTakesThePriceOrOpensTheBuyCashPopUp() {
		// With 15000 coins the 10000 Renault is bought on confirmation: 15000 - 10000 = 5000 left.
		Open("Renault_ClioSport_V6", 15000);
		Run("click 900 300");
		Assert.Equal("Buy this car for 10000 coins?", Message());
		Run("press PopUp yesButtonClicked", "frames 1");
		Assert.Equal(5000, PlayerPrefs.GetInt("TotalCoins", 0));
		Assert.True(Garage().carpurchased && Active("PlayButton"));

		Open("Nissan_GTR", 100);
		// With 100 coins the confirmed purchase becomes the BUY CASH pop-up; its yes goes nowhere
		// until the platform is Android, where it stores BillingImplementationExample for Loading,
		// and the car stays unbought.
		Run("click 900 300", "press PopUp yesButtonClicked");
		Assert.True(Active("PopUpPanel"));
		Assert.Equal("BUY CASH", TextOf("PopUpTitle"));
		Run("press PopUp yesButtonClicked");
		Assert.DoesNotContain("[engine] LoadLevel Loading", events);
		Run("click 900 300", "press PopUp yesButtonClicked", "platform Android", "press PopUp yesButtonClicked");
		Assert.Equal("BillingImplementationExample", PlayerPrefs.GetString("LoadLevel", ""));
		Assert.False(Garage().carpurchased);
	}

	[Fact]
	public void SellingPaysTheSellingPriceAndTheFreeCarIsNotForSale() {
		// Selling the owned Renault pays 5000, half its 10000 price, and clears the purchase; a
		// second sell opens nothing.
		PlayerPrefs.SetInt("Renault_ClioSport_V6_purchased", 1);
		Open("Renault_ClioSport_V6", 0);
		Run("press Garage sellCarClicked");
		Assert.Equal("SELL CAR", TextOf("PopUpTitle"));
		Assert.Equal("5000", Message());
		Run("press PopUp yesButtonClicked", "frames 1");
		Assert.Equal(5000, PlayerPrefs.GetInt("TotalCoins", 0));
		Assert.False(Garage().carpurchased);
		Run("press Garage sellCarClicked");
		Assert.False(Active("PopUpPanel"));

		// The car before the Renault counts as purchased, yet selling it opens no pop-up.
		Run("press Garage prevCarButtonClicked", "frames 1", "press Garage sellCarClicked");
		Assert.False(Active("PopUpPanel"));
		Assert.True(Garage().carpurchased);
	}

	[Fact]
	public void UpgradesRaiseTheLevelOrShowTheToast() {
		// Acceleration level 0 costs 1250: from 2000 that leaves 750, the next level is priced
		// 2500 and the bar reads 216 of 280.
		Open(null, 2000);
		Run("press UpgradeButtons accelerationUpgradeClicked");
		Assert.Equal("ACCELERATION : 1250", Message());
		Run("press PopUp yesButtonClicked");
		Assert.Equal(1, PlayerPrefs.GetInt("Shelby_GT500KR_Pro_Touring_acceleration", 0));
		Assert.Equal(750, PlayerPrefs.GetInt("TotalCoins", 0));
		Assert.Equal("2500", TextOf("AccelerationPrice"));
		Assert.Equal(216f / 280f, Script<Image>("AccelerationBar").fillAmount, 3);
		// Compared after integer division by 3, so any acceleration from 216 up to just under 219
		// passes.
		Assert.Equal(216 / 3, (int)CarUpgradeLevel().getAcceleration("Shelby_GT500KR_Pro_Touring") / 3);

		// The brake upgrade costs more than the 750 left, so its level stays 0 and the toast
		// shows, then hides within 80 frames.
		Run("press UpgradeButtons brakeUpgradeClicked", "press PopUp yesButtonClicked", "frames 1");
		Assert.Equal(0, PlayerPrefs.GetInt("Shelby_GT500KR_Pro_Touring_brake", 0));
		Assert.Equal("Not enough cash!", Script<GUIText>("Toast").text);
		Assert.True(Script<GUIText>("Toast").enabled);
		Run("frames 80");
		Assert.False(Script<GUIText>("Toast").enabled);

		Run("press UpgradeButtons speedUpgradeClicked");
		// The level is pushed to 5 between opening the pop-up and confirming; the yes must still
		// refuse, so coins stay 750 and the toast shows.
		PlayerPrefs.SetInt("Shelby_GT500KR_Pro_Touring_speed", 5);
		Run("press PopUp yesButtonClicked", "frames 1");
		Assert.Equal(5, PlayerPrefs.GetInt("Shelby_GT500KR_Pro_Touring_speed", 0));
		Assert.True(Script<GUIText>("Toast").enabled);
		Assert.Equal(750, PlayerPrefs.GetInt("TotalCoins", 0));
	}

	static CarUpgradeLevel_SetandGet CarUpgradeLevel() { return Script<CarUpgradeLevel_SetandGet>("SetterAndGetter"); }

	[Fact]
	public void WheelTilesSetOpenWheelsAndSellLockedOnesPerCar() {
		// setWheel2 puts four Wheel2 clones on the car, tagged FR, RL, RR, FL in that order,
		// scaled 48.9216 and at local z 1, and marks tile 2.
		Open(null, 5000);
		Run("press Garage wheelTabClicked", "press Garage setWheel2", "frames 1");
		GameObject[] wheels = Engine.SceneObjects().Where(g => g.name == "Wheel2(Clone)").ToArray();
		Assert.Equal(4, wheels.Length);
		Assert.Equal(new[] { "CarTier_FR", "CarTier_RL", "CarTier_RR", "CarTier_FL" }, wheels.Select(w => w.tag));
		Assert.Equal(48.9216f, wheels[0].transform.localScale.x, 3);
		Assert.Equal(1f, wheels[0].transform.localPosition.z);
		Assert.True(Active("WheelMark2") && !Active("WheelMark1"));

		// The wheel pref is zero-based: wheel 2 is stored as 1, and buying wheel 3 for 3000 stores
		// 2 and leaves 5000 - 3000 = 2000.
		Run("press WheelButtons wheel3Clicked");
		Assert.Equal("WHEELS : 3000", Message());
		Assert.Equal(1, PlayerPrefs.GetInt("Shelby_GT500KR_Pro_Touring_wheel", 0));
		Run("press PopUp yesButtonClicked", "frames 1");
		Assert.Equal(2000, PlayerPrefs.GetInt("TotalCoins", 0));
		Assert.Equal(2, PlayerPrefs.GetInt("Shelby_GT500KR_Pro_Touring_wheel", 0));
		Assert.False(Active("WheelLock3"));
		Assert.True(Active("WheelMark3"));
		// Wheel 8 costs more than the 2000 left, so it stays locked and the toast shows.
		Run("press WheelButtons wheel8Clicked", "press PopUp yesButtonClicked", "frames 1");
		Assert.True(Active("WheelLock8"));
		Assert.Equal("Not enough cash!", Script<GUIText>("Toast").text);

		// Locks are kept per car, so the next car shows wheel 3 locked again.
		Run("press Garage nextCarButtonClicked", "frames 1");
		Assert.True(Active("WheelLock3"));
	}

	[Fact]
	public void PaintTilesPaintTheModelsSlot() {
		// setColor5 puts Paint5 in the body's first slot and Trim5 in the second; buying paint 4
		// costs 2000 and stores 3, zero-based.
		Open(null, 5000);
		Run("press Garage paintTabClicked", "press Garage setColor5", "frames 1");
		Material[] slots = Engine.Find("Body").GetComponent<Renderer>().materials;
		Assert.Equal("Paint5", slots[0].name);
		Assert.Equal("Trim5", slots[1].name);
		Assert.True(Active("PaintMark5"));

		Run("press PaintButtons paint4Clicked", "press PopUp yesButtonClicked", "frames 1");
		Assert.Equal(3000, PlayerPrefs.GetInt("TotalCoins", 0));
		Assert.Equal(3, PlayerPrefs.GetInt("Shelby_GT500KR_Pro_Touring_color", 0));

		// BMW_X5 has the slots swapped: stored colour 2 puts Paint3 in slot 1 and Trim3 in slot 0.
		PlayerPrefs.SetInt("BMW_X5_color", 2);
		Open("BMW_X5", 0);
		Run("frames 1");
		slots = Engine.Find("Body").GetComponent<Renderer>().materials;
		Assert.Equal("Paint3", slots[1].name);
		Assert.Equal("Trim3", slots[0].name);
	}

	[Fact]
	public void TheTypedNumberShowsOnBothPlates() {
		// The front plate shows the text as typed; the rear breaks after the sixth character, so
		// "AB 123456" becomes "AB 123", a newline and "456".
		Open("Chevrolet_Camaro_ZLR");
		Script<Text>("PlateInput").text = "AB 123456";
		Run("frames 1");
		Assert.Equal("AB 123456", TextOf("FrontPlate"));
		Assert.Equal("AB 123\n456", TextOf("RearPlate"));
		Assert.Equal("AB 123456", PlayerPrefs.GetString("Chevrolet_Camaro_ZLR_number", ""));
	}

	[Fact]
	public void TabsSwitchOnlyForAnOwnedCarAndCloseThePopUp() {
		// A tab press closes an open upgrade pop-up, swaps the active button group and gives the
		// tab the selected sprite.
		Open();
		Run("press UpgradeButtons accelerationUpgradeClicked", "press Garage paintTabClicked");
		Assert.False(Active("PopUpPanel"));
		Assert.True(Active("PaintButtons") && !Active("UpgradeButtons") && !Active("WheelButtons"));
		Assert.Same(Garage().selected_img, Script<Image>("PaintTab").sprite);
		Run("press Garage wheelTabClicked");
		Assert.True(Active("WheelButtons") && !Active("PaintButtons"));

		// On the next, unowned car the upgrade tab press is ignored and the wheel group stays.
		Run("press Garage nextCarButtonClicked", "frames 1", "press Garage upgradeTabClicked");
		Assert.True(Active("WheelButtons") && !Active("UpgradeButtons"));
	}

	[Fact]
	public void SetUpFollowsQualityAdsRateUsAndFreeCash() {
		// Medium gives 4x antialiasing and no bloom; on iPhone, 21 games spawn the video ad and
		// reset the count to 0, and an install two days old shows FREE CASH.
		PlayerPrefs.SetString("GameQuality", "Medium");
		PlayerPrefs.SetInt("TotalGamesPlayed", 21);
		PlayerPrefs.SetString("GameInstalledDate", DateTime.Now.AddDays(-2).ToString());
		Run("platform IPhonePlayer");
		Open(null, 100);
		Assert.Equal(4, QualitySettings.antiAliasing);
		Assert.False(Script<BloomOptimized>("MainCamera").enabled);
		Assert.NotNull(Engine.Find("VideoAdIOS(Clone)"));
		Assert.Equal(0, PlayerPrefs.GetInt("TotalGamesPlayed", -1));
		Assert.True(Active("FreeCash"));
		Assert.Equal("FREE CASH", TextOf("FreeCashText"));
		Assert.Equal("ACCELERA.", Garage().accelupgrade_text.text);

		// High gives 8x antialiasing and full-size textures; on Linux with 4 games no iOS rate-us
		// appears, and with today's install date FREE CASH stays hidden.
		PlayerPrefs.SetString("GameQuality", "High");
		PlayerPrefs.SetInt("TotalGamesPlayed", 4);
		PlayerPrefs.SetString("GameInstalledDate", DateTime.Now.ToString());
		Run("platform LinuxPlayer");
		Open(null, 100);
		Assert.Equal(8, QualitySettings.antiAliasing);
		Assert.Equal(0, QualitySettings.masterTextureLimit);
		Assert.Null(Engine.Find("RateUsIOS(Clone)"));
		Assert.False(Active("FreeCash"));

		// Three games on Android bring the interstitial and the Android rate-us, and FREE CASH
		// shows though the install date is still today.
		PlayerPrefs.SetInt("TotalGamesPlayed", 3);
		Run("platform Android");
		Open(null, 100);
		Assert.NotNull(Engine.Find("InterstitialAdAndroid(Clone)"));
		Assert.NotNull(Engine.Find("RateUsAndroid(Clone)"));
		Assert.True(Active("FreeCash"));
	}

	[Fact]
	public void NavigationGoesThroughLoadingToEachScreen() {
		// The buttons write their target into the LoadLevel pref for the Loading scene to open, so
		// that pref is what gets checked; Escape acts as the home button.
		Open();
		Run("click 100 950");
		Assert.Equal("HomeScreen", PlayerPrefs.GetString("LoadLevel", ""));
		Open();
		Run("click 1700 950");
		Assert.Equal("SelectGameType", PlayerPrefs.GetString("LoadLevel", ""));
		Open();
		Run("key Escape");
		Assert.Equal("HomeScreen", PlayerPrefs.GetString("LoadLevel", ""));
		Open("Vintage_Bike");
		Run("click 1700 950", "click 1600 750");
		Assert.Equal("FreeCash", PlayerPrefs.GetString("LoadLevel", ""));
		Open("Nissan_GTR");
		Run("click 900 300");
		Assert.Equal("BUY CAR", TextOf("PopUpTitle"));
		// On iPhone, a click at 1700 30 while BUY CAR is open leads to the iOS billing scene.
		Run("platform IPhonePlayer", "click 1700 30");
		Assert.Equal("BillingExample_IOS", PlayerPrefs.GetString("LoadLevel", ""));
	}
}
