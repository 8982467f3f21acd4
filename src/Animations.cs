using UnityEngine;

/// <summary>
/// Tweens an object's position, scale, rotation, alpha or colour: after the delay the value runs from
/// the first to the second over the time along the ease; loop -1 repeats for ever, reverse plays it
/// from the second to the first, ping-pong comes back again; the callback runs when it ends.
/// </summary>
public class Animations
{
	public static void Move(GameObject go, Vector3 from, Vector3 to, float time, float delay, bool local, EaseEffect ease = EaseEffect.linear, int loop = 0, bool reverse = false, bool pingPong = false, RTS.CallBack callBack = null)
	{
		Transform t = go.transform;
		Play(go, delegate (float p)
		{
			Vector3 value = from + (to - from) * p;
			if(local)
				t.localPosition = value;
			else
				t.position = value;
		}, time, delay, ease, loop, reverse, pingPong, Wrap(callBack));
	}

	public static void Scale(GameObject go, Vector3 from, Vector3 to, float time, float delay, EaseEffect ease = EaseEffect.linear, int loop = 0, bool reverse = false, bool pingPong = false, RTS.CallBack callBack = null)
	{
		Transform t = go.transform;
		Play(go, delegate (float p)
		{
			t.localScale = from + (to - from) * p;
		}, time, delay, ease, loop, reverse, pingPong, Wrap(callBack));
	}

	public static void Rotate(GameObject go, Vector3 from, Vector3 to, float time, float delay, EaseEffect ease = EaseEffect.linear, int loop = 0, bool reverse = false, bool pingPong = false, RTS.CallBack callBack = null)
	{
		Transform t = go.transform;
		Play(go, delegate (float p)
		{
			t.eulerAngles = from + (to - from) * p;
		}, time, delay, ease, loop, reverse, pingPong, Wrap(callBack));
	}

	public static void Fade(GameObject go, float fromAlpha, float toAlpha, float time, float delay, EaseEffect ease = EaseEffect.linear, int loop = 0, bool reverse = false, bool pingPong = false, ValueChanger.CallBack callBack = null)
	{
		Material material = go.renderer.material;
		Play(go, delegate (float p)
		{
			Color c = material.color;
			c.a = fromAlpha + (toAlpha - fromAlpha) * p;
			material.color = c;
		}, time, delay, ease, loop, reverse, pingPong, callBack);
	}

	public static void Colour(GameObject go, Color from, Color to, float time, float delay, EaseEffect ease = EaseEffect.linear, int loop = 0, bool reverse = false, bool pingPong = false, RTS.CallBack callBack = null)
	{
		Material material = go.renderer.material;
		Play(go, delegate (float p)
		{
			material.color = new Color(from.r + (to.r - from.r) * p, from.g + (to.g - from.g) * p, from.b + (to.b - from.b) * p, from.a + (to.a - from.a) * p);
		}, time, delay, ease, loop, reverse, pingPong, Wrap(callBack));
	}

	/// <summary>
	/// Stops every tween running on the object, where it stands.
	/// </summary>
	public static void StopAnimation(GameObject go)
	{
		foreach(ValueChanger tween in go.GetComponents<ValueChanger>())
		{
			Object.Destroy(tween);
		}
	}

	static void Play(GameObject go, System.Action<float> apply, float time, float delay, EaseEffect ease, int loop, bool reverse, bool pingPong, ValueChanger.CallBack callBack)
	{
		go.AddComponent<ValueChanger>().Play(apply, time, delay, ease, loop, reverse, pingPong, callBack);
	}

	static ValueChanger.CallBack Wrap(RTS.CallBack callBack)
	{
		if(callBack == null)
		{
			return null;
		}
		return new ValueChanger.CallBack(callBack);
	}
}
