/*
 * Tests screen flow and the menu components: pause and resume, the pause screen's mission texts,
 * retry, menu and shop navigation, the settings controls, the blink and flash animations, and the
 * boot loading screen. Runs are driven by StartRun and by Do steps such as "tap <button>" and "key
 * escape", and the current screen is read from Screen. The settings and loading tests build their
 * components with Make and fill in only the fields they need.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : World
{
	[Theory]
	[InlineData("tap BtnResume")]
	[InlineData("key escape")]
	public void PauseFreezesTheTruckAndResumeLetsItGo(string resume)
	{
		StartRun();
		Vector3 velocity = Truck.rigidbody.velocity;
		Do("tap BtnPause", "wait 0.5");
		Assert.Equal("GamePause", Screen);
		Assert.True(DataHadler.GamePause);
		float x = Truck.transform.position.x;
		// Just after resuming, the truck has not moved. Only after another 0.2 s is the pause flag
		// cleared and the body free again, with at least the speed it had before the pause.
		Do(resume, "wait 0.3");
		Assert.Equal("GamePlay", Screen);
		Assert.Equal(x, Truck.transform.position.x);
		Do("wait 0.2");
		Assert.False(DataHadler.GamePause);
		Assert.False(Truck.rigidbody.isKinematic);
		Assert.True(Truck.rigidbody.velocity.x >= velocity.x);
		Assert.True(Truck.transform.position.x > x);
	}

	[Fact]
	public void OnlyALongMissionTextScrollsOnThePauseScreen()
	{
		StartRun();
		// Only the long text scrolls. In one second it moves 3 units left, and its dummy copy ends
		// 2 units right of the first text's start. The short text stays put.
		DataHadler.strMission1 = "Collect 3000 coins in a single run without a revive";
		DataHadler.strMission2 = "Do 2 front flips";
		Do("tap BtnPause");
		GamePauseScreenHandler pause = GameObject.Find("GamePause").GetComponent<GamePauseScreenHandler>();
		Vector3 first = pause.MissionText1.transform.localPosition, second = pause.MissionText2.transform.localPosition;
		Do("wait 1");
		Assert.Equal(first.x - 3, pause.MissionText1.transform.localPosition.x, 1);
		Assert.Equal(first.x + 2, pause.MissionTextDummy1.transform.localPosition.x, 1);
		Assert.Equal(second, pause.MissionText2.transform.localPosition);
	}

	[Fact]
	public void RetryStartsTheRunAgain()
	{
		StartRun();
		// Retrying after a coin puts the truck back at x = -190 with distance and coins at zero.
		// After 1.5 s the run is live again.
		Do("coin", "tap BtnPause", "wait 0.5", "tap BtnRetry", "wait 0.3");
		Assert.Equal("GamePlay", Screen);
		Assert.Equal(-190, Truck.transform.position.x);
		Assert.Equal(0, ScoreHandler.Instance.DistanceTravel);
		Assert.Equal(0, DataHadler.OneGameCoinCollected);
		Do("wait 1.5");
		Assert.False(DataHadler.GameOver);
		Assert.True(Truck.transform.position.x > -190);
	}

	[Fact]
	public void MenuReloadsTheGameScene()
	{
		StartRun();
		GameObject oldManager = GameObject.Find("ScreenManager");
		Do("tap BtnPause", "wait 0.5", "tap BtnMenu", "wait 0.4");
		// The reload destroys the old ScreenManager, which Unity's null check confirms.
		Assert.True(oldManager == null);
		Assert.Equal("LoadingScreen", Screen);
	}

	[Fact]
	public void ACoinPackEndsUnpaidAndTheShopGoesBackToTheGame()
	{
		StartRun();
		DataHadler.TotalCoinCollected = 100;
		// The run is paused and marked as entered from GamePlay, so Back returns to play and
		// clears the pause.
		CarController.Inctance.Pause();
		DataHadler.LastSelectedScreen = PrevScreen.GamePlay;
		GameObject.Find("ScreenManager").GetComponent<ScreenHandler>().LoadScreen("ShopScreen");
		Do("wait 0.5", "tap BtnBuy3");
		// Buying pack 3 only adds a request; the coin count and its label both stay at 100.
		Assert.Equal("InAppConsumable:3", ExternalInterfaceHandler.Instance.Requests[ExternalInterfaceHandler.Instance.Requests.Count - 1]);
		Assert.Equal(100, DataHadler.TotalCoinCollected);
		Assert.Equal("100", GameObject.Find("ShopScreen").GetComponent<ShopHandler>()._coinCollected.text);
		Do("tap BtnBack", "wait 0.5");
		Assert.Equal("GamePlay", Screen);
		Assert.False(DataHadler.GamePause);
	}

	/// <summary>
	/// Where the shop leads depends on LastSelectedScreen: from play the free-coins button opens
	/// FreeCoins, and from game over Back returns there.
	/// </summary>
	[Theory]
	[InlineData(PrevScreen.GamePlay, "BtnFreecoins", "FreeCoins")]
	[InlineData(PrevScreen.GameOver, "BtnBack", "GameOver")]
	public void TheShopOpensFreeCoinsOrGoesBackToGameOver(PrevScreen from, string button, string screen)
	{
		StartRun();
		DataHadler.LastSelectedScreen = from;
		GameObject.Find("ScreenManager").GetComponent<ScreenHandler>().LoadScreen("ShopScreen");
		Do("wait 0.5", "tap " + button);
		Assert.Equal(screen, Screen);
	}

	static SettingsScript Settings()
	{
		// The GameHandler with a menu clip lets the sound test check GameHandler.instance's audio.
		// The slider runs from 0.5 to 5.
		Make<GameHandler>(h => { }, typeof(AudioSource))._MenuClip = new AudioClip();
		return Make<SettingsScript>(s =>
		{
			s._mute = new GameObject("Mute");
			s._unmute = new GameObject("Unmute");
			s._SldrSenstivity = s.gameObject.AddComponent<Slider>();
			s._SldrSenstivity.minValue = 0.5f;
			s._SldrSenstivity.maxValue = 5f;
		});
	}

	[Fact]
	public void SoundButtonMutesAndUnmutes()
	{
		SettingsScript settings = Settings();
		PlayerLoop.Frame();
		Assert.True(GameHandler.instance.audio.isPlaying);
		settings.SoundButton();
		Assert.Equal(1, DataHadler.MuteSound);
		Assert.Equal(0, AudioListener.volume);
		Assert.True(settings._mute.activeSelf);
		Assert.False(GameHandler.instance.audio.isPlaying);
		settings.SoundButton();
		Assert.Equal(0, DataHadler.MuteSound);
		Assert.Equal(1, AudioListener.volume);
		Assert.True(settings._unmute.activeSelf);
		Assert.True(GameHandler.instance.audio.isPlaying);
	}

	[Fact]
	public void SensitivityStepsWithinItsBoundsAndFollowsTheSlider()
	{
		// Starting at 2.5, each step adds or subtracts 0.1. The asserts let the value end up to
		// one step past either bound. Setting the slider to 3 and calling SliderValue saves 3.
		PlayerPrefs.SetFloat("AcceSliderValue", 2.5f);
		SettingsScript settings = Settings();
		PlayerLoop.Frame();
		settings.IncreseValue();
		Assert.Equal(2.6f, PlayerPrefs.GetFloat("AcceSliderValue"), 3);
		for (int i = 0; i < 40; i++)
			settings.IncreseValue();
		Assert.InRange(PlayerPrefs.GetFloat("AcceSliderValue"), 5f, 5.1f);
		for (int i = 0; i < 60; i++)
			settings.DecreseValue();
		Assert.InRange(PlayerPrefs.GetFloat("AcceSliderValue"), 0.4f, 0.5f);
		settings._SldrSenstivity.value = 3f;
		settings.SliderValue();
		PlayerLoop.Frame();
		Assert.Equal(3f, PlayerPrefs.GetFloat("AcceSliderValue"));
	}

	[Theory]
	[InlineData(0, false, "MainMenuScene")]
	[InlineData(1, false, "MainMenuSceneVr")]
	[InlineData(0, true, "MainMenuScene")]
	public void HomeAndEscapeLeaveForTheMenu(int gameType, bool escape, string menu)
	{
		// Registering the menu scene as empty lets it load. GameType 1 picks the VR menu, and
		// Escape leads to the same menu as Home.
		PlayerLoop.Scenes[menu] = () => { };
		exitScript.GameType = gameType;
		SettingsScript settings = Settings();
		PlayerLoop.Frame();
		if (escape)
			Do("key escape");
		else
			settings.Home();
		PlayerLoop.Frame();
		Assert.Equal(menu, Application.loadedLevelName);
	}

	[Fact]
	public void BlinkDoorsCloseThenOpenAndHide()
	{
		StartRun();
		BlinkAnimation blink = BlinkAnimation.Instance;
		// A 0.3 s blink has the doors closed by 0.34 s, then opens and hides them and leaves the
		// object at (0,0,-9). ExitAnimation closes the doors again and calls the callback.
		blink.PlayAnimation(0.3f);
		PlayerLoop.Run(0.34f);
		Assert.Equal(0, blink._top.transform.localPosition.y, 3);
		Assert.Equal(0, blink._bottom.transform.localPosition.y, 3);
		PlayerLoop.Run(0.6f);
		Assert.False(blink.gameObject.activeSelf);
		Assert.Equal(new Vector3(0, 0, -9), blink.transform.position);
		bool closed = false;
		blink.ExitAnimation(() => closed = true);
		PlayerLoop.Run(0.34f);
		Assert.True(closed);
		Assert.Equal(0, blink._bottom.transform.localPosition.y, 3);
	}

	[Fact]
	public void TheUpgradePopUpPausesTheRunAndTheFlashPassesAfterItsTime()
	{
		StartRun();
		GameManager manager = GameManager.Instance;
		// Showing the popup pauses the run, and disabling it hides it and clears the pause within
		// 0.5 s. The camera flash goes off within 0.32 s.
		manager.ShowUpgradePopUp();
		Assert.True(manager.UpgradePopUp.activeSelf);
		Assert.True(DataHadler.GamePause);
		manager.DisableUpgradePopUp();
		PlayerLoop.Run(0.5f);
		Assert.False(manager.UpgradePopUp.activeSelf);
		Assert.False(DataHadler.GamePause);
		manager.CameraFlash();
		Assert.True(manager.FlashImage.activeSelf);
		PlayerLoop.Run(0.32f);
		Assert.False(manager.FlashImage.activeSelf);
	}

	[Theory]
	[InlineData(0, "Game")]
	[InlineData(1, "GameVr")]
	public void TheBootLoadingScreenLoadsTheGameThenOpensItsShutters(int gameType, string scene)
	{
		System.Action game = PlayerLoop.Scenes["Game"]; // the program builds no VR scene: only this name builds the game
		PlayerLoop.Scenes.Remove("Game");
		PlayerLoop.Scenes[scene] = game;
		exitScript.GameType = gameType;
		// On its first frame the screen creates the ScreenManager. It shows Loading... by 0.4 s
		// and has destroyed itself and its image by 1.9 s.
		GameLoadingScreen loading = Make<GameLoadingScreen>(l =>
		{
			l._camera = new GameObject("Camera");
			l._LoadingImage = new GameObject("Image");
			l._top = new GameObject("Top").transform;
			l._bottom = new GameObject("Bottom").transform;
			l._topText = new GameObject("TopText").AddComponent<TextMesh>();
			l._bottomText = new GameObject("BottomText").AddComponent<TextMesh>();
		});
		PlayerLoop.Frame();
		Assert.NotNull(GameObject.Find("ScreenManager"));
		PlayerLoop.Run(0.4f);
		Assert.Equal("Loading...", loading._topText.text);
		PlayerLoop.Run(1.5f);
		Assert.True(loading == null);
		Assert.Null(GameObject.Find("Image"));
	}
}
