// The CarUpgrade scene (the garage): CarUpgradeScreen_MyScript with its popup, upgrade, wheel and paint
// buttons, toast, 32 car prefabs in carslist order, nine wheel prefabs, nine paints and nine trims.
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

namespace Host {

	public static partial class Scenes {

		/// <summary>
		/// This list matches CarUpgradeLevel_SetandGet's carslist entry for entry. Car prefab i
		/// below is built from name i here.
		/// </summary>
		static readonly string[] carslist = {
			"Dodge_Ram_SRT10", "Shelby_GT500KR_Pro_Touring", "Renault_ClioSport_V6", "Jeep_Wrangler_Rubicon", "Ceptre_ZZ650", "Fiat_500_Abarth", "Dodge_Ram_Offroad", "Cenzo_CR200", "Mitsubishi_Evolution", "Nissan_GTR",
			"Hummer_H1_Alpha", "VW_Golf", "Vintage_Bike", "Dodge_Charger", "BMW_Z4", "Chevrolet_Camaro_ZLR", "Chevrolet_Corvette_ZR1", "BMW_X5", "Toyota_GT86", "Nissan_370Z",
			"BMW_M6", "Range_Rover", "Zonvord_SS500", "Dodge_Viper_ACR", "Sports_Bike", "Maserati_Granturismo", "Audi_R8_V10", "Lamborghini_Reventon", "Koenigsegg_Agera", "McLaren_MP4_12C",
			"Bugatti", "Formula1"
		};

		/// <summary>
		/// Substring(8) drops the CarTier_ prefix, so the first wheel is named Wheel_FR. Its
		/// position works out to (1, 0, 1), because 0 is even and below 2.
		/// </summary>
		static readonly string[] wheelTags = { "CarTier_FR", "CarTier_RL", "CarTier_RR", "CarTier_FL" };

		static GameObject GarageCar(string name) {
			GameObject car = Prefab(name);
			GameObject body = Obj("Body", car, "CarBody");
			// The array has six slots because UpdateCarPaint writes slot indexes up to 5.
			Add<Renderer>(body).materials = new Material[6];
			Add<UpdateCarPaint>(body);
			// The two bikes get no tagged wheel objects, and every other car gets four.
			if (name != "Vintage_Bike" && name != "Sports_Bike")
				for (int i = 0; i < 4; i++) Obj("Wheel_" + wheelTags[i].Substring(8), car, wheelTags[i]).transform.localPosition = new Vector3(i % 2 == 0 ? 1 : -1, 0, i < 2 ? 1 : -1);
			// Both plates carry UpdateCarNumber, so a plate text can be written on each one.
			Add<UpdateCarNumber>(Label("FrontPlate", car, "FrontNumberPlateText").gameObject);
			Add<UpdateCarNumber>(Label("RearPlate", car, "RearNumberPlateText").gameObject);
			return car;
		}

		/// <summary>
		/// Returns the price Text inside its panel. The car price panel is later recovered as this
		/// Text's parent.
		/// </summary>
		static Text PricePanel(string name, GameObject parent) { return Label(name + "Price", Obj(name + "PricePanel", parent)); }

		/// <summary>
		/// The label made here is what the GetComponentInChildren lookups for the tab texts find.
		/// </summary>
		static GameObject Tab(string name, GameObject parent) {
			GameObject tab = Obj(name, parent);
			Add<Image>(tab);
			Label(name + "Text", tab);
			return tab;
		}

		/// <summary>
		/// Makes nine markers with the suffixes 1 to 9. They fill the nine-entry arrays that the
		/// wheel and paint scripts index by tile minus one.
		/// </summary>
		static GameObject[] Marks(string name, GameObject parent) {
			GameObject[] marks = new GameObject[9];
			for (int i = 0; i < 9; i++) marks[i] = Obj(name + (i + 1), parent);
			return marks;
		}

