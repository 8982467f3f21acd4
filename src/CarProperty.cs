/*
 * Holds four car stats taken from InitialCarProperties for a car type. FuelHandler later divides
 * its drain rate by Mileage.
 */
using UnityEngine;

public class CarProperty
{
	private float mCurMileage = 0;
	private float mCurDamageResistance = 0;
	private float mCurStuntMultiplier = 0;
	private float mCurScoreMultiplier = 0;
	//******************
	
	public void SetCarProperty(CarType peCarType)
	{
		// The free truck gets the table values minus 12 in normal play and a flat 1 for every stat
		// in cash play; every other type takes the table values unchanged.
		if(peCarType == CarType.FreeTruck)
		{
			if(!DataHadler.isCashplay)
			{
				mCurMileage = InitialCarProperties.GetCurFuelCapacity(peCarType) - 12;
				mCurDamageResistance = InitialCarProperties.GetCurDamageResistance(peCarType) - 12;
				mCurStuntMultiplier = InitialCarProperties.GetCurStuntMultiplier(peCarType) - 12;
				mCurScoreMultiplier = InitialCarProperties.GetCurScoreMultiplier(peCarType) - 12;
			}
			else
			{
				mCurMileage = 1;
				mCurDamageResistance = 1;
				mCurStuntMultiplier = 1;
				mCurScoreMultiplier = 1;
			}	
		}
		else
		{
			Debug.Log("Other truck");
			mCurMileage = InitialCarProperties.GetCurFuelCapacity(peCarType);
			mCurDamageResistance = InitialCarProperties.GetCurDamageResistance(peCarType);
			mCurStuntMultiplier = InitialCarProperties.GetCurStuntMultiplier(peCarType);
			mCurScoreMultiplier =  InitialCarProperties.GetCurScoreMultiplier(peCarType);
		}
		
		Debug.Log("CarProperties call"  + peCarType + "Milage" + mCurMileage);
	}
	
	public float Mileage
	{
		get{ return mCurMileage; }
		set{mCurMileage = value; }
	}
	
	public float DamageResistance
	{
		get{ return mCurDamageResistance; }
		set{mCurDamageResistance = value; }
	}
	public float StuntMultiplier
	{
		get{ return mCurStuntMultiplier; }
		set{mCurStuntMultiplier = value; }
	}
	public float ScoreMultiplier
	{
		get{ return mCurScoreMultiplier; }
		set{mCurScoreMultiplier = value; }
	}
}
