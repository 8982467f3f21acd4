/*
 * Picks which truck the upgrade panel offers and handles spending coins on it. Each property value
 * is stored offset by twice the truck's enum index, so the code subtracts 2 * index to get a level
 * where 5 means full. DisplayBar reads barArray[level - 1], so levels start at 1.
 * CheckForUpgradeAvailability chooses a target truck, then shows its cheapest unfinished property,
 * a truck to buy, or an all-upgraded message. It records the chosen property in the static type
 * field. UpgradeProperties and BuyTruck act on that shared static state, so they rely on
 * CheckForUpgradeAvailability having run first.
 */
using UnityEngine;

public class Upgrades 
{

	/// <summary>
	/// These delegates let one method work on any property by being passed the matching
	/// InitialCarProperties getter or setter.
	/// </summary>
	public delegate int CarGetPropertiesDelegate(CarType car);
    public delegate void CarSetPropertiesDelegate(CarType car,int value);
   
	

	public static  CarType NextLockTruck;
    /// <summary>
    /// The truck the panel targets. CheckForUpgradeAvailableTruck or CheckForNextLockTruck sets it,
    /// and the upgrade and purchase methods read it.
    /// </summary>
    public static CarType UpgradeAvailableTruck;
   
    /// <summary>
    /// Set only by CheckForNextLockTruck when no locked truck is left; nothing in this class sets
    /// it back to false.
    /// </summary>
    private static bool allTrucksUpgraded = false;
	/// <summary>
	/// The property picked by the last CheckForUpgradeAvailability call, which UpgradeProperties
	/// switches on; it starts as Fuel.
	/// </summary>
	private static UpgradeType type = UpgradeType.Fuel;

	public static void CheckForUpgradeAvailability(TextMesh text,GameObject bar,Mesh[] barmesh,TextMesh upgradeTypeText,TextMesh costText,GameObject[] truck,GameObject truckBuyBtn,GameObject upgradeBtn,GameObject shopBtn)
	{
        CheckForUpgradeAvailableTruck();
        if (!allTrucksUpgraded)
		{
			truck[(int)UpgradeAvailableTruck].SetActive(true);
			if (InitialCarProperties.GetCurCarStatus(UpgradeAvailableTruck) == "On")
			{
				// Example: for a truck with enum index 2 and a stored fuel value of 9, fuelVal is
				// 9 - 4 = 5, which is fully upgraded.
				int fuelVal = InitialCarProperties.GetCurFuelCapacity(UpgradeAvailableTruck) - (2 * (int)UpgradeAvailableTruck);
				int damageVal = InitialCarProperties.GetCurDamageResistance(UpgradeAvailableTruck) - (2 * (int)UpgradeAvailableTruck);
				int scoreVal = InitialCarProperties.GetCurScoreMultiplier(UpgradeAvailableTruck) - (2 * (int)UpgradeAvailableTruck);
				int Stuntval = InitialCarProperties.GetCurStuntMultiplier(UpgradeAvailableTruck) - (2 * (int)UpgradeAvailableTruck);
				
				int fuelCost = UpgradeCast.CarUpgradeFuelCost(UpgradeAvailableTruck,fuelVal);
				int damageCost = UpgradeCast.CarUpgradeDamageResistanceCost(UpgradeAvailableTruck,damageVal);
				int scoreCost = UpgradeCast.CarUpgradeScoreMultplierCost(UpgradeAvailableTruck,scoreVal);
				int stuntCost = UpgradeCast.CarUpgradeStuntMuntiplerCost(UpgradeAvailableTruck,Stuntval);
				
				// A branch below needs its cost to equal min and its level to be below 5. They are
				// checked in the order fuel, damage, score, stunt, so a tie goes to the earlier
				// property. If none qualifies, the panel is left unchanged.
				int min = FindMin(fuelCost,damageCost,scoreCost,stuntCost);
				
				bool enableShop = false;
				// With all four levels at 5 no upgrade is offered; the flag only skips the
				// selection below.
				if ((fuelVal == 5)&&(damageVal == 5)&&(scoreVal == 5)&&(Stuntval == 5))
				{
					enableShop = true;
				}
				if (!enableShop)
				{
					if ((min == fuelCost)&&(fuelVal != 5))
		           {
							type = UpgradeType.Fuel;
							text.text = "Fuel Upgrade Availabile";
							upgradeTypeText.text = "FUEL CAPACITY";
							costText.text = ""+fuelCost;
					        DisplayBar(InitialCarProperties.GetCurFuelCapacity,bar,barmesh,upgradeBtn,truckBuyBtn,shopBtn);
				   }else if ((min == damageCost)&&(damageVal != 5))
				   {
						     	type = UpgradeType.Damage;
							    text.text = "Damage Upgrade Availabile";
				                upgradeTypeText.text = "DAMAGE CAPACITY";
							    costText.text = ""+damageCost;
					            DisplayBar(InitialCarProperties.GetCurDamageResistance,bar,barmesh,upgradeBtn,truckBuyBtn,shopBtn);
				   }else if ((min == scoreCost)&&(scoreVal != 5))
				   {
								type = UpgradeType.ScoreMultplier;
							    text.text = "Score Multiplier Upgrade Availabile";
						        upgradeTypeText.text = "SCORE CAPACITY";
							    costText.text = ""+scoreCost;
					     	    DisplayBar(InitialCarProperties.GetCurScoreMultiplier,bar,barmesh,upgradeBtn,truckBuyBtn,shopBtn);
				   }else if ((min == stuntCost)&&(Stuntval != 5))
				   {
								type = UpgradeType.StuntMultiplier;
							    text.text = "Stunt Multiplier Upgrade Availabile";
						        upgradeTypeText.text = "STUNT CAPACITY";
							    costText.text = ""+stuntCost;
						        DisplayBar(InitialCarProperties.GetCurStuntMultiplier,bar,barmesh,upgradeBtn,truckBuyBtn,shopBtn);
				   }
				}
				
			}else
			{
				// The target truck's status is not On, so the panel offers a truck to buy instead
				// of an upgrade.
				DisplayNextLockTruck(truck,text,truckBuyBtn,upgradeBtn,shopBtn);
			}
		}else
		{
			DisplayAllTruckUpgraded(truck,text,truckBuyBtn,upgradeBtn,shopBtn);
		}
	}
	
