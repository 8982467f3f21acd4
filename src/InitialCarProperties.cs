using UnityEngine;

/// <summary>
/// The trucks' stored stats, kept in PlayerPrefs. Each stat is the upgrade level (1 to 5) plus twice
/// the truck's index, so a truck never upgraded is at level 1.
/// </summary>
public class InitialCarProperties
{
	public static CarType CarOnScreen
	{
		get { return (CarType)PlayerPrefs.GetInt("CarOnScreen"); }
		set { PlayerPrefs.SetInt("CarOnScreen", (int)value); }
	}

	public static int GetCurFuelCapacity(CarType car)
	{
		return GetStat("FuelCapacity", car);
	}

	public static void SetCurFuelCapacity(CarType car, int value)
	{
		PlayerPrefs.SetInt("FuelCapacity" + car, value);
	}

	public static int GetCurDamageResistance(CarType car)
	{
		return GetStat("DamageResistance", car);
	}

	public static void SetCurDamageResistance(CarType car, int value)
	{
		PlayerPrefs.SetInt("DamageResistance" + car, value);
	}

	public static int GetCurStuntMultiplier(CarType car)
	{
		return GetStat("StuntMultiplier", car);
	}

	public static void SetCurStuntMultiplier(CarType car, int value)
	{
		PlayerPrefs.SetInt("StuntMultiplier" + car, value);
	}

	public static int GetCurScoreMultiplier(CarType car)
	{
		return GetStat("ScoreMultiplier", car);
	}

	public static void SetCurScoreMultiplier(CarType car, int value)
	{
		PlayerPrefs.SetInt("ScoreMultiplier" + car, value);
	}

	/// <summary>
	/// The stored stat, at level 1 while the truck was never upgraded.
	/// </summary>
	static int GetStat(string stat, CarType car)
	{
		return PlayerPrefs.GetInt(stat + car, 1 + 2 * (int)car);
	}

	/// <summary>
	/// "On" for a truck the player owns (AirborneRazer from the start), "Off" otherwise.
	/// </summary>
	public static string GetCurCarStatus(CarType car)
	{
		string status = "Off";
		if(car == CarType.AirborneRazer)
		{
			status = "On";
		}
		return PlayerPrefs.GetString("CarStatus" + car, status);
	}

	public static void SetCurCarStatus(CarType car, string status)
	{
		PlayerPrefs.SetString("CarStatus" + car, status);
	}
}
