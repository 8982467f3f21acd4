/*
 * Plays whole runs in the Game scene and checks the state of the truck, the HUD and the static
 * data that result. Most tests start with StartRun. They then script input and physics with Do
 * steps such as "air", "turn", "ground", "coin", "obstacle" and "wait", or let time pass with
 * PlayerLoop.Run. Results are read from CarController.Inctance, Truck, Hud, DataHadler and
 * MissionData. The timings in the asserts are part of what these tests pin down: the start delay
 * before steering works, the hit cooldown, how long popups stay and how long the scene takes to
 * switch.
 */
using UnityEngine;
using Xunit;

public class RunTests : World
{
	[Fact]
	public void LoadingScreenOpensTheHudWithTheChosenTruck()
	{
		InitialCarProperties.CarOnScreen = CarType.BluePet;
		Application.LoadLevel("Game");
		// After 2 s the loading screen is still up and no CarController exists yet. Another 0.6 s
		// opens the HUD.
		PlayerLoop.Run(2f);
		Assert.Equal("LoadingScreen", Screen);
		Assert.Null(CarController.Inctance);
		PlayerLoop.Run(0.6f);
		Assert.Equal("GamePlay", Screen);
		Assert.Same(Truck.transform, PathHandlerNew.Instance._Car);
		Assert.Equal(3, CarController.Inctance.CarPropInstance.Mileage); // BluePet at level 1: 1 + 2 * 1
	}

	[Fact]
	public void TruckSpeedsUpToItsTopSpeedAndHoldsIt()
	{
		StartRun();
		Assert.True(CarController.Inctance.CarSpeed > 0);
		// Within three seconds the speed settles in the 90 to 92 band, and the rear-left motor
		// torque is then zero.
		PlayerLoop.Run(3f);
		Assert.InRange(CarController.Inctance.CarSpeed, 90, 92);
		Assert.Equal(0, CarController.Inctance._RLWheelCollider.motorTorque);
	}

	[Theory]
	[InlineData("game over")]
	[InlineData("fuel out")]
	public void TruckBrakes(string reason)
	{
		StartRun();
		// Either reason should put a brake torque of 20 on the rear wheel and lower the speed
		// within half a second.
		if (reason == "game over")
			DataHadler.GameOver = true;
		else
			DataHadler.RemainingFuel = 0;
		float speed = CarController.Inctance.CarSpeed;
		PlayerLoop.Run(0.5f);
		Assert.Equal(20, CarController.Inctance._RRWheelCollider.brakeTorque);
		Assert.True(CarController.Inctance.CarSpeed < speed);
	}

	/// <summary>
	/// Touching right spins the truck toward negative z and touching left toward positive z.
	/// Setting Inverted to 1 flips the sign. A tilt of 0.1 acts like touching right.
	/// </summary>
	[Theory]
	[InlineData("touch right", 0, -1)]
	[InlineData("touch left", 0, 1)]
	[InlineData("touch right", 1, 1)]
	[InlineData("tilt 0.1", 0, -1)]
	public void TheTruckTurnsInTheAirAsThePlayerSteers(string input, int inverted, int direction)
	{
		StartRun();
		DataHadler.Inverted = inverted;
		// Inverted is called after the setting changes so that the new value is read.
		InputHandler.Inverted();
		Do("air 3", input, "wait 1");
		Assert.InRange(direction * Truck.rigidbody.angularVelocity.z, 2f, 2.5f); // held once past the cap of 2
	}

	[Fact]
	public void NoSteeringBeforeTheStartDelay()
	{
		Application.LoadLevel("Game");
		// At 3.7 s the start delay is not over. Steering pressed now has no effect at first, so
		// only the take-off spin of -0.5 shows. A second later steering holds the spin in the -2.5
		// to -2 band.
		PlayerLoop.Run(3.7f);
		Do("air 3", "touch right", "wait 0.5");
		Assert.Equal(-0.5f, Truck.rigidbody.angularVelocity.z, 3); // the take-off nudge alone
		Do("wait 1");
		Assert.InRange(Truck.rigidbody.angularVelocity.z, -2.5f, -2f);
	}

