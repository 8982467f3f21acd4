using UnityEngine;

/// <summary>
/// One scenery's background pieces: start, revive, 15 easy, 15 medium and 20 hard.
/// </summary>
[System.Serializable]
public class EnvironmentBG
{
	public GameObject _startBG;
	public GameObject _reviveBG;
	public GameObject[] _easyLevelBG;
	public GameObject[] _mediumLevelBG;
	public GameObject[] _hardLevelBG;
}
