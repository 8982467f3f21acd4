using UnityEngine;

/// <summary>
/// On a track piece's Collider child: puts the piece's obstacles back as they were at the start.
/// </summary>
public class Obstacles_Handler : MonoBehaviour
{
	public Transform[] _Obstacles;
	private Vector3[] mStartPositions;

	void Awake()
	{
		mStartPositions = new Vector3[_Obstacles.Length];
		for(int i = 0; i < _Obstacles.Length; i++)
		{
			mStartPositions[i] = _Obstacles[i].localPosition;
		}
	}

	public void Reset_Obstacles()
	{
		for(int i = 0; i < _Obstacles.Length; i++)
		{
			_Obstacles[i].gameObject.SetActive(true);
			_Obstacles[i].localPosition = mStartPositions[i];
		}
	}
}
