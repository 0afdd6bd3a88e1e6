using UnityEngine;
using System;

/// <summary>
/// Per-car data of the garage, in the order of carslist: base acceleration, speed, handling, brake
/// and price. Upgrade levels are kept per car and stat in PlayerPrefs ("BMW_M6_speed"); a stat is
/// its base plus level times its step, up to LAST_LEVEL.
/// </summary>
[Serializable]
public class CarUpgradeLevel_SetandGet : MonoBehaviour
{
	private int LAST_LEVEL = 5;

	private string[] carslist = new string[32]
	{
		"Dodge_Ram_SRT10", "Shelby_GT500KR_Pro_Touring", "Renault_ClioSport_V6", "Jeep_Wrangler_Rubicon", "Ceptre_ZZ650", "Fiat_500_Abarth", "Dodge_Ram_Offroad", "Cenzo_CR200", "Mitsubishi_Evolution", "Nissan_GTR",
		"Hummer_H1_Alpha", "VW_Golf", "Vintage_Bike", "Dodge_Charger", "BMW_Z4", "Chevrolet_Camaro_ZLR", "Chevrolet_Corvette_ZR1", "BMW_X5", "Toyota_GT86", "Nissan_370Z",
		"BMW_M6", "Range_Rover", "Zonvord_SS500", "Dodge_Viper_ACR", "Sports_Bike", "Maserati_Granturismo", "Audi_R8_V10", "Lamborghini_Reventon", "Koenigsegg_Agera", "McLaren_MP4_12C",
		"Bugatti", "Formula1"
	};

	private string[] stats = new string[4] { "acceleration", "speed", "handling", "brake" };

	private int[] statSteps = new int[4] { 6, 5, 1, 6 };

	/// <summary>
	/// Acceleration, speed, handling, brake and price of each car. Speed tops out at 250 with every
	/// level bought, which is CarControl_MyScript.ALLCAR_MAXSPEED.
	/// </summary>
	private int[,] carData = new int[32, 5]
	{
		{ 205, 185, 11, 105, 8000 }, { 210, 190, 12, 110, 5000 }, { 212, 190, 13, 110, 10000 }, { 200, 180, 10, 100, 12000 },
		{ 215, 192, 13, 112, 14000 }, { 208, 186, 14, 108, 15000 }, { 206, 184, 11, 106, 16000 }, { 218, 195, 14, 115, 18000 },
		{ 220, 196, 15, 116, 20000 }, { 225, 200, 15, 120, 25000 }, { 204, 182, 10, 104, 22000 }, { 210, 188, 13, 108, 6000 },
		{ 215, 190, 16, 100, 30000 }, { 222, 198, 13, 118, 26000 }, { 224, 200, 15, 120, 28000 }, { 228, 202, 15, 122, 32000 },
		{ 232, 205, 16, 125, 36000 }, { 218, 194, 13, 116, 30000 }, { 226, 200, 16, 120, 34000 }, { 230, 204, 16, 124, 38000 },
		{ 234, 206, 16, 126, 42000 }, { 220, 196, 13, 118, 40000 }, { 236, 208, 17, 128, 46000 }, { 238, 210, 17, 130, 50000 },
		{ 240, 212, 18, 124, 55000 }, { 240, 212, 17, 132, 60000 }, { 242, 214, 18, 134, 65000 }, { 244, 216, 18, 136, 70000 },
		{ 246, 218, 19, 140, 80000 }, { 246, 220, 19, 142, 85000 }, { 248, 222, 19, 146, 95000 }, { 250, 225, 20, 150, 120000 }
	};

	/// <summary>
	/// Unknown names fall back to 0, as in CarControl_MyScript.getCarIndex.
	/// </summary>
	public virtual int getCarIndex(string carName)
	{
		int carIndex = Array.IndexOf(carslist, carName);
		return carIndex < 0 ? 0 : carIndex;
	}

	public virtual int getUpgradeLevel(string carName, string stat)
	{
		return PlayerPrefs.GetInt(carName + "_" + stat, 0);
	}