	/// <summary>
	/// Shows the bar mesh for the target truck's current level; for example, level 3 picks
	/// barArray[2]. It then shows the upgrade button and hides the buy and shop buttons. The getter
	/// is called fresh each time, so after OnPropBtnClick increments a property the bar shows the
	/// new level.
	/// </summary>
	private static void DisplayBar(CarGetPropertiesDelegate getProperty,GameObject bar,Mesh[] barArray,GameObject upgradeBtn,GameObject truckBuyBtn,GameObject shopBtn)
	{
        int i = (int)UpgradeAvailableTruck;
        int value = getProperty(UpgradeAvailableTruck) - (2*(i));
        
        Mesh meshPlane = barArray[value - 1];
        bar.GetComponent<MeshFilter>().mesh = meshPlane;
        upgradeBtn.SetActive(true);
        truckBuyBtn.SetActive(false);
		shopBtn.SetActive(false);
    }				


    /// <summary>
    /// When the coin total covers amount, raises one property of the target truck by one stored
    /// step and spends the coins. The bar is redrawn and DisableButton checks for level 5 only
    /// after the increment. That is why the purchase reaching level 5 swaps the button to its
    /// fully-upgraded mesh. Without enough coins nothing is bought: the bar and upgrade button are
    /// hidden and the shop button is shown.
    /// </summary>
    private static void OnPropBtnClick(CarSetPropertiesDelegate setProperty,CarGetPropertiesDelegate getProperty, int amount,GameObject bar,Mesh[] barArray,NormalGUIButton btn,Mesh fullyUpgrade,TextMesh DisplayText,GameObject upgradeBtn,GameObject truckBuyBtn,GameObject shopBtn,TextMesh totalAmount)
    {
        if (DataHadler.TotalCoinCollected >= amount)
        {
			setProperty(UpgradeAvailableTruck, (getProperty(UpgradeAvailableTruck) + 1));
			// Checked after the increment, so the purchase that completes the truck is reported.
			if (CheckForTruckFullyUpgrade(UpgradeAvailableTruck))
			{
				DataHadler.SendToGA("Fully Upgraded",UpgradeAvailableTruck+"","GameOver",UpgradeCast.TruckFullyUpgradeCost(UpgradeAvailableTruck)+"");
			}

            // Each purchase adds its full cost to all three mission counters before the coins are
            // deducted.
            MissionData.Coins5000ForUpgradingTruck += amount;
            MissionData.Coins15000ForUpgradingTruck += amount;
            MissionData.Coins25000ForUpgradingTruck += amount;

			DisplayBar(getProperty,bar,barArray,upgradeBtn,truckBuyBtn,shopBtn);
            int propVal = getProperty(UpgradeAvailableTruck) - (2 * (int)UpgradeAvailableTruck);
            DisableButton(propVal,btn,fullyUpgrade,DisplayText);
            DataHadler.TotalCoinCollected -= amount;
            totalAmount.text = "" + DataHadler.TotalCoinCollected;
        }
        else
        {
			DisplayText.text = "Insufficient Coins";
            bar.SetActive(false);
            btn.gameObject.SetActive(false);
			shopBtn.gameObject.SetActive(true);
		 }
    }
     

