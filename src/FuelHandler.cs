/*
 * Drains the shared fuel level in DataHadler while the car drives. Once the tank is empty and the
 * car has nearly stopped, it ends the game a single time: a popup and a delayed game-over screen
 * in normal play, or the score path in cash play. The drain rate comes from the Mileage of the
 * CarProperty that CarController builds in Start.
 */
using UnityEngine;
using System.Collections;

public class FuelHandler : MonoBehaviour
{
	
	#region Private
	private float mfFuelDecreasingFactor = 0;
	private CarController mScrCarControllerInstance = null;
	private float mfsmallDrumCapacity = 0.1f;
	private float mfBigDrumCapacity = 0.3f;
	private CarProperty mScrCarPropInstance = null;
	private Rigidbody mCar;
	#endregion
	
	#region Public
	public FuelHandler() {}
	
	
	private static FuelHandler mScrFueHandlerInstance = null;
	public static FuelHandler Instance
	{
		get
		{
			return mScrFueHandlerInstance;
		}
		set
		{
			if(mScrFueHandlerInstance == null)
			{
				mScrFueHandlerInstance = value;
			}
		}
	}
	#endregion
	
	//*************************
	
	void Start()
	{
		mScrCarControllerInstance = CarController.Inctance;
		mScrCarPropInstance = mScrCarControllerInstance.CarPropInstance;
		// Fuel runs from 1 to 0. With a Mileage of 1 a full tank lasts 1 / 0.075 ≈ 13.3 seconds of
		// draining, and a larger Mileage stretches that in proportion.
		mfFuelDecreasingFactor = 0.075f/mScrCarPropInstance.Mileage;
		Debug.Log("Milage from fuel handler :" + mScrCarPropInstance.Mileage);
		mCar = rigidbody;	
	}
	
	void Update()
	{
		if(DataHadler.StartFuelDraining)
		{
			// No fuel is used during boost, pause, damage or game over.
			if(!DataHadler.GameOver && !DataHadler.GamePause && !DataHadler.TruckDamaged && !DataHadler.StartBoost)
			{
				DataHadler.RemainingFuel -= mfFuelDecreasingFactor * Time.deltaTime;
				DataHadler.RemainingFuel = Mathf.Clamp01(DataHadler.RemainingFuel);
			}
			if(DataHadler.RemainingFuel <= 0 && !DataHadler.TruckDamaged)
			{
				DataHadler.FuelOver = true;
				DataHadler.RemainingFuel = 0;
				if(!DataHadler.GameOver)
				{
					// The popup waits until speed along x drops below 0.05; FuelOverPopUp keeps it
					// from firing again until ResetFuel.
					if(mCar.velocity.x  < 0.05f && !DataHadler.GamePause && !DataHadler.FuelOverPopUp)
					{
						DataHadler.FuelOverPopUp = true;
						if(Missions.MissionStaus(MissionData.Mission33) == 1)
						{
							MissionData.FuelEndDie = true;
						}
						if(!DataHadler.isCashplay)
						{
							Debug.Log("load fuelover popup");
							GameSceneGUIHandler._ScrGameSceneGUIHanderInstance.FuelOverPopUp();
							Invoke("LoadGameOverScene",3);
						}
						else
						{
							int DistanceScore = DataHadler.PerfectLandingCount * 100 + DataHadler.OneGameFlipCount * 100;
							int CoinScore = ScoreHandler.Instance.Score;
							int TotalScore = DistanceScore + CoinScore;
							StartCoroutine(WiatForTime(TotalScore));
							DisableRenderer();
						}
					}
				}
			}
			else
			{
				// Also reached when the fuel is empty but the truck is damaged.
				DataHadler.FuelOver = false;
			}
			
		}
	}
	
	public void ResetFuel()
	{
		DataHadler.FuelOverPopUp = false;
		DataHadler.RemainingFuel = 1;
		DataHadler.FuelOver = false;
		
	}
	
	IEnumerator WiatForTime(int score)
	{
		yield return new WaitForSeconds(1);
	}
	
	private void DisableRenderer()
	{
	}
	
	void LoadGameOverScene()
	{
		GameManager.Instance.LoadGameOverScreen();
	}
}