	/// <summary>
	/// Turning past 360 degrees either way counts one flip. Negative degrees count as forward, in
	/// RightRotationCount, and positive degrees as backward. The flip text is shown either way.
	/// </summary>
	[Theory]
	[InlineData(-365, 1, 0)]
	[InlineData(365, 0, 1)]
	public void FlipsAreCountedBothWaysWithThePopup(int degrees, int forward, int backward)
	{
		StartRun();
		Do("air 5", "turn " + degrees);
		Assert.Equal(1, DataHadler.OneGameFlipCount);
		Assert.Equal(forward, MissionData.RightRotationCount);
		Assert.Equal(backward, MissionData.LeftRotationCount);
		Assert.True(Truck.GetComponent<CountRotation>()._flipScorText.renderer.enabled);
	}

	[Fact]
	public void AForwardFlipFromATiltedTakeOffLeavesTheRightRemainder()
	{
		StartRun();
		Truck.transform.eulerAngles = new Vector3(0, 0, 30); // a flip now needs 330 degrees
		// A 340-degree turn passes the 330 needed, leaving 10. Those 10 plus the next 355 make
		// 365, which passes 360, so a second flip is counted.
		Do("air 5", "turn -340");
		Assert.Equal(1, DataHadler.OneGameFlipCount);
		Do("turn -355");
		Assert.Equal(2, DataHadler.OneGameFlipCount);
	}

	[Fact]
	public void APerfectLandingShakesBoostsLightsACircleAndShowsItsBonus()
	{
		StartRun();
		float y = Camera.main.transform.position.y;
		// A full flip from height 5 followed by a landing is perfect. Boost starts, the first
		// circle filler lights, the popup shows +200 and the ground particles play. After 0.4 s
		// the camera shake has settled back to the starting height.
		Do("air 5", "turn -365", "ground");
		Assert.True(DataHadler.StartBoost);
		Assert.Equal(1, DataHadler.PerfectLandingCount);
		Assert.True(Hud._CicleFillerObjects[0].renderer.enabled);
		Assert.False(Hud._CicleFillerObjects[1].renderer.enabled);
		Assert.Equal("Perfect Landing  \n  Bonus  +200", Hud._bonusPopText.GetComponent<TextMesh>().text);
		Assert.True(CarDamageHandler.Instance.GroundEffectParticle.isPlaying);
		PlayerLoop.Run(0.4f);
		Assert.Equal(y, Camera.main.transform.position.y); // back where it was after the shake
	}

	/// <summary>
	/// Height 2 is too low to give a boost. Height 5 with a 30-degree tilt gives a boost but is not
	/// level enough to be perfect.
	/// </summary>
	[Theory]
	[InlineData(2, 0, false, false)]
	[InlineData(5, 30, true, false)]
	public void OnlyHighLandingsBoostAndOnlyLevelOnesArePerfect(int height, int tilt, bool boost, bool perfect)
	{
		StartRun();
		Do("air " + height, "turn " + tilt, "ground");
		Assert.Equal(boost, DataHadler.StartBoost);
		Assert.Equal(perfect ? 1 : 0, DataHadler.PerfectLandingCount);
	}

	[Fact]
	public void TheBodyHittingThePathEndsTheJumpWithoutReward()
	{
		StartRun();
		Do("air 5", "turn 180");
		Collider path = GameObject.Find("Start(Clone)").transform.FindChild("Collider").collider;
		// The body-on-path collision is sent as a message. It grounds the truck and zeroes the
		// camera's MaxDistance, and the landing that follows gives no boost.
		Truck.SendMessage("OnCollisionEnter", new Collision(Truck.transform.FindChild("BodyCollider").collider, path));
		Assert.True(CarController.Inctance.IsGrounded);
		Assert.Equal(0, CameraFallow._CameraFallow.MaxDistance);
		Do("turn 180", "ground");
		Assert.False(DataHadler.StartBoost);
	}

