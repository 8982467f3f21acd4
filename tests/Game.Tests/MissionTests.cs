/*
 * Checks how mission progress is kept. CheckForMissionComplete adds a finished run's figures into
 * the MissionData counters. CheckForCurMission then compares those counters with the running
 * missions and records the result in PlayerPrefs and in the mission status.
 */
using UnityEngine;
using Xunit;

public class MissionTests : World
{
	[Fact]
	public void ARunIsTalliedIntoTheMissionCounters()
	{
		StartRun(CarType.BluePet);
		DataHadler.OneGameCoinCollected = 40;
		MissionData.RightRotationCount = 2;
		MissionData.TruckDamageCount = 1;
		DataHadler.LastSelectedScreen = PrevScreen.None;
		// Running the check twice separates per-run bests from totals. Collect30Coins stays 40 and
		// FrontFlip2Count stays 2. FrontFlipCount15Total becomes 2 + 2 = 4, and the play counts
		// and distance double. TruckHit10Count stays 1.
		MissionHandler.CheckForMissionComplete();
		MissionHandler.CheckForMissionComplete();
		Assert.Equal(40, MissionData.Collect30Coins);
		Assert.Equal(2, MissionData.FrontFlip2Count);
		Assert.Equal(4, MissionData.FrontFlipCount15Total);
		Assert.Equal(2, MissionData.GamePlayCount5);
		Assert.Equal(2, MissionData.GamePlayBluePet);
		Assert.Equal(2, MissionData.DieBeforCount2000);
		Assert.Equal(2 * ScoreHandler.Instance.DistanceTravel, MissionData.DistanceTravel1000Total, 2);
		Assert.Equal(1, MissionData.TruckHit10Count);
		// Restarting clears per-run counters such as RightRotationCount.
		DataHadler.OnGameRestart();
		Assert.Equal(0, MissionData.RightRotationCount);
	}

	[Fact]
	public void ARunEnteredFromAnotherScreenIsNotTallied()
	{
		StartRun();
		// When the run was entered from GamePlay, the check adds nothing.
		DataHadler.LastSelectedScreen = PrevScreen.GamePlay;
		MissionHandler.CheckForMissionComplete();
		Assert.Equal(0, MissionData.GamePlayCount5);
	}

	[Fact]
	public void RunningMissionsThatAreMetAreSavedAndOthersLeftOpen()
	{
		DataHadler.Running_Mission1 = 1;  // collect 30 coins
		DataHadler.Running_Mission2 = 2;  // two front flips
		DataHadler.Running_Mission3 = 44; // five days of daily bonus
		MissionData.Collect30Coins = 30;
		MissionData.FrontFlip2Count = 1;
		MissionData.DailyBonus5day = 6;
		MissionData.GamePlayCount5 = 5;   // met, but mission 3 is not running
		for (int mission = 1; mission <= 44; mission++)
			MissionHandler.CheckForCurMission(mission);
		// As asserted, status 2 means met and saved, 1 means running but unmet, and 0 means not
		// running. CheckForMissionActive returns slot 3, the slot that holds mission 44.
		Assert.Equal("Done", PlayerPrefs.GetString("Mission1"));
		Assert.Equal(2, Missions.MissionStaus(1));
		Assert.Equal(1, Missions.MissionStaus(2));
		Assert.Equal(string.Empty, PlayerPrefs.GetString("Mission2"));
		Assert.Equal(2, Missions.MissionStaus(44));
		Assert.Equal(0, Missions.MissionStaus(3));
		Assert.Equal(3, Missions.CheckForMissionActive(44));
	}
}