		static void CarUpgrade() {
			GameObject cam = Obj("MainCamera", null, "MainCamera");
			Add<Camera>(cam);
			Add<BloomOptimized>(cam);
			// The stat and price data sit on their own object, tagged SetterAndGetter, which the
			// garage receives as setandget_obj.
			GameObject setter = Add<CarUpgradeLevel_SetandGet>("SetterAndGetter", null, "SetterAndGetter").gameObject;

			GameObject ui = Obj("GarageCanvas");
			CarUpgradeScreen_MyScript garage = Add<CarUpgradeScreen_MyScript>("Garage");
			Add<AudioSource>(garage.gameObject);
			garage.setandget_obj = setter;
			garage.car_Obj = Obj("CarStand");
			garage.selectedCar_GameObject = Obj("CarPlaceholder", garage.car_Obj);
			garage.carslist_prefabs = new GameObject[32];
			for (int i = 0; i < 32; i++) garage.carslist_prefabs[i] = GarageCar(carslist[i]);
			garage.carTiersPrefabs = new GameObject[9];
			// The wheel prefabs are Wheel1 to Wheel9, one for each wheel tile.
			for (int i = 0; i < 9; i++) garage.carTiersPrefabs[i] = Prefab("Wheel" + (i + 1));
			// Nine paints and nine trims, one pair for each paint tile.
			garage.carPaintMaterials = Assets<Material>("Paint", 9);
			garage.carTrimPaintMaterials = Assets<Material>("Trim", 9);

			ConfirmPopUp_Script popUp = Add<ConfirmPopUp_Script>("PopUp", ui);
			Add<AudioSource>(popUp.gameObject);
			// The panel starts inactive, and its title and message Texts live inside it.
			popUp.popUp = Inactive(Obj("PopUpPanel", popUp.gameObject));
			popUp.title = Label("PopUpTitle", popUp.popUp);
			popUp.message = Label("PopUpMessage", popUp.popUp);
			// The popup and the garage hold references to each other, so each can reach the other.
			popUp.carUpgrade_GO = garage.gameObject;
			garage.PopUp_GO = popUp.gameObject;

			// Both answer methods are tied on the panel object itself.
			Tie(popUp, "yesButtonClicked", popUp.popUp);
			Tie(popUp, "noButtonClicked", popUp.popUp);

			// the three button panels sit under the object the garage hides for an unowned car; only
			// the upgrade panel shows at first
			garage.upgrade_GameObjects = Obj("UpgradePanel", ui);
			CarUpgrade_Methods upgrade = Add<CarUpgrade_Methods>("UpgradeButtons", garage.upgrade_GameObjects);
			upgrade.carupgrade_script = garage;
			// One chained assignment gives the garage and the popup the same upgrade object. The
			// wheel and paint objects below are shared the same way.
			garage.upgradeButtonsObject = popUp.upgrade_GO = upgrade.gameObject;
			CarWheelUpgrade_Methods wheels = Add<CarWheelUpgrade_Methods>("WheelButtons", garage.upgrade_GameObjects);
			wheels.carupgrade_script = garage;
			wheels.wheelLocks = Marks("WheelLock", wheels.gameObject);
			wheels.wheelSelected = Marks("WheelMark", wheels.gameObject);
			garage.wheelButtonsObject = popUp.wheels_GO = Inactive(wheels.gameObject);
			CarPaintUpgrade_Methods paint = Add<CarPaintUpgrade_Methods>("PaintButtons", garage.upgrade_GameObjects);
			paint.carupgrade_script = garage;
			paint.paintLocks = Marks("PaintLock", paint.gameObject);
			paint.paintSelected = Marks("PaintMark", paint.gameObject);
			garage.paintButtonsObject = popUp.paint_GO = Inactive(paint.gameObject);
			// All nine set methods are tied for wheels and paints, while the clicked methods below
			// exist only for tiles 3 to 8. Tiles 1, 2 and 9 never lock.
			for (int i = 1; i <= 9; i++) {
				Tie(garage, "setWheel" + i, wheels.gameObject);
				Tie(garage, "setColor" + i, paint.gameObject);
			}
			for (int i = 3; i <= 8; i++) {
				Tie(wheels, "wheel" + i + "Clicked", wheels.gameObject);
				Tie(paint, "paint" + i + "Clicked", paint.gameObject);
			}

			// ShowOrHideToastMessage reads a GUIText on its own object, so both are added to the
			// toast.
			garage.toastMessage = Obj("Toast", ui);
			Add<GUIText>(garage.toastMessage);
			Add<ShowOrHideToastMessage>(garage.toastMessage);

			garage.accleration_bar = Add<Image>("AccelerationBar", ui);
			garage.speed_bar = Add<Image>("SpeedBar", ui);
			garage.handling_bar = Add<Image>("HandlingBar", ui);
			garage.brake_bar = Add<Image>("BrakeBar", ui);
			// The four price Texts are children of the upgrade object, so deactivating that object
			// hides them too.
			garage.accelupgrade_reqcoinstext = PricePanel("Acceleration", upgrade.gameObject);
			garage.speedupgrade_reqcoinstext = PricePanel("Speed", upgrade.gameObject);
			garage.handupgrade_reqcoinstext = PricePanel("Handling", upgrade.gameObject);
			garage.brakeupgrade_reqcoinstext = PricePanel("Brake", upgrade.gameObject);
			garage.accelupgrade_button = Add<Button>("AccelerationButton", upgrade.gameObject);
			garage.speedupgrade_button = Add<Button>("SpeedButton", upgrade.gameObject);
			garage.handupgrade_button = Add<Button>("HandlingButton", upgrade.gameObject);
			garage.brakeupgrade_button = Add<Button>("BrakeButton", upgrade.gameObject);
			Tie(upgrade, "accelerationUpgradeClicked", garage.accelupgrade_button.gameObject);
			Tie(upgrade, "speedUpgradeClicked", garage.speedupgrade_button.gameObject);
			Tie(upgrade, "handlingUpgradeClicked", garage.handupgrade_button.gameObject);
			Tie(upgrade, "brakeUpgradeClicked", garage.brakeupgrade_button.gameObject);
			garage.carprice = PricePanel("Car", ui);
			// The car price panel object is the price Text's parent, as PricePanel builds it.
			garage.carprice_obj = garage.carprice.transform.parent.gameObject;
			garage.lockcar_img = Obj("Lock", ui);
			garage.ramp_neon = Obj("Ramp");
			Add<Renderer>(garage.ramp_neon);
			garage.inputfieldtext = Label("PlateInput", ui);
			garage.playButton_Obj = Obj("PlayButton", ui);
			garage.totalCoins_Text = Label("TotalCoins", ui);
			garage.freeBike_GO = Inactive(Obj("FreeBike", ui));
			garage.freeBike_Text = Label("FreeBikeText", garage.freeBike_GO);
			garage.freecash_Obj = Inactive(Obj("FreeCash", ui));
			garage.freeCash_Text = Label("FreeCashText", garage.freecash_Obj);
			garage.sellCar_Text = Obj("SellCarText", ui);
			Add<GUIText>(garage.sellCar_Text);
			garage.sellCar_Back = Obj("SellCarBack", ui);
			// The sell control is an object with a GUITexture, and sellCarClicked is tied there.
			Add<GUITexture>(garage.sellCar_Back);
			Tie(garage, "sellCarClicked", garage.sellCar_Back);
			garage.updagradeTabButton = Tab("UpgradeTab", ui);
			garage.wheelsTabButton = Tab("WheelsTab", ui);
			garage.paintTabButton = Tab("PaintTab", ui);
			// Each tab's Text is the child label that Tab created. The as cast would give null if
			// no Text were found.
			garage.UpgradeTab_Text = garage.updagradeTabButton.GetComponentInChildren(typeof(Text)) as Text;
			garage.WheelsTab_Text = garage.wheelsTabButton.GetComponentInChildren(typeof(Text)) as Text;
			garage.PaintTab_Text = garage.paintTabButton.GetComponentInChildren(typeof(Text)) as Text;
			Tie(garage, "upgradeTabClicked", garage.updagradeTabButton);
			Tie(garage, "wheelTabClicked", garage.wheelsTabButton);
			Tie(garage, "paintTabClicked", garage.paintTabButton);
			garage.nextButton_GO = Add<Button>("NextButton", ui);
			garage.prevButton_GO = Add<Button>("PrevButton", ui);
			Tie(garage, "nextCarButtonClicked", garage.nextButton_GO.gameObject);
			Tie(garage, "prevCarButtonClicked", garage.prevButton_GO.gameObject);
			// These are the rate-us and ad prefabs, one set for Android and one for iOS.
			garage.RateUsPopUp_Android = Prefab("RateUsAndroid");
			garage.RateUsPopUp_IOS = Prefab("RateUsIOS");
			garage.InterstitalAd = Prefab("InterstitialAdAndroid");
			garage.unityVideoAd_Android = Prefab("VideoAdAndroid");
			garage.iInterstitalAd = Prefab("InterstitialAdIOS");
			garage.unityVideoAd_IOS = Prefab("VideoAdIOS");
			Fill(garage);
			Fill(popUp);
		}
	}
}
