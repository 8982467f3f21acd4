/*
 * Static lookup tables that turn a CarType, plus an upgrade level from 1 to 4 for the per-upgrade
 * prices, into integer prices or a float indicator value. Every method follows the same pattern:
 * set a default, let a switch on the car (and then the level) overwrite it, and return it. Any
 * combination the switch does not list keeps the default. No state is shared and nothing runs per
 * frame, so the methods can be called in any order.
 */
using UnityEngine;

/// <summary>
/// Derives from MonoBehaviour, but every member is static, so callers use UpgradeCast.Method(...)
/// directly and never need an instance on a GameObject.
/// </summary>
public class UpgradeCast : MonoBehaviour {

	/// <summary>
	/// Each constant here equals the sum of levels 1–4 across the fuel, stunt multiplier, damage
	/// resistance and score multiplier tables below. For AirborneRazer that is 11000 + 5000 + 11000
	/// + 14000 = 41000. Editing any level price therefore leaves this total out of step unless it
	/// is recalculated here as well.
	/// </summary>
	public static int TruckFullyUpgradeCost(CarType car){

		// Stays 0 for any CarType not listed below, so an unlisted car reports a zero total
		// instead of failing.
		int fullyUpgradeCost = 0;


		switch(car){

		case CarType.AirborneRazer:
			fullyUpgradeCost = 41000;
			break;
		case CarType.BluePet:
			fullyUpgradeCost = 91000;
			break;
		case CarType.BigRedBeast:
			fullyUpgradeCost = 223000;
			break;
		case CarType.HammerSlam:
			fullyUpgradeCost = 595000;
			break;
		case CarType.WhiteRhino:
			fullyUpgradeCost = 1827000;
			break;
		case CarType.GreenNinja:
			fullyUpgradeCost = 3679000;
			break;
		// FreeTruck repeats AirborneRazer's figures here and in every per-level table, so the two
		// must be edited together to stay equal.
		case CarType.FreeTruck:
			fullyUpgradeCost = 41000;
			break;


		}


		// There is no default branch, so the value set above the switch is what reaches this
		// return for unmatched cars.
		return fullyUpgradeCost;
	}

	/// <summary>
	/// upgradeCount picks the price of one upgrade level, and only 1 through 4 are priced. For
	/// example, (BigRedBeast, 3) returns 24000. An unlisted car, or a count of 0, 5 or a negative
	/// number, returns the 10000000 default.
	/// </summary>
	public static int CarUpgradeFuelCost(CarType car , int upgradeCount){


		// This default is larger than every price in the table (the highest is 960000), so a level
		// beyond 4 or an unknown car comes back as an obviously oversized price rather than 0.
		int resultFromDictionary = 10000000;

		// The outer switch picks the car and the inner switch picks the level. An inner switch
		// that matches no level leaves the default untouched, and then the outer break returns it.
		switch (car){

		case CarType.AirborneRazer:
			switch (upgradeCount){

			case 1:
				resultFromDictionary = 500;
				break;
			case 2:
				resultFromDictionary = 1500;
				break;
			case 3:
				resultFromDictionary = 3000;
				break;
			case 4:
				resultFromDictionary = 6000;
				break;

			}
			break;
		case CarType.FreeTruck:
			switch (upgradeCount){

			case 1:
				resultFromDictionary = 500;
				break;
			case 2:
				resultFromDictionary = 1500;
				break;
			case 3:
				resultFromDictionary = 3000;
				break;
			case 4:
				resultFromDictionary = 6000;
				break;

			}
			break;

		// Most rows double at each level, for example 2000, 4000, 8000, 16000 here, so level 4
		// costs eight times level 1.
		case CarType.BluePet:
			switch (upgradeCount){

			case 1:
				resultFromDictionary = 2000;
				break;
			case 2:
				resultFromDictionary = 4000;
				break;
			case 3:
				resultFromDictionary = 8000;
				break;
			case 4:
				resultFromDictionary = 16000;
				break;
				
			}
			break;

		case CarType.BigRedBeast:
			switch (upgradeCount){

			case 1:
				resultFromDictionary = 6000;
				break;
			case 2:
				resultFromDictionary = 12000;
				break;
			case 3:
				resultFromDictionary = 24000;
				break;
			case 4:
				resultFromDictionary = 48000;
				break;
				
			}
			break;

		case CarType.HammerSlam:
			switch (upgradeCount){

			case 1:
				resultFromDictionary = 18000;
				break;
			case 2:
				resultFromDictionary = 36000;
				break;
			case 3:
				resultFromDictionary = 72000;
				break;
			case 4:
				resultFromDictionary = 144000;
				break;
				
			}
			break;

		case CarType.WhiteRhino:
			switch (upgradeCount){

			case 1:
				resultFromDictionary = 52000;
				break;
			case 2:
				resultFromDictionary = 104000;
				break;
			case 3:
				resultFromDictionary = 208000;
				break;
			case 4:
				resultFromDictionary = 516000;
				break;
				
			}
			break;

		case CarType.GreenNinja:
			switch (upgradeCount){

			case 1:
				resultFromDictionary = 120000;
				break;
			case 2:
				resultFromDictionary = 240000;
				break;
			case 3:
				resultFromDictionary = 480000;
				break;
			case 4:
				resultFromDictionary = 960000;
				break;
				
			}
			break;
		}
		
		
		// Returns either a table price or the 10000000 default. Callers can tell the two apart
		// only by comparing against that number.
		return resultFromDictionary;
	}
	
