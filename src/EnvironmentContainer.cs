using UnityEngine;

/// <summary>
/// One scenery's background pieces once they are in the scene.
/// </summary>
public class EnvironmentContainer
{
	public Transform _startPathBG;
	public Transform _revivePathBG;
	public Transform[] _easyLevelPathBG = new Transform[15];
	public Transform[] _mediumLevelPathBG = new Transform[15];
	public Transform[] _hardLevelPathBG = new Transform[20];
}