	private static  int FindMin(int a,int b,int c,int d)
	{
		int min = Mathf.Min(Mathf.Min(Mathf.Min(a,b),c),d);
		return min;
	} 
	
    /// <summary>
    /// Charges for the property held in type at the cost of its current level, then recomputes the
    /// cost text from the level after the attempt. For example, if fuel goes from level 2 to 3, the
    /// text shows the level-3 fuel cost. A failed purchase leaves the level, and so the shown cost,
    /// unchanged.
    /// </summary>
    public static void UpgradeProperties(GameObject bar, Mesh[] barArray, TextMesh costText, NormalGUIButton btn, Mesh fullyUpgrade, TextMesh DisplayText,GameObject upgradeBtn,GameObject truckBuyBtn,GameObject shopBtn,TextMesh totalCoin)
	{
		switch (type)
		{
			case UpgradeType.Fuel:
			int fuelValue = UpgradeCast.CarUpgradeFuelCost(UpgradeAvailableTruck,InitialCarProperties.GetCurFuelCapacity(UpgradeAvailableTruck)  - (2 * (int)UpgradeAvailableTruck));
			OnPropBtnClick(InitialCarProperties.SetCurFuelCapacity,InitialCarProperties.GetCurFuelCapacity,fuelValue,bar,barArray,btn,fullyUpgrade,DisplayText,upgradeBtn,truckBuyBtn,shopBtn,totalCoin);
	        costText.text = "" + UpgradeCast.CarUpgradeFuelCost(UpgradeAvailableTruck,InitialCarProperties.GetCurFuelCapacity(UpgradeAvailableTruck)  - (2 * (int)UpgradeAvailableTruck));
					break;
							
						
			case UpgradeType.Damage:
			int damageValue = UpgradeCast.CarUpgradeDamageResistanceCost(UpgradeAvailableTruck,InitialCarProperties.GetCurDamageResistance(UpgradeAvailableTruck) - (2 * (int)UpgradeAvailableTruck));
			OnPropBtnClick(InitialCarProperties.SetCurDamageResistance,InitialCarProperties.GetCurDamageResistance,damageValue,bar,barArray,btn,fullyUpgrade,DisplayText,upgradeBtn,truckBuyBtn,shopBtn,totalCoin);
			costText.text = "" + UpgradeCast.CarUpgradeDamageResistanceCost(UpgradeAvailableTruck,InitialCarProperties.GetCurDamageResistance(UpgradeAvailableTruck) - (2 * (int)UpgradeAvailableTruck));
					break;
					
		   case UpgradeType.ScoreMultplier:
			int scoreValue = UpgradeCast.CarUpgradeScoreMultplierCost(UpgradeAvailableTruck,InitialCarProperties.GetCurScoreMultiplier(UpgradeAvailableTruck) - (2 * (int)UpgradeAvailableTruck));
			OnPropBtnClick(InitialCarProperties.SetCurScoreMultiplier,InitialCarProperties.GetCurScoreMultiplier,scoreValue,bar,barArray,btn,fullyUpgrade,DisplayText,upgradeBtn,truckBuyBtn,shopBtn,totalCoin);
			costText.text = "" + UpgradeCast.CarUpgradeScoreMultplierCost(UpgradeAvailableTruck,InitialCarProperties.GetCurScoreMultiplier(UpgradeAvailableTruck) - (2 * (int)UpgradeAvailableTruck));
			break;
			  
		   case UpgradeType.StuntMultiplier:
			int Stuntval =  UpgradeCast.CarUpgradeStuntMuntiplerCost(UpgradeAvailableTruck,InitialCarProperties.GetCurStuntMultiplier(UpgradeAvailableTruck) - (2 * (int)UpgradeAvailableTruck));
			OnPropBtnClick(InitialCarProperties.SetCurStuntMultiplier,InitialCarProperties.GetCurStuntMultiplier,Stuntval,bar,barArray,btn,fullyUpgrade,DisplayText,upgradeBtn,truckBuyBtn,shopBtn,totalCoin);
			costText.text = "" + UpgradeCast.CarUpgradeStuntMuntiplerCost(UpgradeAvailableTruck,InitialCarProperties.GetCurStuntMultiplier(UpgradeAvailableTruck) - (2 * (int)UpgradeAvailableTruck));
			 break;
		}
		}