	/// <summary>
	/// The stunt multiplier prices rise by a flat 500 per level instead of doubling. Each car's
	/// level-1 price is also higher than the previous car's: AirborneRazer (500), BluePet (1500),
	/// BigRedBeast (2500), HammerSlam (3500), WhiteRhino (4500) and GreenNinja (5500).
	/// </summary>
	public static int CarUpgradeStuntMuntiplerCost(CarType car , int upgradeCount){
		
		
		// This default is the same 10000000 that the other per-level tables use, so out-of-range
		// levels behave the same way in all four tables.
		int resultFromDictionary = 10000000;
		
		switch (car){
			
		case CarType.AirborneRazer:
			switch (upgradeCount){
				
			case 1:
				resultFromDictionary = 500;
				break;
			case 2:
				resultFromDictionary = 1000;
				break;
			case 3:
				resultFromDictionary = 1500;
				break;
			case 4:
				resultFromDictionary = 2000;
				break;
				
			}
			break;
		case CarType.FreeTruck:
			switch (upgradeCount){
				
			case 1:
				resultFromDictionary = 500;
				break;
			case 2:
				resultFromDictionary = 1000;
				break;
			case 3:
				resultFromDictionary = 1500;
				break;
			case 4:
				resultFromDictionary = 2000;
				break;
				
			}
			break;
			
		case CarType.BluePet:
			switch (upgradeCount){
				
			case 1:
				resultFromDictionary = 1500;
				break;
			case 2:
				resultFromDictionary = 2000;
				break;
			case 3:
				resultFromDictionary = 2500;
				break;
			case 4:
				resultFromDictionary = 3000;
				break;
				
			}
			break;
			
		case CarType.BigRedBeast:
			switch (upgradeCount){
				
			case 1:
				resultFromDictionary = 2500;
				break;
			case 2:
				resultFromDictionary = 3000;
				break;
			case 3:
				resultFromDictionary = 3500;
				break;
			case 4:
				resultFromDictionary = 4000;
				break;
				
			}
			break;
			
		case CarType.HammerSlam:
			switch (upgradeCount){
				
			case 1:
				resultFromDictionary = 3500;
				break;
			case 2:
				resultFromDictionary = 4000;
				break;
			case 3:
				resultFromDictionary = 4500;
				break;
			case 4:
				resultFromDictionary = 5000;
				break;
				
			}
			break;
			
		case CarType.WhiteRhino:
			switch (upgradeCount){
				
			case 1:
				resultFromDictionary = 4500;
				break;
			case 2:
				resultFromDictionary = 5000;
				break;
			case 3:
				resultFromDictionary = 5500;
				break;
			case 4:
				resultFromDictionary = 6000;
				break;
				
			}
			break;
			
		case CarType.GreenNinja:
			switch (upgradeCount){
				
			case 1:
				resultFromDictionary = 5500;
				break;
			case 2:
				resultFromDictionary = 6000;
				break;
			case 3:
				resultFromDictionary = 6500;
				break;
			case 4:
				resultFromDictionary = 7000;
				break;
				
			}
			break;
		}
		
		
		return resultFromDictionary;
	}

