using UnityEngine;
using System.Collections;

/// <summary>
/// The base of every screen: Init brings the screen in, then it is Settled and
/// OnEntryAnimationComplete runs. Its buttons report taps through OnSelectedEvent.
/// </summary>
public class GUIItemsHandler : MonoBehaviour
{
	public ScreenHandler _ScreenHandler;
	protected ObjectAnimationState meState = ObjectAnimationState.Entering;
	private float mfEntryTime = 0.3f;

	public void Init()
	{
		if(_ScreenHandler == null)
		{
			_ScreenHandler = GameObject.Find("ScreenManager").GetComponent<ScreenHandler>();
		}
		meState = ObjectAnimationState.Entering;
		StartCoroutine(EntryAnimation());
	}

	IEnumerator EntryAnimation()
	{
		yield return new WaitForSeconds(mfEntryTime);
		meState = ObjectAnimationState.Settled;
		OnEntryAnimationComplete();
	}

	/// <summary>
	/// A button of this screen was tapped.
	/// </summary>
	public virtual void OnSelectedEvent(GameObject item)
	{
	}

	public virtual void OnEntryAnimationComplete()
	{
	}
}