	/// <summary>
	/// Acts only at level 5. It hides the button's New Text child and sets both its current and
	/// disabled meshes to the fully-upgraded mesh. It then disables the button and its collider and
	/// shows the fully-upgraded message. Lower levels leave the button as it is.
	/// </summary>
	private static void DisableButton(int pUpgradeValue,NormalGUIButton pBtn,Mesh fullyupgrade,TextMesh DisplayText)
	{
		if (pUpgradeValue == 5)
		{
			pBtn.transform.FindChild("New Text").gameObject.SetActive(false);
			pBtn.GetComponent<MeshFilter>().mesh = fullyupgrade;
			pBtn._DisableStateMesh = fullyupgrade;
			pBtn.SetDisable(true);
			pBtn.collider.enabled = false;
			DisplayText.text = "Fully Upgrade";
		}
	}
	
	/// <summary>
	/// Undoes DisableButton: restores the normal mesh, collider and enabled state, and shows the
	/// bar_1 and New Text children again.
	/// </summary>
	public static void  EnableBtn(NormalGUIButton pBtn)
	{
		pBtn.GetComponent<MeshFilter>().mesh = pBtn._NormalStateMesh;
			pBtn.collider.enabled = true;
			pBtn.SetDisable(false);
			pBtn.transform.FindChild("bar_1").gameObject.SetActive(true);
		    pBtn.transform.FindChild("New Text").gameObject.SetActive(true);
	}
    
