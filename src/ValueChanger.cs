using UnityEngine;

/// <summary>
/// Runs one tween on its object: after the delay, the value goes from start to end over the time
/// along the ease (back again when ping-pong), repeats loop more times (-1 for ever), then the
/// component goes and the callback runs.
/// </summary>
public class ValueChanger : MonoBehaviour
{
	public delegate void CallBack();

	private System.Action<float> mApply;
	private float mfTime;
	private float mfDelay;
	private float mfElapsed;
	private EaseEffect meEase;
	private int miLoop;
	private bool mbReverse;
	private bool mbPingPong;
	private bool mbBackwards;
	private CallBack mCallBack;

	public void Play(System.Action<float> apply, float time, float delay, EaseEffect ease, int loop, bool reverse, bool pingPong, CallBack callBack)
	{
		mApply = apply;
		mfTime = time;
		mfDelay = delay;
		meEase = ease;
		miLoop = loop;
		mbReverse = reverse;
		mbPingPong = pingPong;
		mCallBack = callBack;
	}

	void Update()
	{
		if(mfDelay > 0)
		{
			mfDelay -= Time.deltaTime;
			return;
		}
		mfElapsed += Time.deltaTime;
		float t = 1;
		if(mfTime > 0)
		{
			t = Mathf.Clamp01(mfElapsed / mfTime);
		}
		if(mbBackwards != mbReverse)
		{
			mApply(Ease(meEase, 1 - t));
		}
		else
		{
			mApply(Ease(meEase, t));
		}
		if(t < 1)
			return;
		mfElapsed = 0;
		if(mbPingPong && !mbBackwards)
		{
			mbBackwards = true;
			return;
		}
		mbBackwards = false;
		if(miLoop == -1 || miLoop-- > 0)
			return;
		Destroy(this);
		if(mCallBack != null)
		{
			mCallBack();
		}
	}

	/// <summary>
	/// Where the value stands, from 0 (start) to 1 (end), a fraction t of the way through.
	/// </summary>
	public static float Ease(EaseEffect ease, float t)
	{
		switch(ease)
		{
			case EaseEffect.easeInQuad:
				return t * t;
			case EaseEffect.easeInOutQuad:
				if(t < 0.5f)
					return 2 * t * t;
				return 1 - (2 - 2 * t) * (2 - 2 * t) / 2;
			case EaseEffect.easeOutBack:
				return 1 + 2.70158f * (t - 1) * (t - 1) * (t - 1) + 1.70158f * (t - 1) * (t - 1);
			case EaseEffect.easeOutBounce:
				if(t < 1 / 2.75f)
					return 7.5625f * t * t;
				if(t < 2 / 2.75f)
					return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
				if(t < 2.5f / 2.75f)
					return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
				return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
			case EaseEffect.easeOutElastic:
				if(t <= 0)
					return 0;
				if(t >= 1)
					return 1;
				return Mathf.Pow(2, -10 * t) * Mathf.Sin((t * 10 - 0.75f) * (2 * Mathf.PI / 3)) + 1;
			default:
				return t;
		}
	}
}
