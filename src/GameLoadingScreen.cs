/*
 * Loads the gameplay scene additively behind a two-part loading cover, choosing the scene by
 * exitScript.GameType in Awake. Update turns load progress into a factor and dot text. When the
 * factor reaches 1, both halves slide off screen, and the bottom slide's callback destroys the
 * cover objects.
 */
using UnityEngine;
using System.Xml.Serialization;

public class GameLoadingScreen : MonoBehaviour {

	public GameObject _camera;
	public GameObject _LoadingImage;
	public Transform _top;
	public Transform _bottom;
	public TextMesh _topText;
	public TextMesh _bottomText;
	AsyncOperation asyncOp;
	Vector3 mVec3HiderEndPosition;
	float mfSWRatio;
	float mfSHRatio;
	float mfLoadFactor;

	bool Animate;
	string[] SceneNameWithExtension ;
	string[] strScenePathSplit;

	bool Gamestart;
	
	void Awake()
	{
		if (exitScript.GameType == 0) 
		{
			asyncOp = Application.LoadLevelAdditiveAsync ("Game");
		} 
		else 
		{
			asyncOp = Application.LoadLevelAdditiveAsync ("GameVr");
		}
	}

	void Update () 
	{
		if (asyncOp.progress < 1) 
		{
			// Halving caps this phase at 0.5, and one dot appears once progress passes 0.4.
			mfLoadFactor = asyncOp.progress/2 ;
			if (mfLoadFactor > 0.2f)
			{
				_topText.text = "Loading.";
				_bottomText.text = "Loading.";
			}
		}

		if (asyncOp.progress >= 1)
		{
			// After loading ends, the factor climbs 0.8 per second, so it goes from 0.5 to 1 in
			// about 0.63 s.
			mfLoadFactor = Mathf.MoveTowards(mfLoadFactor,1,0.8f * Time.deltaTime) ;
			if (mfLoadFactor < 0.3f)
			{
				_topText.text = "Loading..";
				_bottomText.text = "Loading..";
			}
			else
			{
				_topText.text = "Loading...";
				_bottomText.text = "Loading...";
			}
			// Animate makes sure the slide-out starts only once.
			if (mfLoadFactor >= 1 && !Animate) 
			{
				Animate = true;
				Animations.Move (_top.gameObject , new Vector3 (0, 0, _top.transform.localPosition.z), new Vector3 (0, 3.84f * Screen.height/768.0f, _top.transform.localPosition.z) ,0.2f ,0.3f,true);
				Animations.Move (_bottom.gameObject , new Vector3(0, 0, _bottom.transform.localPosition.z), new Vector3(0, -3.84f * Screen.height/768.0f, _bottom.transform.localPosition.z),0.2f ,0.3f, true, EaseEffect.linear, 0, false, false, DestroyObject);
			}
		}
	}
    

	void DestroyObject()
	{
		Destroy (_camera);
		Destroy (gameObject);	
		Destroy(_LoadingImage);
	}
}
