using UnityEngine;

public class exitScript : MonoBehaviour
{
	/// <summary>
	/// 0 for the normal game, 1 for the VR one.
	/// </summary>
	public static int GameType = 0;
}
