using UnityEngine;

/// <summary>
/// The track pieces: start, revive, 15 easy, 15 medium and 20 hard.
/// </summary>
[System.Serializable]
public class EnvironmentPath
{
	public GameObject _startPath;
	public GameObject _revivePath;
	public GameObject[] _easyLevelPath;
	public GameObject[] _mediumLevelPath;
	public GameObject[] _hardLevelPath;
}