	public virtual int getStatValue(string carName, string stat)
	{
		int statIndex = Array.IndexOf(stats, stat);
		return carData[getCarIndex(carName), statIndex] + getUpgradeLevel(carName, stat) * statSteps[statIndex];
	}

	public virtual int getAcceleration(string carName)
	{
		return getStatValue(carName, "acceleration");
	}

	public virtual int getSpeed(string carName)
	{
		return getStatValue(carName, "speed");
	}

	public virtual int getHandling(string carName)
	{
		return getStatValue(carName, "handling");
	}

	public virtual int getBrake(string carName)
	{
		return getStatValue(carName, "brake");
	}

	public virtual int getSteeringAngle(string carName)
	{
		return 20 + getHandling(carName);
	}

	public virtual int getTopHandling(string carName)
	{
		return 10 + getHandling(carName);
	}

	public virtual int getMaxOvertakeScore(string carName)
	{
		return getSpeed(carName) / 2;
	}

	/// <summary>
	/// The price of the next level, which grows with the level and the car's price, or "MAX".
	/// </summary>
	public virtual string getUpgradeCoinsRequired(string carName, string stat)
	{
		int level = getUpgradeLevel(carName, stat);
		if (level >= LAST_LEVEL)
		{
			return "MAX";
		}
		return "" + (level + 1) * (1000 + getCarPrice(carName) / 20);
	}

	public virtual string getAccelerationUpgradeCoinsRequired(string carName)
	{
		return getUpgradeCoinsRequired(carName, "acceleration");
	}

	public virtual string getSpeedUpgradeCoinsRequired(string carName)
	{
		return getUpgradeCoinsRequired(carName, "speed");
	}

	public virtual string getHandlingUpgradeCoinsRequired(string carName)
	{
		return getUpgradeCoinsRequired(carName, "handling");
	}

	public virtual string getBrakeUpgradeCoinsRequired(string carName)
	{
		return getUpgradeCoinsRequired(carName, "brake");
	}

	public virtual void increaseUpgradeLevel(string carName, string stat)
	{
		int level = getUpgradeLevel(carName, stat);
		if (level < LAST_LEVEL)
		{
			PlayerPrefs.SetInt(carName + "_" + stat, level + 1);
		}
	}

	/// <summary>
	/// The stat over the best value any car reaches at the last level, from 0 to 1.
	/// </summary>
	public virtual float getBarWidth(string carName, string stat)
	{
		int statIndex = Array.IndexOf(stats, stat);
		int best = 0;
		for (int i = 0; i < carslist.Length; i++)
		{
			if (carData[i, statIndex] > best)
			{
				best = carData[i, statIndex];
			}
		}
		return (float)getStatValue(carName, stat) / (best + LAST_LEVEL * statSteps[statIndex]);
	}

	public virtual float getAccelerationBarWidth(string carName)
	{
		return getBarWidth(carName, "acceleration");
	}

	public virtual float getSpeedBarWidth(string carName)
	{
		return getBarWidth(carName, "speed");
	}

	public virtual float getHandlingBarWidth(string carName)
	{
		return getBarWidth(carName, "handling");
	}

	public virtual float getBrakeBarWidth(string carName)
	{
		return getBarWidth(carName, "brake");
	}

	public virtual int getCarPrice(string carName)
	{
		return carData[getCarIndex(carName), 4];
	}

	public virtual int getCarSellingPrice(string carName)
	{
		return getCarPrice(carName) / 2;
	}

	public virtual void setCarAsPurchased(string carName)
	{
		PlayerPrefs.SetInt(carName + "_purchased", 1);
	}

	public virtual void setCarAsSold(string carName)
	{
		PlayerPrefs.SetInt(carName + "_purchased", 0);
	}

	/// <summary>
	/// The free car is always owned.
	/// </summary>
	public virtual bool getCarPurchasedOrNot(string carName, string freeCarName)
	{
		return carName == freeCarName || PlayerPrefs.GetInt(carName + "_purchased", 0) == 1;
	}
}
