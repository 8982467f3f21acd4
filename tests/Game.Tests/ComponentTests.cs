/*
 * Tests single game components one at a time. Most tests build a component with Make, drive frames
 * or timed runs through PlayerLoop, and then check what the component did to audio, transforms,
 * meshes, GUI output, static data or scheduled notifications. The tests share static state such as
 * DataHadler and PlayerPrefs. Several tests run a frame before calling into a component, so that
 * the component's start-up has already happened.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ComponentTests : World
{
	/// <summary>
	/// Builds a SoundHandler with an AudioSource and with a clip in goNoIncrease; the ticker test
	/// expects that clip to be played.
	/// </summary>
	static SoundHandler Sound()
	{
		return Make<SoundHandler>(s => s.goNoIncrease = new AudioClip(), typeof(AudioSource));
	}

	[Fact]
	public void SoundsPlayOnTheOneSource()
	{
		SoundHandler sound = Sound();
		AudioClip clip = new AudioClip();
		// With false as the second argument the clip is not started. The one-argument call plays
		// it on the handler's own source.
		sound.PlayAudio(clip, false);
		Assert.False(sound.audio.isPlaying);
		sound.PlayAudio(clip);
		Assert.Same(clip, sound.audio.clip);
		Assert.True(sound.audio.isPlaying);
	}

	[Fact]
	public void TheTickerRepeatsUntilStopped()
	{
		SoundHandler sound = Sound();
		TickerSound ticker = Make<TickerSound>(t => { });
		// A frame runs before the ticker is asked to play, so both components have already been
		// through a frame.
		PlayerLoop.Frame();
		ticker.PlayTickerSound(10);
		PlayerLoop.Frame();
		Assert.Same(sound.goNoIncrease, sound.audio.clip);
		// Clearing the clip between runs shows whether a later tick put it back. After 0.1 s it is
		// back. After StopSound, 0.3 s pass with no tick.
		sound.audio.clip = null;
		PlayerLoop.Run(0.1f);
		Assert.Same(sound.goNoIncrease, sound.audio.clip);
		ticker.StopSound();
		sound.audio.clip = null;
		PlayerLoop.Run(0.3f);
		Assert.Null(sound.audio.clip);
	}

	[Fact]
	public void TheSoundSettingIsAppliedAtStartAndTheTextsLeave()
	{
		// The setting has to be in place before the component is made. Volume is already 0 right
		// after Make, before any frame runs.
		DataHadler.MuteSound = 1;
		TextInitializer texts = Make<TextInitializer>(t =>
		{
			// All six fields share one TextMesh, so the check on _dummyText sees the last text
			// written through any of them.
			t._dummyText = t._dummyWhiteText = t._dummyRedText = t._dummyBlueText = t._dummyBlackText = t._dummyGreenText = new GameObject("Text").AddComponent<TextMesh>();
		});
		Assert.Equal(0, AudioListener.volume);
		Assert.StartsWith("123456789abc", texts._dummyText.text);
		PlayerLoop.Frame();
		// Comparing with == null uses Unity's destroyed-object check, so this passes once the
		// component has removed itself during the frame.
		Assert.True(texts == null);
	}

	[Fact]
	public void CoinsFuelAndCratesWakeInViewAndSleepOutOfIt()
	{
		Application.LoadLevel("Game");
		PlayerLoop.Frame();
		List<MonoBehaviour> pickups = new List<MonoBehaviour>();
		// Creates one instance each of coin, small fuel, big fuel and crate. The first
		// MonoBehaviour on each instance is the one whose enabled flag is checked.
		foreach (GameObject prefab in new[] { GameScene.Coin, GameScene.SmallFuel, GameScene.BigFuel, GameScene.Crate })
			pickups.Add(((GameObject)UnityEngine.Object.Instantiate(prefab)).GetComponent<MonoBehaviour>());
		WheelRotaion wheel = Make<WheelRotaion>(w => { }, typeof(MeshRenderer));
		PlayerLoop.Frame();
		Vector3 angles = pickups[0].transform.eulerAngles;
		PlayerLoop.Frame();
		Assert.NotEqual(angles, pickups[0].transform.eulerAngles); // the coin turns while in view
		foreach (MonoBehaviour item in pickups.Concat(new[] { wheel }))
		{
			Assert.True(item.enabled);
			// Every item is moved to x = 100. One frame later the wheel and every pickup should be
			// disabled, and so should each pickup's collider.
			item.transform.position = new Vector3(100, 0, 0);
		}
		PlayerLoop.Frame();
		Assert.False(wheel.enabled);
		foreach (MonoBehaviour item in pickups)
		{
			Assert.False(item.enabled);
			Assert.False(item.collider.enabled);
		}
	}

	[Fact]
	public void TheSplineRunsThroughItsPointsInTwoSeconds()
	{
		// From four points the spline is expected to hold six. The first is (-1,-1,0), which
		// equals 2·p0 − p1, so it mirrors the second point through the first.
		Vector3[] points = { new Vector3(0, 0, 0), new Vector3(1, 1, 0), new Vector3(2, 0, 0), new Vector3(3, 1, 0) };
		CRSpline spline = Make<CRSpline>(s => s._controlPoints = points, typeof(MeshRenderer));
		PlayerLoop.Frame();
		Assert.Equal(6, spline._controlPoints.Length);
		Assert.Equal(new Vector3(-1, -1, 0), spline._controlPoints[0]);
		// After one of the two seconds, x lies between 1.45 and 1.6, near 1.5, the middle of the 0
		// to 3 span. After the second the object sits on the last point.
		PlayerLoop.Run(1f);
		Assert.InRange(spline.transform.position.x, 1.45f, 1.6f); // half way along
		PlayerLoop.Run(1f);
		Assert.Equal(points[3], spline.transform.position);
	}

	[Fact]
	public void TrackMeshesGetUVsAlongTheirLength()
	{
		// meshes keeps only the last mesh set for each kind, the one at index 52, whose vertices
		// have x = 52.
		Mesh[] meshes = new Mesh[3];
		string[] kinds = { "PathPartXYUp", "PathPartXYDown", "PathPartXZ" };
		for (int k = 0; k < 3; k++)
		{
			for (int i = 0; i < 53; i++)
			{
				Mesh mesh = new Mesh { vertices = new[] { new Vector3(i, 0, 0), new Vector3(i, 1, 0) } };
				// Keys have the form Mesh/<kind><index>, with indices 0 to 52, so there are 53
				// meshes per kind.
				PlayerLoop.Resources["Mesh/" + kinds[k] + i] = mesh;
				meshes[k] = mesh;
			}
		}
		Make<UVMap>(u => { });
		PlayerLoop.Frame();
		// The expected UVs take u from the vertex x. The v values depend on the kind: Up gives
		// 0.235 and 0, Down 1 and 0, XZ 0.235 and 1.
		Assert.Equal(new[] { new Vector2(52, 0.235f), new Vector2(52, 0) }, meshes[0].uv);
		Assert.Equal(new[] { new Vector2(52, 1), new Vector2(52, 0) }, meshes[1].uv);
		Assert.Equal(new[] { new Vector2(52, 0.235f), new Vector2(52, 1) }, meshes[2].uv);
	}

	[Fact]
	public void TheAccelerometerReadoutsFollowThisFramesReading()
	{
		AccMeter meter = Make<AccMeter>(m => { });
		AcceleroTest readout = Make<AcceleroTest>(t => { });
		// The reading is set before the frame so both components use it. The meter's angles equal
		// the reading, and two non-overlapping labels are drawn, the first showing the reading.
		Input.acceleration = new Vector3(0, 90, 0);
		PlayerLoop.Frame();
		Assert.Equal(new Vector3(0, 90, 0), meter.transform.eulerAngles);
		Assert.Equal(2, GUI.drawn.Count);
		Assert.False(GUI.drawn[0].Key.Overlaps(GUI.drawn[1].Key));
		Assert.Equal("Acc :" + Input.acceleration, GUI.drawn[0].Value);
	}

	[Fact]
	public void GameEventsReachTheirListeners()
	{
		// Each listener appends its word, so the final string shows each event fired once, in the
		// order it was raised.
		string heard = string.Empty;
		EventHandler.GamePause += () => heard += "pause ";
		EventHandler.GameResume += () => heard += "resume ";
		EventHandler.GameRestart += () => heard += "restart";
		EventHandler.PauseGame();
		EventHandler.ResumeGame();
		EventHandler.RestartGame();
		Assert.Equal("pause resume restart", heard);
	}

	[Fact]
	public void KeptObjectsGoWhenTheSceneChanges()
	{
		DoNotDistroyOnLoad kept = Make<DoNotDistroyOnLoad>(d => { });
		// The trigger should make the kept object destroy itself, which the null check sees after
		// the next frame.
		GameManager.OnSceneChangedTrigger();
		PlayerLoop.Frame();
		Assert.True(kept == null);
	}

	[Fact]
	public void TheLoadingImageIsShownOnceStarted()
	{
		Transform image = new GameObject("Image").transform;
		// Registering the image as a prefab lets LoadImage instantiate it, and the copy gets
		// Unity's (Clone) suffix.
		PlayerLoop.MakePrefab(image.gameObject);
		Make<LoadingImage>(l => l._LoadingImage = image);
		PlayerLoop.Frame();
		LoadingImage.Instance.LoadImage();
		Assert.NotNull(GameObject.Find("Image(Clone)"));
	}

	/// <summary>
	/// Case one: a 48 h delay started 1 h ago leaves 47 h. Case two: a 1 h delay started 2 h ago is
	/// already past, yet one notification is still scheduled, about 0.001 h away. Both are compared
	/// to one decimal place.
	/// </summary>
	[Theory]
	[InlineData(48, 1, 47)]
	[InlineData(1, 2, 0.001)]
	public void TheDailyBonusReminderWaitsWhatIsLeftOfTheDelay(int delayHours, int hoursAgo, double waitHours)
	{
		DataHadler.Delay = TimeSpan.FromHours(delayHours);
		PlayerPrefs.SetString("StartTime", DateTime.Now.AddHours(-hoursAgo).ToString("o"));
		NotificationHandler.EnableNotification();
		Assert.Single(LocalNotification.Scheduled);
		Assert.Equal(waitHours, LocalNotification.Scheduled[0].Value.TotalHours, 1);
		// Disabling clears every scheduled notification.
		NotificationHandler.DisableNotification();
		Assert.Empty(LocalNotification.Scheduled);
	}
}