	/// <summary>
	/// This table matches the fuel table value for value for every car and level. A change to one
	/// does not carry over to the other, so keeping them identical has to be done by hand.
	/// </summary>
	public static int CarUpgradeDamageResistanceCost(CarType car , int upgradeCount){
		
		
		// Any level outside 1–4 returns this default, which is well above the largest entry
		// (GreenNinja level 4 at 960000).
		int resultFromDictionary = 10000000;
		
		switch (car){
			
		case CarType.AirborneRazer:
			switch (upgradeCount){
				
			case 1:
				resultFromDictionary = 500;
				break;
			case 2:
				resultFromDictionary = 1500;
				break;
			case 3:
				resultFromDictionary = 3000;
				break;
			case 4:
				resultFromDictionary = 6000;
				break;
				
			}
			break;
		case CarType.FreeTruck:
			switch (upgradeCount){
				
			case 1:
				resultFromDictionary = 500;
				break;
			case 2:
				resultFromDictionary = 1500;
				break;
			case 3:
				resultFromDictionary = 3000;
				break;
			case 4:
				resultFromDictionary = 6000;
				break;
				
			}
			break;
			
		case CarType.BluePet:
			switch (upgradeCount){
				
			case 1:
				resultFromDictionary = 2000;
				break;
			case 2:
				resultFromDictionary = 4000;
				break;
			case 3:
				resultFromDictionary = 8000;
				break;
			case 4:
				resultFromDictionary = 16000;
				break;
				
			}
			break;
			
		case CarType.BigRedBeast:
			switch (upgradeCount){
				
			case 1:
				resultFromDictionary = 6000;
				break;
			case 2:
				resultFromDictionary = 12000;
				break;
			case 3:
				resultFromDictionary = 24000;
				break;
			case 4:
				resultFromDictionary = 48000;
				break;
				
			}
			break;
			
		case CarType.HammerSlam:
			switch (upgradeCount){
				
			case 1:
				resultFromDictionary = 18000;
				break;
			case 2:
				resultFromDictionary = 36000;
				break;
			case 3:
				resultFromDictionary = 72000;
				break;
			case 4:
				resultFromDictionary = 144000;
				break;
				
			}
			break;
			
		case CarType.WhiteRhino:
			switch (upgradeCount){
				
			case 1:
				resultFromDictionary = 52000;
				break;
			case 2:
				resultFromDictionary = 104000;
				break;
			case 3:
				resultFromDictionary = 208000;
				break;
			case 4:
				resultFromDictionary = 516000;
				break;
				
			}
			break;
			
		case CarType.GreenNinja:
			switch (upgradeCount){
				
			case 1:
				resultFromDictionary = 120000;
				break;
			case 2:
				resultFromDictionary = 240000;
				break;
			case 3:
				resultFromDictionary = 480000;
				break;
			case 4:
				resultFromDictionary = 960000;
				break;
				
			}
			break;
		}
		
		
		return resultFromDictionary;
	}
	
