/*
 * Builds the text meshes, progress bar, panels, truck objects and button that Upgrades writes to.
 * It then sets stored car levels and the coin total and calls CheckForUpgradeAvailability,
 * UpgradeProperties or BuyTruck. The assertions read back the texts, active flags, meshes and
 * stored values. Each test calls Check before Buy or BuyTruck.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class UpgradeTests : World
{
	readonly TextMesh mText, mType, mCost, mTotal;
	readonly GameObject mBar, mBuyTruck, mUpgrade, mShop;
	/// <summary>
	/// Five bar meshes, one per level; the tests expect index 0 before the first purchase and index
	/// 1 after it.
	/// </summary>
	readonly Mesh[] mBars = Enumerable.Range(0, 5).Select(i => new Mesh()).ToArray();
	readonly GameObject[] mTrucks;
	readonly NormalGUIButton mButton;
	readonly Mesh mFullyUpgraded = new Mesh();

	public UpgradeTests()
	{
		mText = Text("Text");
		mType = Text("Type");
		mCost = Text("Cost");
		mTotal = Text("Total");
		mBar = new GameObject("Bar", typeof(MeshFilter));
		mBuyTruck = new GameObject("BuyTruck");
		mUpgrade = new GameObject("Upgrade");
		mShop = new GameObject("Shop");
		// Six truck objects, indexed by CarType value, as the WhiteRhino assertion uses.
		mTrucks = Enumerable.Range(0, 6).Select(i => new GameObject("Truck" + i)).ToArray();
		GameObject button = new GameObject("Button", typeof(MeshFilter), typeof(BoxCollider));
		new GameObject("New Text").transform.parent = button.transform;
		new GameObject("bar_1").transform.parent = button.transform;
		mButton = button.AddComponent<NormalGUIButton>();
	}

	static TextMesh Text(string name)
	{
		return new GameObject(name).AddComponent<TextMesh>();
	}

	static void Level(CarType car, int level)
	{
		// Each level is stored offset by twice the car's enum value, so a car whose value is 0
		// stores the level unchanged.
		int stored = level + 2 * (int)car;
		InitialCarProperties.SetCurFuelCapacity(car, stored);
		InitialCarProperties.SetCurDamageResistance(car, stored);
		InitialCarProperties.SetCurScoreMultiplier(car, stored);
		InitialCarProperties.SetCurStuntMultiplier(car, stored);
	}

	void Check()
	{
		Upgrades.CheckForUpgradeAvailability(mText, mBar, mBars, mType, mCost, mTrucks, mBuyTruck, mUpgrade, mShop);
	}

	void Buy()
	{
		Upgrades.UpgradeProperties(mBar, mBars, mCost, mButton, mFullyUpgraded, mText, mUpgrade, mBuyTruck, mShop, mTotal);
	}

	[Fact]
	public void TheCheapestUpgradeIsOfferedAndBought()
	{
		// With 1000 coins, the first offer costs 500, leaving 500 after the purchase; the next
		// fuel step costs 1500.
		DataHadler.TotalCoinCollected = 1000;
		Check();
		Assert.Equal("Fuel Upgrade Availabile", mText.text);
		Assert.Equal("500", mCost.text);
		Assert.Same(mBars[0], mBar.GetComponent<MeshFilter>().mesh);
		Buy();
		Assert.Equal(500, DataHadler.TotalCoinCollected);
		Assert.Equal("500", mTotal.text);
		Assert.Equal(2, InitialCarProperties.GetCurFuelCapacity(CarType.AirborneRazer));
		Assert.Equal("1500", mCost.text);
		Assert.Same(mBars[1], mBar.GetComponent<MeshFilter>().mesh);
		// The mission counter records the 500 spent.
		Assert.Equal(500, MissionData.Coins5000ForUpgradingTruck);
		Check();
		// Once fuel has risen, the cheapest offer moves to damage.
		Assert.Equal("Damage Upgrade Availabile", mText.text);
	}

	[Fact]
	public void TooFewCoinsBuyNothingAndOfferTheShop()
	{
		// 100 coins is below the 500 price, so the purchase does nothing and the shop panel is
		// shown instead.
		DataHadler.TotalCoinCollected = 100;
		Check();
		Buy();
		Assert.Equal("Insufficient Coins", mText.text);
		Assert.Equal(100, DataHadler.TotalCoinCollected);
		Assert.Equal(1, InitialCarProperties.GetCurFuelCapacity(CarType.AirborneRazer));
		Assert.False(mBar.activeSelf);
		Assert.True(mShop.activeSelf);
	}

	[Fact]
	public void TheLastLevelDisablesTheButton()
	{
		// All four properties are set to level 5, then fuel is dropped to 4, leaving one step
		// priced 6000, which exactly matches the coins.
		Level(CarType.AirborneRazer, 5);
		InitialCarProperties.SetCurFuelCapacity(CarType.AirborneRazer, 4);
		DataHadler.TotalCoinCollected = 6000;
		Check();
		Assert.Equal("6000", mCost.text);
		Buy();
		Assert.Equal("Fully Upgrade", mText.text);
		Assert.Same(mFullyUpgraded, mButton.GetComponent<MeshFilter>().mesh);
		Assert.False(mButton.collider.enabled);
		Assert.True(Upgrades.CheckForTruckFullyUpgrade(CarType.AirborneRazer));
	}

	[Fact]
	public void AFullyUpgradedTruckPointsToTheNextLockedOneWhichCanBeBought()
	{
		// With AirborneRazer maxed and BluePet still locked, the text points to the mission
		// requirement and no buy panel is shown.
		Level(CarType.AirborneRazer, 5);
		Check();
		Assert.Equal("COMPLETE 10 MISSIONS TO UNLOCK THIS  TRUCK", mText.text);
		Assert.False(mBuyTruck.activeSelf);
		// Unlocking and maxing BluePet moves the offer on to WhiteRhino, which can be bought.
		InitialCarProperties.SetCurCarStatus(CarType.BluePet, "On");
		Level(CarType.BluePet, 5);
		Check();
		Assert.Equal("This will Start with Boost always", mText.text);
		Assert.True(mBuyTruck.activeSelf);
		Assert.True(mTrucks[(int)CarType.WhiteRhino].activeSelf);
		// 100 coins buys WhiteRhino and leaves 0, so its price here is 100.
		DataHadler.TotalCoinCollected = 100;
		Upgrades.BuyTruck(mText, mUpgrade, mBuyTruck, mShop, mTotal);
		Assert.Equal("On", InitialCarProperties.GetCurCarStatus(CarType.WhiteRhino));
		Assert.Equal(0, DataHadler.TotalCoinCollected);
		Assert.Equal("Purchased", mText.text);
	}

	[Fact]
	public void EveryTruckOwnedAndUpgradedIsTheEnd()
	{
		// All six trucks are owned and at level 5, so nothing is left to offer.
		for (int i = 0; i < 6; i++)
		{
			InitialCarProperties.SetCurCarStatus((CarType)i, "On");
			Level((CarType)i, 5);
		}
		Check();
		Assert.Equal("All Trucks Are Upgraded", mText.text);
		Assert.All(mTrucks, t => Assert.False(t.activeSelf));
	}
}