	[Fact]
	public void TheTenthPerfectLandingPays500Coins()
	{
		StartRun();
		// With nine perfect landings already counted, this one is the tenth. The count wraps to 0,
		// 500 coins go to both the run and the total, every circle filler goes dark and the extra
		// effect shows.
		DataHadler.PerfectLandingCount = 9;
		Do("air 5", "ground");
		Assert.Equal(0, DataHadler.PerfectLandingCount);
		Assert.Equal(500, DataHadler.OneGameCoinCollected);
		Assert.Equal(500, DataHadler.TotalCoinCollected);
		Assert.All(Hud._CicleFillerObjects, c => Assert.False(c.renderer.enabled));
		Assert.True(GameManager.Instance._PerfectLandingExtraEffect._ObjectRenderer.enabled);
	}

	[Fact]
	public void BoostRaisesTheSpeedDrainsOnTheBarAndSparesTheFuel()
	{
		StartRun();
		// A full bar drains by about half per second. After 1 s the top speed is 150, the fuel is
		// untouched, and the bar's x scale equals 1 minus the boost left. By 2.1 s boost has
		// ended, the top speed is back to 90 and fuel drains again.
		BoostHandler.Instance.BoostRemaining = 1;
		BoostHandler.Instance.StartBoost();
		float fuel = DataHadler.RemainingFuel;
		PlayerLoop.Run(1f);
		Assert.Equal(150, CarController.Inctance._MaxForwardSpeed);
		Assert.True(CarController.Inctance.CarSpeed > 95);
		Assert.Equal(fuel, DataHadler.RemainingFuel);
		Assert.InRange(DataHadler.RemainingBoost, 0.45f, 0.55f);
		Assert.Equal(1 - DataHadler.RemainingBoost, Hud._boostFiller.localScale.x, 2);
		PlayerLoop.Run(1.1f);
		Assert.False(DataHadler.StartBoost);
		Assert.Equal(90, CarController.Inctance._MaxForwardSpeed);
		Assert.True(DataHadler.RemainingFuel < fuel);
	}

	[Fact]
	public void CoinsAreCountedDoubledWithTheDoublerAndMendTheTruck()
	{
		StartRun();
		Do("coin");
		Assert.Equal(1, DataHadler.OneGameCoinCollected);
		Assert.True(ParticleManager._Instance._CoinCollect.isPlaying);
		// With the doubler at 2 the second coin adds 2, for 3 in all. Starting from 98,
		// CoinCollectedForHealth passes its threshold, so health gains 0.01 and the count resets
		// to 0.
		DataHadler.CoinDoublerMul = 2;
		DataHadler.TruckHealth = 0.5f;
		CarDamageHandler.Instance.CoinCollectedForHealth = 98;
		Do("coin");
		Assert.Equal(3, DataHadler.OneGameCoinCollected);
		Assert.Equal(3, DataHadler.TotalCoinCollected);
		Assert.Equal(0.51f, DataHadler.TruckHealth, 3);
		Assert.Equal(0, CarDamageHandler.Instance.CoinCollectedForHealth);
	}

	[Fact]
	public void FuelDrainsByMileageAndWarnsWhenLow()
	{
		StartRun();
		float fuel = DataHadler.RemainingFuel;
		// One second of driving drains 0.075 of the tank.
		PlayerLoop.Run(1f);
		Assert.Equal(fuel - 0.075f, DataHadler.RemainingFuel, 3);
		// At 0.15 fuel the warning moves to layer 17. A big drum adds about 0.18, bringing fuel to
		// 0.33. The warning then returns to layer 14 and stops pulsing.
		DataHadler.RemainingFuel = 0.15f;
		PlayerLoop.Frame();
		Assert.Equal(17, Hud._LowFuel.layer);
		Do("fuel big");
		Assert.Equal(0.33f, DataHadler.RemainingFuel, 2);
		Assert.Equal(14, Hud._LowFuel.layer);
		Vector3 scale = Hud._LowFuel.transform.localScale;
		Do("wait 0.05");
		Assert.Equal(scale, Hud._LowFuel.transform.localScale); // the warning's pulse stops
	}

