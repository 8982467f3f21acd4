/*
 * Keeps the numbers and flags that missions are judged on in two stores. Static fields live only
 * while the game runs. The properties read and write PlayerPrefs on every access, so their values
 * outlast the session. Only the six fields declared first are cleared by ResetMissionValues, which
 * has to run before a run starts counting or the last run's counts carry over. Each property's key
 * is the same text as its name, and a numeric or flag key that was never written reads as 0 or
 * false.
 */
using UnityEngine;

/// <summary>
/// What the missions are checked against. Values that a run counts or that MissionHandler assigns from
/// the run just ended are plain fields, and ResetMissionValues clears the ones counted during a run;
/// counters and totals over runs, the "true" strings and the flags and counts that other screens set
/// are kept in PlayerPrefs under their own names.
/// </summary>
public class MissionData
{
	/// <summary>
	/// Holds 32, one less than the number in its name, so use the constant itself wherever this
	/// mission's number is needed rather than the number in its name.
	/// </summary>
	public const int Mission33 = 32; // the fuel-out mission

	// counted during a run
	public static int RightRotationCount = 0;
	/// <summary>
	/// These statics are shared across scenes and lost when the app quits; nothing in this class
	/// writes them to PlayerPrefs.
	/// </summary>
	public static int LeftRotationCount = 0;
	public static int BachFlip3 = 0;
	public static int PerfectLandingCount = 0;
	public static int TruckDamageCount = 0;
	public static bool FuelEndDie = false;

	// assigned from the run just ended
	public static int Collect30Coins = 0;
	/// <summary>
	/// ResetMissionValues does not clear these, so each keeps the value last written until
	/// something assigns it again, and a check that reads one before the new run's values are
	/// assigned sees the previous run's value.
	/// </summary>
	public static int Collect3000Coins = 0;
	public static int Collect5000Coins = 0;
	public static int Collect7000Coins = 0;
	public static int FrontFlip2Count = 0;
	public static int FrontFlip10Count = 0;
	public static int BackFlip2Count = 0;
	/// <summary>
	/// A float, unlike the ints around it, so it keeps the fractional part of a distance.
	/// </summary>
	public static float DieDistance = 0;
	public static int Die45 = 0;
	public static int Die32 = 0;
	public static int Die72 = 0;
	public static int TruckHit10Count = 0;

	/// <summary>
	/// Clears only the six per-run values above, in memory; the assigned-from-run fields and every
	/// PlayerPrefs value are left as they are, so counts over runs survive it.
	/// </summary>
	public static void ResetMissionValues()
	{
		RightRotationCount = 0;
		LeftRotationCount = 0;
		BachFlip3 = 0;
		PerfectLandingCount = 0;
		TruckDamageCount = 0;
		FuelEndDie = false;
	}

