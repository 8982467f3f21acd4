using UnityEngine;
using System.Collections;

/// <summary>
/// On the main camera: shakes it up and down, then puts it back where it was.
/// </summary>
public class CameraShake : MonoBehaviour
{
	public static CameraShake _CameraShake;
	public float MaxCarHeight = 3f; // landing from at least this high shakes the camera
	private float mfShakeAmount = 0.1f;
	private float mfShakeTime = 0.3f;

	void Awake()
	{
		_CameraShake = this;
	}

	public IEnumerator ShakeCamera()
	{
		float time = 0;
		float y = transform.position.y;
		while(time < mfShakeTime)
		{
			Shake(y, mfShakeAmount);
			time += Time.deltaTime;
			yield return null;
		}
		Shake(y, 0);
	}

	/// <summary>
	/// Shakes by that amount while the head-start boost runs.
	/// </summary>
	public IEnumerator HeadStartShake(float amount)
	{
		float y = transform.position.y;
		while(DataHadler.StartBoost)
		{
			Shake(y, amount);
			yield return null;
		}
		Shake(y, 0);
	}

	void Shake(float y, float amount)
	{
		transform.position = new Vector3(transform.position.x, y + Random.Range(-amount, amount), transform.position.z);
	}
}