	/// <summary>
	/// The score multiplier prices rise by a flat 1000 per level. Each car's level-1 price is 2000
	/// above the previous car's, starting from 2000 for AirborneRazer and FreeTruck. For example,
	/// (HammerSlam, 2) gives 9000.
	/// </summary>
	public static int CarUpgradeScoreMultplierCost(CarType car , int upgradeCount){
		
		
		// This default applies to unknown cars and to counts outside 1–4, as in the other tables.
		int resultFromDictionary = 10000000;
		
		switch (car){
			
		case CarType.AirborneRazer:
			switch (upgradeCount){
				
			case 1:
				resultFromDictionary = 2000;
				break;
			case 2:
				resultFromDictionary = 3000;
				break;
			case 3:
				resultFromDictionary = 4000;
				break;
			case 4:
				resultFromDictionary = 5000;
				break;
				
			}
			break;
		case CarType.FreeTruck:
			switch (upgradeCount){
				
			case 1:
				resultFromDictionary = 2000;
				break;
			case 2:
				resultFromDictionary = 3000;
				break;
			case 3:
				resultFromDictionary = 4000;
				break;
			case 4:
				resultFromDictionary = 5000;
				break;
				
			}
			break;
			
		case CarType.BluePet:
			switch (upgradeCount){
				
			case 1:
				resultFromDictionary = 4000;
				break;
			case 2:
				resultFromDictionary = 5000;
				break;
			case 3:
				resultFromDictionary = 6000;
				break;
			case 4:
				resultFromDictionary = 7000;
				break;
				
			}
			break;
			
		case CarType.BigRedBeast:
			switch (upgradeCount){
				
			case 1:
				resultFromDictionary = 6000;
				break;
			case 2:
				resultFromDictionary = 7000;
				break;
			case 3:
				resultFromDictionary = 8000;
				break;
			case 4:
				resultFromDictionary = 9000;
				break;
				
			}
			break;
			
		case CarType.HammerSlam:
			switch (upgradeCount){
				
			case 1:
				resultFromDictionary = 8000;
				break;
			case 2:
				resultFromDictionary = 9000;
				break;
			case 3:
				resultFromDictionary = 10000;
				break;
			case 4:
				resultFromDictionary = 11000;
				break;
				
			}
			break;
			
		case CarType.WhiteRhino:
			switch (upgradeCount){
				
			case 1:
				resultFromDictionary = 10000;
				break;
			case 2:
				resultFromDictionary = 11000;
				break;
			case 3:
				resultFromDictionary = 12000;
				break;
			case 4:
				resultFromDictionary = 13000;
				break;
				
			}
			break;
			
		case CarType.GreenNinja:
			switch (upgradeCount){
				
			case 1:
				resultFromDictionary = 12000;
				break;
			case 2:
				resultFromDictionary = 13000;
				break;
			case 3:
				resultFromDictionary = 14000;
				break;
			case 4:
				resultFromDictionary = 15000;
				break;
				
			}
			break;
		}
		
		
		// All results fit in an int; the largest table value here is 15000.
		return resultFromDictionary;
	}


	/// <summary>
	/// Returns a fixed float per car. The value falls as the cars go up the list: 0.2 for
	/// AirborneRazer, FreeTruck and BluePet, 0.15 for BigRedBeast, 0.1 for HammerSlam and
	/// WhiteRhino, and 0.05 for GreenNinja.
	/// </summary>
	public static float FuelIndicatorValue(CarType car){
		
		// 1.0f is kept for any CarType not listed, so an unrecognised car gets a value five times
		// that of the highest listed car.
		float valueFromDictionary = 1.0f;
		
		switch (car){
		
		case CarType.AirborneRazer:

			valueFromDictionary = 0.2f;
		
		break;

		case CarType.FreeTruck:
			
			valueFromDictionary = 0.2f;
			
			break;

		case CarType.BluePet:
			
			valueFromDictionary = 0.2f;
			
			break;

		case CarType.BigRedBeast:
			
			valueFromDictionary = 0.15f;
			
			break;

		case CarType.HammerSlam:
			
			valueFromDictionary = 0.1f;
			
			break;

		case CarType.WhiteRhino:
			
			valueFromDictionary = 0.1f;
			
			break;

		case CarType.GreenNinja:
			
			valueFromDictionary = 0.05f;
			
			break;

		
		}

		
		// There is no per-level lookup here; the value depends only on the car.
		return valueFromDictionary;
	}
	
}
