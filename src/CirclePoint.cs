using UnityEngine;

/// <summary>
/// The menu screens stand on a circle around the GUI camera, 72 degrees apart, each facing it.
/// </summary>
public class CirclePoint
{
	public static Vector3 DefaultPosition(float radius, int index)
	{
		float angle = DefaultRotation(index) * Mathf.Deg2Rad;
		return new Vector3(radius * Mathf.Sin(angle), 0, radius * Mathf.Cos(angle));
	}

	public static float DefaultRotation(int index)
	{
		return 72f * index;
	}
}