	/// <summary>
	/// Every property from here on goes to PlayerPrefs on each access, so an increment such as
	/// Continuos7Gameplay++ is one GetInt and one SetInt; Unity holds the change in memory and
	/// writes it to disk on PlayerPrefs.Save or a normal quit.
	/// </summary>
	public static int Continuos7Gameplay
	{
		// The stored key is this literal: renaming the property is harmless, but changing the text
		// makes saved progress read as 0 from then on.
		get { return PlayerPrefs.GetInt("Continuos7Gameplay"); }
		set { PlayerPrefs.SetInt("Continuos7Gameplay", value); }
	}
	public static int Continuos15Gameplay
	{
		get { return PlayerPrefs.GetInt("Continuos15Gameplay"); }
		set { PlayerPrefs.SetInt("Continuos15Gameplay", value); }
	}
	public static int GamePlayCount5
	{
		get { return PlayerPrefs.GetInt("GamePlayCount5"); }
		set { PlayerPrefs.SetInt("GamePlayCount5", value); }
	}
	public static int GamePlayCount15
	{
		get { return PlayerPrefs.GetInt("GamePlayCount15"); }
		set { PlayerPrefs.SetInt("GamePlayCount15", value); }
	}
	public static int FrontFlipCount15Total
	{
		get { return PlayerPrefs.GetInt("FrontFlipCount15Total"); }
		set { PlayerPrefs.SetInt("FrontFlipCount15Total", value); }
	}
	public static int FrontFlipCount50Total
	{
		get { return PlayerPrefs.GetInt("FrontFlipCount50Total"); }
		set { PlayerPrefs.SetInt("FrontFlipCount50Total", value); }
	}
	public static int BackFlipCount25Total
	{
		get { return PlayerPrefs.GetInt("BackFlipCount25Total"); }
		set { PlayerPrefs.SetInt("BackFlipCount25Total", value); }
	}
	public static int BackFlipCount50Total
	{
		get { return PlayerPrefs.GetInt("BackFlipCount50Total"); }
		set { PlayerPrefs.SetInt("BackFlipCount50Total", value); }
	}
	public static int PlayerDieCount6
	{
		get { return PlayerPrefs.GetInt("PlayerDieCount6"); }
		set { PlayerPrefs.SetInt("PlayerDieCount6", value); }
	}
	public static int PlayerDieCount12
	{
		get { return PlayerPrefs.GetInt("PlayerDieCount12"); }
		set { PlayerPrefs.SetInt("PlayerDieCount12", value); }
	}
	public static int PlayerDieCount25
	{
		get { return PlayerPrefs.GetInt("PlayerDieCount25"); }
		set { PlayerPrefs.SetInt("PlayerDieCount25", value); }
	}
	public static int PlayerDieCount40
	{
		get { return PlayerPrefs.GetInt("PlayerDieCount40"); }
		set { PlayerPrefs.SetInt("PlayerDieCount40", value); }
	}
	public static int PerfectLandingCount5Total
	{
		get { return PlayerPrefs.GetInt("PerfectLandingCount5Total"); }
		set { PlayerPrefs.SetInt("PerfectLandingCount5Total", value); }
	}
	public static int PerfectLandingCount35Total
	{
		get { return PlayerPrefs.GetInt("PerfectLandingCount35Total"); }
		set { PlayerPrefs.SetInt("PerfectLandingCount35Total", value); }
	}
	public static int DieBeforCount2000
	{
		get { return PlayerPrefs.GetInt("DieBeforCount2000"); }
		set { PlayerPrefs.SetInt("DieBeforCount2000", value); }
	}
	public static int DieBeforCount5000
	{
		get { return PlayerPrefs.GetInt("DieBeforCount5000"); }
		set { PlayerPrefs.SetInt("DieBeforCount5000", value); }
	}
	public static int GamePlayBluePet
	{
		get { return PlayerPrefs.GetInt("GamePlayBluePet"); }
		set { PlayerPrefs.SetInt("GamePlayBluePet", value); }
	}
	public static int GamePlayBigRedBeast
	{
		get { return PlayerPrefs.GetInt("GamePlayBigRedBeast"); }
		set { PlayerPrefs.SetInt("GamePlayBigRedBeast", value); }
	}
	public static int GamePlayCountHammer
	{
		get { return PlayerPrefs.GetInt("GamePlayCountHammer"); }
		set { PlayerPrefs.SetInt("GamePlayCountHammer", value); }
	}
	public static int GamePlayCountNinja
	{
		get { return PlayerPrefs.GetInt("GamePlayCountNinja"); }
		set { PlayerPrefs.SetInt("GamePlayCountNinja", value); }
	}
	public static int GamePlayCountRihno
	{
		get { return PlayerPrefs.GetInt("GamePlayCountRihno"); }
		set { PlayerPrefs.SetInt("GamePlayCountRihno", value); }
	}
	public static int PlayerTopDownDieCount
	{
		get { return PlayerPrefs.GetInt("PlayerTopDownDieCount"); }
		set { PlayerPrefs.SetInt("PlayerTopDownDieCount", value); }
	}
	public static int Coins5000ForUpgradingTruck
	{
		get { return PlayerPrefs.GetInt("Coins5000ForUpgradingTruck"); }
		set { PlayerPrefs.SetInt("Coins5000ForUpgradingTruck", value); }
	}
	public static int Coins15000ForUpgradingTruck
	{
		get { return PlayerPrefs.GetInt("Coins15000ForUpgradingTruck"); }
		set { PlayerPrefs.SetInt("Coins15000ForUpgradingTruck", value); }
	}
	public static int Coins25000ForUpgradingTruck
	{
		get { return PlayerPrefs.GetInt("Coins25000ForUpgradingTruck"); }
		set { PlayerPrefs.SetInt("Coins25000ForUpgradingTruck", value); }
	}
	public static int RefuelCountTotal10
	{
		get { return PlayerPrefs.GetInt("RefuelCountTotal10"); }
		set { PlayerPrefs.SetInt("RefuelCountTotal10", value); }
	}
	public static int RefuelCountTotal30
	{
		get { return PlayerPrefs.GetInt("RefuelCountTotal30"); }
		set { PlayerPrefs.SetInt("RefuelCountTotal30", value); }
	}
	public static int MagnetUseCount15
	{
		get { return PlayerPrefs.GetInt("MagnetUseCount15"); }
		set { PlayerPrefs.SetInt("MagnetUseCount15", value); }
	}
	public static int MagnetUseCount30
	{
		get { return PlayerPrefs.GetInt("MagnetUseCount30"); }
		set { PlayerPrefs.SetInt("MagnetUseCount30", value); }
	}
	public static int CoinDublerCount15
	{
		get { return PlayerPrefs.GetInt("CoinDublerCount15"); }
		set { PlayerPrefs.SetInt("CoinDublerCount15", value); }
	}
	public static int CoinDublerCount25
	{
		get { return PlayerPrefs.GetInt("CoinDublerCount25"); }
		set { PlayerPrefs.SetInt("CoinDublerCount25", value); }
	}
	public static int HeadStartCount15
	{
		get { return PlayerPrefs.GetInt("HeadStartCount15"); }
		set { PlayerPrefs.SetInt("HeadStartCount15", value); }
	}
	public static int ReviveCountValue3Total
	{
		get { return PlayerPrefs.GetInt("ReviveCountValue3Total"); }
		set { PlayerPrefs.SetInt("ReviveCountValue3Total", value); }
	}
	public static int ReviveCountValue
	{
		get { return PlayerPrefs.GetInt("ReviveCountValue"); }
		set { PlayerPrefs.SetInt("ReviveCountValue", value); }
	}
	public static int DailyBonus5day
	{
		get { return PlayerPrefs.GetInt("DailyBonus5day"); }
		set { PlayerPrefs.SetInt("DailyBonus5day", value); }
	}
	public static int BeatBestScore2
	{
		get { return PlayerPrefs.GetInt("BeatBestScore2"); }
		set { PlayerPrefs.SetInt("BeatBestScore2", value); }
	}
	public static int BeatBestScore3
	{
		get { return PlayerPrefs.GetInt("BeatBestScore3"); }
		set { PlayerPrefs.SetInt("BeatBestScore3", value); }
	}
	public static float DistanceTravel1000Total
	{
		get { return PlayerPrefs.GetFloat("DistanceTravel1000Total"); }
		set { PlayerPrefs.SetFloat("DistanceTravel1000Total", value); }
	}
	public static float DistanceTravel10000Total
	{
		get { return PlayerPrefs.GetFloat("DistanceTravel10000Total"); }
		set { PlayerPrefs.SetFloat("DistanceTravel10000Total", value); }
	}
	/// <summary>
	/// Float totals keep about seven significant digits, so near 100000 neighbouring values are
	/// roughly 0.008 apart and a very small addition is partly rounded away.
	/// </summary>
	public static float DistanceTravel100000Total
	{
		get { return PlayerPrefs.GetFloat("DistanceTravel100000Total"); }
		set { PlayerPrefs.SetFloat("DistanceTravel100000Total", value); }
	}
	public static float DistanceTravel10000
	{
		get { return PlayerPrefs.GetFloat("DistanceTravel10000"); }
		set { PlayerPrefs.SetFloat("DistanceTravel10000", value); }
	}
	/// <summary>
	/// Stored as text, not as the 1 or 0 ints that the bool properties below use, so a check must
	/// compare the stored text; SetFlag plays no part here.
	/// </summary>
	public static string AllPowerUpAtOnce
	{
		get { return PlayerPrefs.GetString("AllPowerUpAtOnce"); }
		set { PlayerPrefs.SetString("AllPowerUpAtOnce", value); }
	}
	public static string BackFlip3Count
	{
		get { return PlayerPrefs.GetString("BackFlip3Count"); }
		set { PlayerPrefs.SetString("BackFlip3Count", value); }
	}
	public static string FreeCoinCollected
	{
		get { return PlayerPrefs.GetString("FreeCoinCollected"); }
		set { PlayerPrefs.SetString("FreeCoinCollected", value); }
	}
	public static string CreditVisit
	{
		get { return PlayerPrefs.GetString("CreditVisit"); }
		set { PlayerPrefs.SetString("CreditVisit", value); }
	}
	public static bool HeadStartUsed
	{
		// Reads true only for a stored 1; any other number, and a key never set, reads false.
		get { return PlayerPrefs.GetInt("HeadStartUsed") == 1; }
		set { SetFlag("HeadStartUsed", value); }
	}
	public static bool MagnetUsed
	{
		get { return PlayerPrefs.GetInt("MagnetUsed") == 1; }
		set { SetFlag("MagnetUsed", value); }
	}
	public static bool CoinDoublerUsed
	{
		get { return PlayerPrefs.GetInt("CoinDoublerUsed") == 1; }
		set { SetFlag("CoinDoublerUsed", value); }
	}
	public static bool RefuelFirstTime
	{
		get { return PlayerPrefs.GetInt("RefuelFirstTime") == 1; }
		set { SetFlag("RefuelFirstTime", value); }
	}
	public static bool CollectDailyBonus
	{
		get { return PlayerPrefs.GetInt("CollectDailyBonus") == 1; }
		set { SetFlag("CollectDailyBonus", value); }
	}

	/// <summary>
	/// A flag kept in PlayerPrefs as 1 or 0.
	/// </summary>
	static void SetFlag(string key, bool value)
	{
		// Writes exactly 1 or 0, which is what the == 1 getters above expect; another non-zero
		// value written straight through SetInt would read back as false.
		if(value)
			PlayerPrefs.SetInt(key, 1);
		else
			PlayerPrefs.SetInt(key, 0);
	}
}