	[Fact]
	public void FuelDrumsRefill()
	{
		StartRun();
		DataHadler.RemainingFuel = 0.5f;
		// A small drum adds about 0.06.
		Do("fuel small");
		Assert.Equal(0.56f, DataHadler.RemainingFuel, 2);
	}

	[Fact]
	public void FuelOutEndsTheRunThroughThePopupToTheGameOverScreen()
	{
		StartRun();
		DataHadler.Running_Mission2 = MissionData.Mission33;
		// Empty and at a standstill, the truck shows the fuel-down popup and FuelEndDie is set,
		// but GameOver is still false. GameOver becomes true a second later, when the GameOver
		// screen opens. Two seconds after that the scene switches to GameOverScene.
		DataHadler.RemainingFuel = 0;
		Truck.rigidbody.velocity = Vector3.zero;
		PlayerLoop.Run(0.5f);
		Assert.True(GameManager.Instance._FuelDownCondition._ObjectRenderer.enabled);
		Assert.True(MissionData.FuelEndDie);
		Assert.False(DataHadler.GameOver);
		PlayerLoop.Run(1f);
		Assert.Equal("GameOver", Screen);
		Assert.True(DataHadler.GameOver);
		Do("obstacle"); // no HUD is open to show the hit
		Assert.Equal(0.5f, DataHadler.TruckHealth);
		PlayerLoop.Run(2f);
		Assert.Equal("GameOverScene", Application.loadedLevelName);
	}

	[Fact]
	public void HitsCostHalfTheHealthWithACooldownAndTheSecondWrecksTheTruck()
	{
		StartRun();
		Do("obstacle", "wait 0.02"); // the popup's text comes a frame after the hit
		Assert.Equal(0.5f, DataHadler.TruckHealth);
		Assert.NotEqual(string.Empty, Hud._damageText.text);
		// A second hit inside the cooldown costs nothing. After 1.5 s the next hit takes the
		// remaining half: the truck is wrecked with DieCause.Damaged, it is hidden and GameOver
		// opens.
		Do("obstacle");
		Assert.Equal(0.5f, DataHadler.TruckHealth);
		Do("wait 1.5", "obstacle");
		Assert.Equal(DieCause.Damaged, DataHadler.DeathCause);
		Assert.True(ParticleManager._Instance._CarExplosion.isPlaying);
		Assert.True(DataHadler.GameOver);
		Assert.Equal("GameOver", Screen);
		Assert.False(Truck.activeSelf);
		PlayerLoop.Run(1.6f);
		Assert.Equal("GameOverScene", Application.loadedLevelName);
	}

	[Fact]
	public void DistanceAndScoreAreShownOnTheHud()
	{
		// With a multiplier of 3 the score is the whole distance times 3. Distance counts from x =
		// -190, so it equals x + 190.
		InitialCarProperties.SetCurScoreMultiplier(CarType.AirborneRazer, 3);
		StartRun();
		PlayerLoop.Run(1f);
		ScoreHandler score = ScoreHandler.Instance;
		Assert.Equal(Truck.transform.position.x + 190, score.DistanceTravel, 2);
		Assert.Equal((int)score.DistanceTravel * 3, score.Score);
		Assert.Equal("" + (int)score.DistanceTravel, Hud._distanceTravel.text);
		Assert.Equal("" + score.Score, Hud._ScoreText.GetComponent<TextMesh>().text);
	}

