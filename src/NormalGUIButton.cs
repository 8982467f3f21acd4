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
		GetComponent<MeshFilter>().mesh = disable ? _DisableStateMesh : _NormalStateMesh;
	}
}
