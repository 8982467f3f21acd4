using UnityEngine;

/// <summary>
/// A screen button: a tap reaches the screen's OnSelectedEvent unless the button is disabled.
/// </summary>
public class NormalGUIButton : MonoBehaviour
{
	public Mesh _NormalStateMesh;
	public Mesh _DisableStateMesh;
	private bool mbDisabled = false;

	void OnMouseUpAsButton()
	{
		if(!mbDisabled)
		{
			GetComponentInParent<GUIItemsHandler>().OnSelectedEvent(gameObject);
		}
	}

	public void SetDisable(bool disable)
	{
		mbDisabled = disable;
		if(disable)
		{
			GetComponent<MeshFilter>().mesh = _DisableStateMesh;
		}
		else
		{
			GetComponent<MeshFilter>().mesh = _NormalStateMesh;
		}
	}
}
