/*
 * Plays the goNoIncrease sound repeatedly, at most 60 times a second, until StopSound cancels it.
 */
using UnityEngine;

public class TickerSound : MonoBehaviour {

	public static TickerSound instance = null;
	SoundHandler shInstance;

	// Use this for initialization
	void Start () {
	    instance = this;
	}

	public void PlayTickerSound(int no, bool playSound = true)
	{
        shInstance = SoundHandler.Instance;

		if(no != 0)
		{
			if(no > 60)
				no = 60;
			// E.g. no = 20 repeats every 0.05 s; no = 0 starts nothing.
			float invokeTime = 1f / no;
			InvokeRepeating("PlayTicker", 0, invokeTime);

		}
	}

	void PlayTicker()
	{
		shInstance.PlayAudio(shInstance.goNoIncrease,true);
	}

	public void StopSound()
	{
		CancelInvoke();
	}
}
