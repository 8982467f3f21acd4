using UnityEngine;

/// <summary>
/// On ScreenManager: opens a screen from its prefab by name in place of the open one. The old screen
/// stays through a camera turn of that delay, or behind the blink doors until they open again, then it
/// is destroyed.
/// </summary>
public class ScreenHandler : MonoBehaviour
{
	public Camera _GUICamera;
	public GameObject[] _Screens;
	public GameObject _CurrentScreen;
	private float mfDoorTime = 0.5f;

	public void LoadScreen(string pScreenName, bool pbCameraTurn = false, float pfDelay = 0.0f)
	{
		GameObject old = _CurrentScreen;
		GameObject prefab = null;
		foreach(GameObject screen in _Screens)
		{
			if(screen.name == pScreenName)
			{
				prefab = screen;
				break;
			}
		}
		_CurrentScreen = Instantiate(prefab) as GameObject;
		_CurrentScreen.name = pScreenName;
		_CurrentScreen.transform.parent = transform;
		if(old != null)
		{
			if(pbCameraTurn)
			{
				Destroy(old, pfDelay);
			}
			else
			{
				Destroy(old, mfDoorTime);
			}
		}
	}
}
