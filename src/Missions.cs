using UnityEngine;

/// <summary>
/// Mission status: 2 once done (kept in PlayerPrefs), else 1 while the mission is one of the three
/// running ones, else 0.
/// </summary>
public class Missions
{
	public static void SetMissionStatus(int mission, int status)
	{
		PlayerPrefs.SetInt("MissionStatus" + mission, status);
	}

	public static int MissionStaus(int mission)
	{
		if(PlayerPrefs.GetInt("MissionStatus" + mission) == 2)
			return 2;
		if(CheckForMissionActive(mission) != 0)
			return 1;
		return 0;
	}

	/// <summary>
	/// The running slot (1, 2 or 3) that holds the mission, 0 when none does.
	/// </summary>
	public static int CheckForMissionActive(int mission)
	{
		if(DataHadler.Running_Mission1 == mission)
			return 1;
		if(DataHadler.Running_Mission2 == mission)
			return 2;
		if(DataHadler.Running_Mission3 == mission)
			return 3;
		return 0;
	}
}
