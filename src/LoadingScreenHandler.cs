/*
 * Shows a loading cover on a fixed timer rather than on real load progress. Start collects
 * garbage, resets the GUI camera and cycles the game manager's objects. Update moves a factor to 1
 * over two seconds, changing the dot text, then starts truck creation and slides the cover halves
 * apart; the bottom slide's callback opens the gameplay GUI screen.
 */
using UnityEngine;

public class LoadingScreenHandler : GUIItemsHandler {

	public Transform _top;
	public Transform _bottom;
	public TextMesh _topText;
	public TextMesh _bottomText;
	float mfLoadFactor;
	bool Animate;
	SoundHandler shInstance ;

	void Start () 
	{
		GarbageCollectManager.Collector ();
		shInstance = SoundHandler.Instance;
		Init ();
		_ScreenHandler._GUICamera.transform.position = new Vector3 (0, 0, -10);
		_ScreenHandler._GUICamera.transform.eulerAngles = Vector3.zero;
		GameManager.Instance.DeActivateObjects ();
		GameManager.Instance.ActivateObjects ();
		_topText.text = "Loading";
		_bottomText.text = "Loading";
	}
	
	// Update is called once per frame
	void Update () 
	{
		// At 0.5 per second from 0 the factor reaches 1 after 2 s. At exactly 0.2, 0.3 or 0.6 no
		// branch matches, and the text keeps its last value.
		mfLoadFactor = Mathf.MoveTowards (mfLoadFactor, 1, 0.5f * Time.deltaTime);
		if (mfLoadFactor > 0.2f && mfLoadFactor < 0.3f )
		{
			_topText.text = "Loading.";
			_bottomText.text = "Loading.";
		}
		if (mfLoadFactor > 0.3f && mfLoadFactor < 0.6f )
		{
			_topText.text = "Loading.";
			_bottomText.text = "Loading..";
		}
		if (mfLoadFactor > 0.6f && mfLoadFactor < 1 )
		{
			_topText.text = "Loading...";
			_bottomText.text = "Loading.";
		}
		// Animate makes truck creation and the slide-out start only once.
		if (mfLoadFactor >= 1 && !Animate) 
		{
			Animate = true;
			StartCoroutine (GameManager.Instance.CreateTruck ());
			Animations.Move (_top.gameObject , new Vector3 (0, 0, _top.transform.localPosition.z), new Vector3 (0, 3.84f * Screen.height/768.0f, _top.transform.localPosition.z) ,0.2f ,0.3f,true);
		 	Animations.Move (_bottom.gameObject , new Vector3(0, 0, _bottom.transform.localPosition.z), new Vector3(0, -3.84f * Screen.height/768.0f, _bottom.transform.localPosition.z),0.2f ,0.3f, true,EaseEffect.linear, 0, false, false, LoadGameplay);
		}
   }

	void LoadGameplay()
	{
		_ScreenHandler.LoadScreen("GamePlayGUIScreen", false, 0.0f);
		GameManager.Instance.DestroyLoadingImg ();
	}

}
