/*
 * After a run ends, CheckForMissionComplete folds that run's results into the static MissionData
 * counters, copying some per-run values and adding others to running totals. CheckForCurMission
 * then looks at one mission index, and if the mission is not yet stored as done, it asks Missions
 * for a rank. Mission compares the counter that belongs to that index against a fixed threshold.
 * When a mission passes, its state is saved in two places: the PlayerPrefs key "Mission"+index is
 * set to "Done", and Missions.SetMissionStatus is called with status 2. The counters must be
 * updated before the checks run, or the checks will not see the latest run.
 */
using UnityEngine;

/// <summary>
/// The class keeps no state of its own. Everything it reads and writes lives in MissionData,
/// DataHadler, ScoreHandler, PlayerPrefs and Missions.
/// </summary>
public class MissionHandler {

	public MissionHandler () {
	
	}
	
	public static void CheckForMissionComplete()
	{
		// Counters change only when the last screen was Revive or None. For any other value, the
		// method returns and leaves every counter untouched.
		if(DataHadler.LastSelectedScreen == PrevScreen.Revive || DataHadler.LastSelectedScreen == PrevScreen.None)
		{
			// These four fields are overwritten, not added to, so each holds only the latest run's
			// coins. For example, runs of 20 and then 15 coins leave 15, so mission 1 needs 30
			// coins in a single run.
			MissionData.Collect30Coins = DataHadler.OneGameCoinCollected;
			MissionData.Collect3000Coins = DataHadler.OneGameCoinCollected;
			MissionData.Collect5000Coins = DataHadler.OneGameCoinCollected;
			MissionData.Collect7000Coins = DataHadler.OneGameCoinCollected;

			// Flip counts are also per run. A run with one front flip sets both fields to 1,
			// whatever earlier runs reached.
			MissionData.FrontFlip2Count = MissionData.RightRotationCount;
			MissionData.FrontFlip10Count = MissionData.RightRotationCount;

			MissionData.BackFlip2Count = MissionData.LeftRotationCount;

			// These counters only ever go up by one per counted run, and nothing here resets them.
			MissionData.Continuos7Gameplay++;
			MissionData.Continuos15Gameplay++;

			// The int casts drop the fraction. For example, 4549.9 becomes 4549, which falls
			// inside mission 19's window of 4500 to 4550.
			MissionData.DieDistance = ScoreHandler.Instance.DistanceTravel;
			MissionData.Die45 = (int)MissionData.DieDistance;
			MissionData.Die32 = (int)MissionData.DieDistance;
			MissionData.Die72 = (int)MissionData.DieDistance;

			MissionData.GamePlayCount5++;
			MissionData.GamePlayCount15++;
			// Distances add up across runs. For example, runs of 400 and 700 give 1100, which
			// passes mission 6's 1000 threshold.
			MissionData.DistanceTravel1000Total += ScoreHandler.Instance.DistanceTravel;
			MissionData.DistanceTravel10000Total += ScoreHandler.Instance.DistanceTravel;
			MissionData.DistanceTravel100000Total += ScoreHandler.Instance.DistanceTravel;
		

			// Unlike FrontFlip2Count above, these totals build up over runs, so fifteen runs with
			// one front flip each complete mission 9.
			MissionData.FrontFlipCount15Total += MissionData.RightRotationCount;
			MissionData.FrontFlipCount50Total += MissionData.RightRotationCount;

			MissionData.BackFlipCount25Total += MissionData.LeftRotationCount;
			MissionData.BackFlipCount50Total += MissionData.LeftRotationCount;

			MissionData.PlayerDieCount6++;
			MissionData.PlayerDieCount12++;
			MissionData.PlayerDieCount25++;
			MissionData.PlayerDieCount40++;

			MissionData.PerfectLandingCount5Total += MissionData.PerfectLandingCount;
			MissionData.PerfectLandingCount35Total += MissionData.PerfectLandingCount;


			// The two checks are independent. A death at 1500 raises both counters, a death at
			// 3000 raises only the 5000 one, and a death at 6000 raises neither.
			if(MissionData.DieDistance < 2000)
			{
				MissionData.DieBeforCount2000++;
			}
			if(MissionData.DieDistance < 5000)
			{
				MissionData.DieBeforCount5000++;
			}
			
			// Each branch compares against the car that was on screen, so exactly one of these
			// counters goes up for a listed car, and none for any other car.
			if(CarType.BluePet == InitialCarProperties.CarOnScreen)
			{
				MissionData.GamePlayBluePet++;
			}
			if(CarType.BigRedBeast == InitialCarProperties.CarOnScreen)
			{
				MissionData.GamePlayBigRedBeast++;
			}
			if(CarType.HammerSlam == InitialCarProperties.CarOnScreen)
			{
				MissionData.GamePlayCountHammer++;
			}
			if(CarType.GreenNinja == InitialCarProperties.CarOnScreen)
			{
				MissionData.GamePlayCountNinja++;
			}
			if(CarType.WhiteRhino == InitialCarProperties.CarOnScreen)
			{
				MissionData.GamePlayCountRihno++;
			}
			if(DataHadler.DeathCause == DieCause.UpSideDown)
			{
				MissionData.PlayerTopDownDieCount++;
			}
			// All three power-ups must be flagged in the same check. Once the string is "true",
			// nothing in this class clears it.
			if(GameSceneGUIHandler.BoostUsed && GameSceneGUIHandler.MagnetUsed && GameSceneGUIHandler.CoinDoublerUsed)
			{
				MissionData.AllPowerUpAtOnce = "true";
			}
			
			// BachFlip3 is read only here. Reaching 3 latches BackFlip3Count to "true", which
			// mission 41 then tests.
			if(MissionData.BachFlip3 >= 3)
			{
				MissionData.BackFlip3Count = "true";
			}
			// TruckHit10
			MissionData.TruckHit10Count = MissionData.TruckDamageCount;
		}
	}
	
