// Stand-in for the text-effect asset that the game's texts use (an outside package, not part of this
// project): it shows the text on its TextMesh, "plays" the effect for a fixed time and then calls back.
// Nothing is animated.
using System;
using System.Collections;
using UnityEngine;

public class EffectManager : MonoBehaviour
{
	public float m_character_size = 1f;
	public float m_animation_duration = 1f;

	public void SetText(string text, bool forceUpdate)
	{
		GetComponent<TextMesh>().text = text;
	}

	/// <summary>After the delay the effect plays; the callback runs once it has played.</summary>
	public void PlayAnimation(float delay, Action onFinished)
	{
		StartCoroutine(Play(delay, onFinished));
	}

	IEnumerator Play(float delay, Action onFinished)
	{
		yield return new WaitForSeconds(delay + m_animation_duration);
		if (onFinished != null)
			onFinished();
	}

	public void ResetAnimation()
	{
		StopAllCoroutines();
	}
}
