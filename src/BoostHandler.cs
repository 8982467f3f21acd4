using UnityEngine;

/// <summary>
/// On the truck: the boost store (DataHadler.RemainingBoost, 0 to 1). While a boost runs the truck
/// goes at the raised torque and top speed, the store drains and the boost trail shows; when it is
/// empty the truck's normal values come back.
/// </summary>
public class BoostHandler : MonoBehaviour
{
	private float mfBoostTorque = 100f;
	private float mfBoostSpeed = 150f;
	private float mfDrainTime = 2f; // seconds a full store lasts
	private float mfNormalTorque = 0;
	private float mfNormalSpeed = 0;

	private static BoostHandler mScrBoostHandlerInstance = null;
	public static BoostHandler Instance
	{
		get
		{
			return mScrBoostHandlerInstance;
		}
		set
		{
			if(mScrBoostHandlerInstance == null)
			{
				mScrBoostHandlerInstance = value;
			}
		}
	}

	public float BoostRemaining
	{
		get { return DataHadler.RemainingBoost; }
		set { DataHadler.RemainingBoost = value; }
	}

	public void NormalSpeed(float torque, float speed)
	{
		mfNormalTorque = torque;
		mfNormalSpeed = speed;
	}

	public void StartBoost()
	{
		if(BoostRemaining > 0)
		{
			DataHadler.StartBoost = true;
			CarController car = CarController.Inctance;
			car._MaxTorque = mfBoostTorque;
			car._MaxForwardSpeed = mfBoostSpeed;
			ParticleManager._Instance.ActivateBoost(true, car.BoostRender);
		}
	}

	void Update()
	{
		if(DataHadler.StartBoost && !DataHadler.GamePause && !DataHadler.GameOver)
		{
			BoostRemaining -= Time.deltaTime / mfDrainTime;
			if(BoostRemaining <= 0)
			{
				ResetBoost();
			}
		}
	}

	/// <summary>
	/// No boost, an empty store and the truck's normal values.
	/// </summary>
	public void ResetBoost()
	{
		DataHadler.StartBoost = false;
		BoostRemaining = 0;
		CarController car = CarController.Inctance;
		car._MaxTorque = mfNormalTorque;
		car._MaxForwardSpeed = mfNormalSpeed;
		ParticleManager._Instance.ActivateBoost(false, car.BoostRender);
	}

	/// <summary>
	/// A full store, started at once.
	/// </summary>
	public void HeadStartBoost()
	{
		BoostRemaining = 1;
		StartBoost();
	}
}