    /// <summary>
    /// Picks the first truck by enum index 0 to 5 whose status string is Off, skipping indices 2
    /// and 3. If none is found it falls back to BigRedBeast, then HammerSlam, each only if still
    /// Off. When every candidate is On it sets allTrucksUpgraded and leaves UpgradeAvailableTruck
    /// unchanged.
    /// </summary>
    private static void CheckForNextLockTruck()
    {
        bool Able = false;
        for (int i = 0; i < 6; i++)
        {
			if (InitialCarProperties.GetCurCarStatus((CarType)i) == "Off")
            {
				if (( i == 2 ) || ( i == 3))
				{
					continue;
				}else
				{
              	    Able = true;
                    UpgradeAvailableTruck = (CarType)i;
                    break;
				}
            }
        }

        if (!Able)
        {
            if (InitialCarProperties.GetCurCarStatus(CarType.BigRedBeast) == "Off")
            {
                 UpgradeAvailableTruck = CarType.BigRedBeast;
            }else if (InitialCarProperties.GetCurCarStatus(CarType.HammerSlam) == "Off")
			{
				UpgradeAvailableTruck = CarType.HammerSlam;
				
			}else
			{
				allTrucksUpgraded = true;
			}
		}
	}
    /// <summary>
    /// Shows the description for the target truck and hides every other model among indices 0 to 5.
    /// For index 1 or 3 it shows only the text and hides all three buttons, leaving the model as
    /// the caller set it. For any other index it shows the model and the buy button.
    /// </summary>
    private static void DisplayNextLockTruck(GameObject[] truck,TextMesh text, GameObject TruckBuyBtn,GameObject upgradeBuyBtn,GameObject shopBtn)
    {
        for (int i = 0; i < 6; i++)
        {
            if (i == (int)UpgradeAvailableTruck)
            {
				if ((i == 1)||(i== 3))
				{
				   UpgradeAvailableTruck = (CarType)i;
				   dispalyTruckQuality(UpgradeAvailableTruck,text);
                   TruckBuyBtn.SetActive(false);
                   upgradeBuyBtn.SetActive(false);
				   shopBtn.SetActive(false);
				}else
				{
                   dispalyTruckQuality(UpgradeAvailableTruck,text);
				   truck[i].SetActive(true);
				   TruckBuyBtn.SetActive(true);
				   upgradeBuyBtn.SetActive(false);
				   shopBtn.SetActive(false);
				}
			 }
            else
            {
                truck[i].SetActive(false);
            }
        }
    }
    
    /// <summary>
    /// Writes the perk or unlock text for the given truck; a type with no case here leaves the text
    /// as it was.
    /// </summary>
    private static void dispalyTruckQuality(CarType type,TextMesh text)
    {
        switch (type)
        {
            case CarType.BigRedBeast:
                text.text = "Coin multiplier is always free for this Truck";
                break;


            case CarType.WhiteRhino:
                text.text = "This will Start with Boost always";
                break;

            case CarType.GreenNinja:
                text.text = "Coin multiplier is always free for this Truck";
                break;

            case CarType.BluePet:
				text.text = "COMPLETE 10 MISSIONS TO UNLOCK THIS  TRUCK";
                break;

            case CarType.HammerSlam:
				text.text = "COMPLETE 20 MISSIONS TO UNLOCK THIS  TRUCK";
                break;
        }
    }

    /// <summary>
    /// Keeps the truck on screen as the target unless all four of its levels are 5. In that case it
    /// scans indices 0 to 5 for the first truck whose status is On and has any level below 5. If
    /// every owned truck is maxed, it hands over to CheckForNextLockTruck to look for a truck to
    /// buy.
    /// </summary>
    private static void CheckForUpgradeAvailableTruck()
    {
        int fuelVal = InitialCarProperties.GetCurFuelCapacity(InitialCarProperties.CarOnScreen) - (2 * (int)InitialCarProperties.CarOnScreen);
        int damageVal = InitialCarProperties.GetCurDamageResistance(InitialCarProperties.CarOnScreen) - (2 * (int)InitialCarProperties.CarOnScreen);
        int scoreVal = InitialCarProperties.GetCurScoreMultiplier(InitialCarProperties.CarOnScreen) - (2 * (int)InitialCarProperties.CarOnScreen);
        int Stuntval = InitialCarProperties.GetCurStuntMultiplier(InitialCarProperties.CarOnScreen) - (2 * (int)InitialCarProperties.CarOnScreen);
        bool TruckUpgradable = false;
        if ((fuelVal == 5)&&(damageVal == 5)&&(scoreVal == 5)&&(Stuntval == 5))
        {
            for (int i = 0; i < 6; i++)
            {
				if (InitialCarProperties.GetCurCarStatus((CarType)i) == "On")
                {
                    int fuelVal1 = InitialCarProperties.GetCurFuelCapacity((CarType)i) - (2 * i);
                    int damageVal1 = InitialCarProperties.GetCurDamageResistance((CarType)i) - (2 * i);
                    int scoreVal1 = InitialCarProperties.GetCurScoreMultiplier((CarType)i) - (2 * i);
                    int Stuntval1 = InitialCarProperties.GetCurStuntMultiplier((CarType)i) - (2 * i);

                    if ((fuelVal1 == 5) && (damageVal1 == 5) && (scoreVal1 == 5) && (Stuntval1 == 5))
                    {
                        continue;
                    }
                    else
                    {
                        TruckUpgradable = true;
                        UpgradeAvailableTruck = (CarType)i;
                        break;
                    }
                }
            }
            if (!TruckUpgradable)
            {
                CheckForNextLockTruck();
            }
        }
        else
        {
			UpgradeAvailableTruck = InitialCarProperties.CarOnScreen;
        }

    }

