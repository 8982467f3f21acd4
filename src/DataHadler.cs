/*
 * Static game state shared across scenes. Properties backed by PlayerPrefs persist between
 * sessions and read 0 when their key was never written. Plain static fields live only for the
 * process, and OnGameRestart puts them back to their run-start values; it also resets power-ups
 * and mission values through other classes. Pickups, the shop and GameManager read and write these
 * members directly.
 */
using UnityEngine;

public class DataHadler
{
  /// <summary>
  /// When true, collected coins count toward the current run only and are not added to the stored
  /// total.
  /// </summary>
  public static bool isCashplay = false;
  public static System.TimeSpan Delay = new System.TimeSpan(24,0,0);

  public static bool GamePause                = false;
  /// <summary>
  /// ShopHandler clears this during camera rotations and sets it again when the rotation finishes,
  /// blocking input in the meantime.
  /// </summary>
  public static bool AnimationSettled         = true;
  /// <summary>
  /// Starts true, and OnGameRestart sets it back to true.
  /// </summary>
  public static bool GameOver                 = true;
  public static bool FuelOver                 = false;
  public static bool FuelOverPopUp            = false;
  public static bool TruckDamaged             = false;
  public static bool StartFuelDraining        = false;
  public static bool StartBoost               = false;

  public static int BestScore
  {
    get { return PlayerPrefs.GetInt("BestScore"); }
    set { PlayerPrefs.SetInt("BestScore", value); }
  }
  public static string EnableDailyBonus
  {
    get{ return PlayerPrefs.GetString("EnableDailyBonus"); }
    set{ PlayerPrefs.SetString("EnableDailyBonus", value); }
  }
  public static int TotalCoinCollected
  {
    get { return PlayerPrefs.GetInt("CoinCollected");}
    set { PlayerPrefs.SetInt("CoinCollected", value); }
  }
  /// <summary>
  /// Stored as its integer value, so an unset key reads as the enum member with value 0.
  /// </summary>
  public static Environment Environment
  {
    get { return (Environment)PlayerPrefs.GetInt("Environment");}
    set { PlayerPrefs.SetInt("Environment", (int)value); }
  }
  public static int PerfectLandingCount = 0;
  public static int landingBonusAmount  = 0;
  public static int OneGameFlipCount    = 0;
  public static int TotalRotaion        = 0;
  public static int OneGameCoinCollected= 0;
  public static int ReviveCount         = 0;
  public static int BonusAmount         = 0;
  /// <summary>
  /// This starting value must match the one OnGameRestart restores.
  /// </summary>
  public static int FuelRefillAmount    = 200;
  public static int FuelRefillCount     = 0;

  // Rate It
  public static int GameOverCount
  {
    get { return PlayerPrefs.GetInt("RateItGameOver");}
    set { PlayerPrefs.SetInt("RateItGameOver", value); }
  }

  /// <summary>
  /// Fractions from 0 to 1; fuel and coin pickups clamp to this range.
  /// </summary>
  public static float RemainingFuel     = 1f;
  public static float TruckHealth       = 1f;
  public static float _TimeScale        = 1f;
  public static float RemainingBoost;



  public static PrevScreen LastSelectedScreen
  {
    get { return meLastSelectedScreen; }
    set { meLastSelectedScreen = value; }
  }
  public static DieCause DeathCause
  {
    get { return meCause; }
    set { meCause = value; }
  }
  public static float BestDistance
  {
    get { return PlayerPrefs.GetFloat("BestDistance");}
    set { PlayerPrefs.SetFloat("BestDistance", value);}
  }

  public static int Running_Mission1
  {
    get { return PlayerPrefs.GetInt("Running_Mission1"); }
    set { PlayerPrefs.SetInt("Running_Mission1", value); }
  }

  public static int Running_Mission2
  {
    get { return PlayerPrefs.GetInt("Running_Mission2"); }
    set { PlayerPrefs.SetInt("Running_Mission2", value); }
  }

  public static int Running_Mission3
  {
    get { return PlayerPrefs.GetInt("Running_Mission3"); }
    set { PlayerPrefs.SetInt("Running_Mission3", value); }
  }

  public static string strMission1;
  public static string strMission2;
  public static string strMission3;

  public static int BoostCount
  {
    get { return PlayerPrefs.GetInt("BoostCount"); }
    set { PlayerPrefs.SetInt("BoostCount", value); }
  }
  public static int MagnetCOunt
  {
    get { return PlayerPrefs.GetInt("MagnetCOunt"); }
    set { PlayerPrefs.SetInt("MagnetCOunt", value); }
  }
  public static int CoinDoubler
  {
    get { return PlayerPrefs.GetInt("CoinDoubler"); }
    set { PlayerPrefs.SetInt("CoinDoubler", value); }
  }
  public static int Inverted
  {
    get { return PlayerPrefs.GetInt("Inverted"); }
    set { PlayerPrefs.SetInt("Inverted", value); }
  }
  /// <summary>
  /// Added for each coin picked up, to the run count, the stored total and the health counter;
  /// reset to 1 on restart.
  /// </summary>
  public static int CoinDoublerMul      = 1;
  public static int StuntBonusDoubler   = 1;

  public static int MuteSound
  {
    get { return PlayerPrefs.GetInt("MuteSound"); }
    set { PlayerPrefs.SetInt("MuteSound", value); }
  }
  public static int MisssionBonusCount
  {
    get { return PlayerPrefs.GetInt("MisssionBonusCount"); }
    set { PlayerPrefs.SetInt("MisssionBonusCount", value); }
  }

  /// <summary>
  /// GameManager.Awake fills this from SystemInfo.processorCount; pickups show trail, particle and
  /// sound effects only when it is at least 4.
  /// </summary>
  public static int MachineProcessorCount;
  private static PrevScreen meLastSelectedScreen;
  public static Environment selectedEnvironment;
  private static DieCause meCause;

  /// <summary>
  /// Call at the start of each new run; GameManager.RestartGame calls it after resetting the path
  /// and before resetting the background, boost, fuel and car.
  /// </summary>
  public static void OnGameRestart()
  {
    PerfectLandingCount   = 0;
    landingBonusAmount    = 0;
    OneGameFlipCount      = 0;
    TotalRotaion          = 0;
    OneGameCoinCollected  = 0;
    ReviveCount           = 0;
    CoinDoublerMul        = 1;
    StuntBonusDoubler     = 1;
    BonusAmount           = 0;
    FuelRefillAmount      = 200;
    FuelRefillCount       = 0;

    GameSceneGUIHandler.ResetPowerUpStatus();

    GameOver = true;
    GamePause = false;
    StartFuelDraining = false;
    StartBoost = false;
    TruckDamaged = false;
    FuelOver = false;
    MissionData.ResetMissionValues();
  }

  public static void SendToGA(string pCatogry, string pAction, string pLable, string pValue)
  {
  }

  public static void SendToGAScreen(string pstrScreenName)
  {
  }
  /// <summary>
  /// Score and distance persist through PlayerPrefs, so they stay readable after a scene load such
  /// as the game-over screen.
  /// </summary>
  public static int Score
  {
    get { return PlayerPrefs.GetInt("Score"); }
    set { PlayerPrefs.SetInt("Score", value); }
  }
  public static int Distance
  {
    get { return PlayerPrefs.GetInt("Distance"); }
    set { PlayerPrefs.SetInt("Distance", value); }
  }
}