	[Fact]
	public void TheCountdownStartsAt900AndTheSceneryChangesAt1000()
	{
		StartRun();
		Environment scenery = DataHadler.selectedEnvironment;
		// Moving the truck so the distance reads 900 brings up the countdown, showing 90 to 100.
		// Another 100 reaches 1000: the scenery changes and the flash shows. The truck stays
		// kinematic for less than 0.4 s.
		Truck.transform.position += new Vector3(900 - ScoreHandler.Instance.DistanceTravel, 0, 0);
		PlayerLoop.Run(0.1f);
		Assert.True(Hud._nextDestinationText.renderer.enabled);
		Assert.InRange(int.Parse(Hud._nextDestinationText.text), 90, 100);
		Truck.transform.position += new Vector3(100, 0, 0);
		PlayerLoop.Run(0.1f);
		Assert.NotEqual(scenery, DataHadler.selectedEnvironment);
		Assert.True(GameManager.Instance.FlashImage.activeSelf);
		Assert.True(Truck.rigidbody.isKinematic);
		PlayerLoop.Run(0.3f);
		Assert.False(GameManager.Instance.FlashImage.activeSelf);
		Assert.False(Truck.rigidbody.isKinematic);
	}

	/// <summary>
	/// The perks: BluePet doubles stunt bonuses, and HammerSlam gets the magnet, which widens the
	/// pickup radius from 1.05 to 4.5. WhiteRhino doubles coins, and GreenNinja starts with a full
	/// boost.
	/// </summary>
	[Theory]
	[InlineData(CarType.AirborneRazer, 1, false, 1, false)]
	[InlineData(CarType.BluePet, 2, false, 1, false)]
	[InlineData(CarType.HammerSlam, 1, true, 1, false)]
	[InlineData(CarType.WhiteRhino, 1, false, 2, false)]
	[InlineData(CarType.GreenNinja, 1, false, 1, true)]
	public void EachTruckStartsWithItsPerk(CarType car, int stuntDoubler, bool magnet, int coinDoubler, bool headStart)
	{
		InitialCarProperties.CarOnScreen = car;
		Application.LoadLevel("Game");
		PlayerLoop.Run(3.62f);
		Assert.Equal(0, CarController.Inctance._RRWheelCollider.brakeTorque); // the truck sets off
		Assert.Equal(stuntDoubler, DataHadler.StuntBonusDoubler);
		Assert.Equal(magnet, CarController.Inctance.Magnet.activeSelf);
		Assert.Equal(magnet ? 4.5f : 1.05f, Truck.GetComponentInChildren<SphereCollider>().radius);
		Assert.Equal(coinDoubler, DataHadler.CoinDoublerMul);
		Assert.Equal(headStart, DataHadler.StartBoost);
		Assert.Equal(headStart ? 1 : 0, DataHadler.RemainingBoost, 1);
	}

	[Fact]
	public void RestartResetsEveryHandler()
	{
		StartRun();
		Do("coin", "obstacle", "air 5", "ground", "wait 1");
		// The camera moves back at once. The truck and the counters are reset by the next frame,
		// and GameOver is still true right after the reset.
		GameManager.Instance.RestartGame();
		Assert.Equal(-190, Camera.main.transform.position.x); // back over the truck before the next frame
		PlayerLoop.Frame();
		Assert.Equal(new Vector3(-190, 1, 0), Truck.transform.position);
		Assert.Equal(0, ScoreHandler.Instance.DistanceTravel);
		Assert.Equal(1, DataHadler.RemainingFuel);
		Assert.Equal(1, DataHadler.TruckHealth);
		Assert.Equal(0, DataHadler.RemainingBoost);
		Assert.Equal(0, DataHadler.OneGameCoinCollected);
		Assert.Equal(0, DataHadler.PerfectLandingCount);
		Assert.True(DataHadler.GameOver);
	}
}