    /// <summary>
    /// Buys the target truck for a flat 100 coins: the analytics event is sent and the coins
    /// deducted before its status becomes On. Only the buy button is hidden here; the upgrade
    /// options appear once CheckForUpgradeAvailability runs again and finds the truck On.
    /// </summary>
    public static void BuyTruck(TextMesh DisplayText,GameObject upgradeBtn,GameObject truckBuyBtn,GameObject shopBtn,TextMesh totalCoin)
    {
		int cost = 100;
		if (DataHadler.TotalCoinCollected >= cost)
        {
			DataHadler.SendToGA("Buy Trucks",UpgradeAvailableTruck+"","GameOver",cost+"");
			DataHadler.TotalCoinCollected -= cost;
			totalCoin.text = "" + DataHadler.TotalCoinCollected;
			InitialCarProperties.SetCurCarStatus(UpgradeAvailableTruck,"On");
            DisplayText.text = "Purchased";
            truckBuyBtn.SetActive(false);

        }
        else
        {
           DisplayText.text = "Insufficient Coins";
           truckBuyBtn.SetActive(false);
		   upgradeBtn.SetActive(false);
		   shopBtn.gameObject.SetActive(true);
		}
    }

    /// <summary>
    /// Hides every truck model and all three buttons and shows the all-upgraded text. The text and
    /// button calls sit inside the loop, so they run only when the truck array is not empty.
    /// </summary>
    private static void DisplayAllTruckUpgraded(GameObject[] truck,TextMesh text, GameObject TruckBuyBtn,GameObject upgradeBuyBtn,GameObject shopBtn)
    {
        for (int i = 0; i < truck.Length;i++)
        {
            truck[i].SetActive(false);
            text.text = "All Trucks Are Upgraded";
            TruckBuyBtn.SetActive(false);
            upgradeBuyBtn.SetActive(false);
			shopBtn.SetActive(false);
        }
    }
	
	/// <summary>
	/// Returns true only when all four levels of the given truck equal 5. The parameter shadows the
	/// static field of the same name, so any truck can be tested, not just the current target.
	/// </summary>
	public static bool CheckForTruckFullyUpgrade(CarType UpgradeAvailableTruck)
	{
		int fuelVal = InitialCarProperties.GetCurFuelCapacity(UpgradeAvailableTruck) - (2 * (int)UpgradeAvailableTruck);
        int damageVal = InitialCarProperties.GetCurDamageResistance(UpgradeAvailableTruck) - (2 * (int)UpgradeAvailableTruck);
        int scoreVal = InitialCarProperties.GetCurScoreMultiplier(UpgradeAvailableTruck) - (2 * (int)UpgradeAvailableTruck);
        int Stuntval = InitialCarProperties.GetCurStuntMultiplier(UpgradeAvailableTruck) - (2 * (int)UpgradeAvailableTruck);
		bool fullyUpgrade = false;
		if ((fuelVal == 5)&&(damageVal == 5)&&(scoreVal == 5)&&(Stuntval == 5))
		{
			fullyUpgrade = true;
		}
		return fullyUpgrade;
	}
		
}
