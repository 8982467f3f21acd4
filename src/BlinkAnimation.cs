/*
 * Slides two panels, _top and _bottom, in from above and below to meet in the middle while the
 * door sound plays. ExitAnimation then leaves them shut; PlayAnimation slides them back out after
 * a delay and hides the object. The start offset scales with screen height, 3.84 units per 768
 * pixels, so at 1536 pixels the panels start 7.68 units away. Start publishes Instance and fetches
 * the SoundHandler that both animations use, so it must run before either is called.
 */
using UnityEngine;
using RTS;

public class BlinkAnimation : MonoBehaviour {

	public GameObject _top;
	public GameObject _bottom;
	public TextMesh _toptext;
	public TextMesh _bottomText;
	SoundHandler shInstance;
	/// <summary>
	/// Null until Start runs; the most recently started instance replaces any earlier one.
	/// </summary>
	static BlinkAnimation mScrInstance = null;

	RectTransform _rTopRect;
	RectTransform _rBottomRect;

	// Use this for initialization
	void Start () {
		_rTopRect = _top.gameObject.GetComponent<RectTransform>();
		Debug.Log (_rTopRect.localPosition);
	    shInstance = SoundHandler.Instance;
		mScrInstance = this;
	}

	public void BlinkText(string pText) {
		_toptext.text = pText;
		_bottomText.text = pText;
	}

	/// <summary>
	/// Both chains use the same timings (0.3 s in, then delay, then 0.2 s out), so the Reset on the
	/// bottom chain fires once both panels are out.
	/// </summary>
	public void PlayAnimation(float delay = 0.3f)
	{	
		gameObject.SetActive(true);
		Animations.Move(_top,new Vector3(0, 3.84f * Screen.height/768f,_top.transform.localPosition.z),new Vector3(0,0, _top.transform.localPosition.z),0.3f,0,true,EaseEffect.easeInQuad,0,false,false,delegate {
			
			Animations.Move(_top,new Vector3(0,0,_top.transform.localPosition.z),new Vector3(0, 3.84f * Screen.height/768f, _top.transform.localPosition.z),0.2f,delay,true,EaseEffect.linear,0,false,false,null);
			
		});
		
		Animations.Move(_bottom,new Vector3(0, -3.84f * Screen.height/768f, _bottom.transform.localPosition.z),new Vector3(0,0, _bottom.transform.localPosition.z),0.3f,0,true,EaseEffect.easeInQuad,0,false,false,delegate {
			
			Animations.Move(_bottom,new Vector3(0,0, _bottom.transform.localPosition.z),new Vector3(0, -3.84f * Screen.height/768f, _bottom.transform.localPosition.z),0.2f,delay,true,EaseEffect.linear,0,false,false,delegate{
				
				Reset ();
				
			});
		});

	    shInstance.PlayAudio(shInstance.tranDoor, true);
		
	}

	/// <summary>
	/// Closes only: the panels stay shut, and callBack runs when the bottom one arrives.
	/// </summary>
	public void ExitAnimation(CallBack callBack)
	{
		gameObject.SetActive(true);
		Animations.Move(_top,new Vector3(0, 3.84f * Screen.height/768f,_top.transform.localPosition.z),new Vector3(0,0, _top.transform.localPosition.z),0.3f,0,true,EaseEffect.easeInQuad,0,false,false,null);

		Animations.Move(_bottom,new Vector3(0, -3.84f * Screen.height/768f, _bottom.transform.localPosition.z),new Vector3(0,0, _bottom.transform.localPosition.z),0.3f,0,true,EaseEffect.easeInQuad,0,false,false,callBack);

	    shInstance.PlayAudio(shInstance.tranDoor, true);
	}

    public static BlinkAnimation Instance {
        get { return mScrInstance; }
    }

    /// <summary>
    /// Places and turns the whole object using the CirclePoint helpers for the given index.
    /// </summary>
    public void SetPosition(int index=0)
    {
        transform.position = CirclePoint.DefaultPosition(14.5f,index);
        transform.eulerAngles = new Vector3(0,CirclePoint.DefaultRotation(index),0);
    }

	/// <summary>
	/// Hides the object and leaves it unrotated at x 0, y 0, z -9, ready for the next call.
	/// </summary>
	void Reset()
	{
        transform.eulerAngles = Vector3.zero;
        transform.position = new Vector3(0, 0, -9f);
        gameObject.SetActive(false);
	}
}