	/// <summary>
	/// PlayerPrefs.GetString returns an empty string for a missing key, so a mission never marked
	/// "Done" passes this test and a completed one is skipped. A rank of 0 from Missions means the
	/// mission is not checked now.
	/// </summary>
	public static void CheckForCurMission(int pMission)
	{
		if(PlayerPrefs.GetString("Mission"+pMission) == string.Empty)
		{
			int rank = Missions.CheckForMissionActive(pMission);
			if(rank != 0)
				Mission(rank,pMission);
		}
	}
	
	/// <summary>
	/// Each case tests one counter against that mission's threshold. On success it stores "Done"
	/// and status 2. On failure nothing changes, so the same mission is simply tested again on a
	/// later call. An index outside 0 to 61 matches no case and does nothing.
	/// </summary>
	public static void Mission(int rank,int pMission)
	{
		switch(pMission)
		{
			// Mission 0 has no condition and completes as soon as it is checked while active.
			case 0:
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
				break;
			case 1:
				// Collect30Coins holds the latest run's coins only, so the 30 coins must come from
				// one run.
				if(MissionData.Collect30Coins >= 30)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 2:
				if(MissionData.FrontFlip2Count >= 2)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 3:
				if(MissionData.GamePlayCount5 >= 5)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 4:
				if(MissionData.BackFlip2Count >= 2)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 5:
				// Boolean flags such as HeadStartUsed complete the mission as soon as they are
				// true. The count does not matter.
				if(MissionData.HeadStartUsed)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 6:
				if(MissionData.DistanceTravel1000Total >= 1000)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 7:
				// BeatBestScore2 is not updated by CheckForMissionComplete, so it depends entirely
				// on code elsewhere.
				if(MissionData.BeatBestScore2 >= 2)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 8:
				// The truck-upgrade coin counters (5000, 15000, 25000) are compared as they stand.
				// No value from the run feeds them here.
				if(MissionData.Coins5000ForUpgradingTruck >= 5000)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 9:
				if(MissionData.FrontFlipCount15Total >= 15)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 10:
				if(MissionData.PerfectLandingCount5Total >= 5)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 11:
				if(MissionData.BackFlipCount25Total >= 25)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 12:
				if(MissionData.GamePlayCount15 >= 15)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 13:
				if(MissionData.PlayerDieCount6 >= 6)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 14:
				if(MissionData.MagnetUsed)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 15:
				if(MissionData.FrontFlipCount50Total >= 50)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 16:
				// String flags are compared with the exact text "true". Any other value, including
				// an empty string, fails.
				if(MissionData.FreeCoinCollected == "true")
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 17:
				if(MissionData.RefuelFirstTime)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 18:
				if(MissionData.Collect3000Coins >= 3000)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 19:
				// Both bounds are inclusive, so a truncated death distance from 4500 to 4550
				// counts. For example, a distance of 4550.7 becomes 4550 and passes, while 4551.0
				// fails.
				if(MissionData.Die45 >= 4500 && MissionData.Die45 <= 4550)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 20:
				if(MissionData.CoinDoublerUsed)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 21:
				if(MissionData.Coins25000ForUpgradingTruck >= 25000)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 22:
				if(MissionData.PerfectLandingCount35Total >= 35)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 23:
				if(MissionData.PlayerDieCount25 >= 25)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 24:
				// The car counters go up once per counted run in that car. For example, four
				// BluePet runs reach 4 and pass.
				if(MissionData.GamePlayBluePet >= 4)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 25:
				if(MissionData.ReviveCountValue3Total >= 3)
				{
					// Here the status is set before the PlayerPrefs write rather than after. Both
					// still happen together when the mission completes.
					Missions.SetMissionStatus(pMission,2);
					PlayerPrefs.SetString("Mission"+pMission,"Done");
					
				}
				break;
			case 26:
				if(MissionData.Coins15000ForUpgradingTruck >= 15000)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 27:
				if(MissionData.DistanceTravel10000Total >= 10000)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 28:
				// Continuos7Gameplay is only incremented here, so in this class it behaves like a
				// plain run count.
				if(MissionData.Continuos7Gameplay >= 7)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 29:
				if(MissionData.MagnetUseCount15 >= 15)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 30:
				if(MissionData.CollectDailyBonus)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 31:
				if(MissionData.AllPowerUpAtOnce == "true")
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 32:
				if(MissionData.FuelEndDie)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 33:
				if(MissionData.FrontFlip10Count >= 10)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 34:
				if(MissionData.RefuelCountTotal10 >= 10)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 35:
				if(MissionData.CoinDublerCount15 >= 15)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 36:
				if(MissionData.DistanceTravel100000Total >= 100000)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 37:
				if(MissionData.HeadStartCount15 >= 15)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 38:
				// On completion, DieBeforCount2000 goes back to 0, so a later read of this counter
				// starts fresh. Most other counters keep their values after completion.
				if(MissionData.DieBeforCount2000 >= 5)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
					MissionData.DieBeforCount2000 = 0;
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 39:
				// This window is 3000 to 3200 inclusive and is judged on the latest run's
				// truncated distance only.
				if(MissionData.Die32 >= 3000 && MissionData.Die32 <= 3200)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 40:
				if(MissionData.PlayerDieCount12 >= 12)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 41:
				if(MissionData.BackFlip3Count == "true")
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 42:
				if(MissionData.GamePlayBigRedBeast >= 5)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 43:
				if(MissionData.Continuos15Gameplay >= 15)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 44:
				if(MissionData.DailyBonus5day >= 5)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 45:
				if(MissionData.MagnetUseCount30 >= 30)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 46:
				if(MissionData.Collect5000Coins >= 5000)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 47:
				if(MissionData.PlayerDieCount40 >= 40)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 48:
				// TruckHit10Count is copied from TruckDamageCount at the end of each counted run,
				// so 10 hits must be reached in a single run.
				if(MissionData.TruckHit10Count >= 10)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 49:
				// This window is only 20 units wide, 7200 to 7220 inclusive. For example, 7221
				// fails, and so does 7199.9, which truncates to 7199.
				if(MissionData.Die72 >= 7200 && MissionData.Die72 <= 7220)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 50:
				if(MissionData.Collect7000Coins >= 7000)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 51:
				// PlayerTopDownDieCount goes up only when DeathCause is UpSideDown, so 20 such
				// deaths are needed.
				if(MissionData.PlayerTopDownDieCount >= 20)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 52:
				if(MissionData.GamePlayCountHammer >= 8)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 53:
				if(MissionData.GamePlayCountNinja >= 10)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 54:
				// Any death short of 5000 counts, so two runs ending at 1000 and 4999 complete
				// this mission.
				if(MissionData.DieBeforCount5000 >= 2)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 55:
				if(MissionData.CoinDublerCount25 >= 25)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 56:
				if(MissionData.GamePlayCountRihno >= 15)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 57:
				if(MissionData.CreditVisit == "true")
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 58:
				if(MissionData.RefuelCountTotal30 >= 30)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				// RefuelCountTotal30 is zeroed on completion, just as DieBeforCount2000 is in
				// mission 38.
				MissionData.RefuelCountTotal30 = 0;
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 59:
				// This case reads DistanceTravel10000, which CheckForMissionComplete does not
				// update. Mission 27 uses the separate DistanceTravel10000Total.
				if(MissionData.DistanceTravel10000 >= 10000)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 60:
				if(MissionData.ReviveCountValue >= 3)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
			case 61:
				if(MissionData.BeatBestScore3 >= 3)
				{
				PlayerPrefs.SetString("Mission"+pMission,"Done");
				Missions.SetMissionStatus(pMission,2);
					
				}
				break;
		}
	}
	
}
