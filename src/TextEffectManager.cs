/*
 * Plays a text animation through the EffectManager on the same object, keeping the mesh hidden
 * until ActivateAnimation is called. When the animation finishes, the fuel-down variant waits 0.1
 * s and opens the game-over screen, and the perfect-landing variant waits 0.3 s; both then hide
 * and clear the text.
 */
using UnityEngine;
using System.Collections;

public class TextEffectManager : MonoBehaviour {

	EffectManager _EffectManger;
	public MeshRenderer _ObjectRenderer;
	public string _TextValue ;

	

	public bool _FuelDown =false;
	public bool _PerfectLandingExtraValue =false;
	bool _IsStarted = false;
	void Awake () 
	{
		_EffectManger = gameObject.GetComponent<EffectManager> ();
		_ObjectRenderer =gameObject.GetComponent<MeshRenderer> ();
		_ObjectRenderer.enabled = false;
	}

	void Start()
	{
		if(_FuelDown)
		{
			// Scales character size by screen height against a 768-pixel reference, e.g. a
			// 1536-pixel screen doubles it.
			_EffectManger.m_character_size *= (Screen.height) / (768f);
		}
		else if(_PerfectLandingExtraValue)
		{
			_EffectManger.m_character_size *=(Screen.height) /(768f) ;
		}
	}

	public void ActivateAnimation()
	{
		_EffectManger.SetText (_TextValue, false);
		_ObjectRenderer.enabled = true;
		_EffectManger.PlayAnimation (0.1f, OnAnimationFinished);
		_IsStarted = true;
	}

	public void ResetAnimation()
	{
		// Only acts after ActivateAnimation, so an effect that never started is left alone.
		if (_IsStarted) 
		{
			_EffectManger.ResetAnimation ();
			_EffectManger.SetText (string.Empty, false);
			_ObjectRenderer.enabled = false;

		}
	}

	void OnAnimationFinished()
	{
		if(_FuelDown)
		{
			StartCoroutine(DisableObject(0.1f));
		}
		else if(_PerfectLandingExtraValue)
		{
			StartCoroutine(DisableObject(0.3f));
		}
		
	}
	
	IEnumerator DisableObject(float _time)
	{
		yield return new WaitForSeconds(_time);
		if(_FuelDown)
		{
			GameSceneGUIHandler._ScrGameSceneGUIHanderInstance.GameOverScreen();
			_ObjectRenderer.enabled = false;
		}
		else if(_PerfectLandingExtraValue)
		{
			_ObjectRenderer.enabled = false;
		}
		_EffectManger.SetText (string.Empty, false);		
		_IsStarted = false;
	}
		
}
