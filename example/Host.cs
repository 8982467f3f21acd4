// The host's part of a run: what the device and the physics engine would do for each command, and
// the state that a player would see. It holds no game logic; all that it prints is the scripts' own.
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// sGroundY is the only state kept between commands: air writes it and ground reads it.
/// </summary>
public static class Host
{
	static float sGroundY;
	/// <summary>
	/// These commands need a number in invariant form: tilt 0.5 parses, while a missing argument or
	/// 0,5 returns "not a number".
	/// </summary>
	static readonly string[] sNumbered = { "wait", "tilt", "air", "turn" };
	static readonly string[] sTruckCommands = { "coin", "fuel", "obstacle", "air", "ground", "turn" };

	/// <summary>Carries out one command line; null when done, else what keeps it from being done.</summary>
	public static string Do(string line)
	{
		// Expects a non-blank line, as Program.cs passes; words[0] is the command.
		string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		string argument = words.Length > 1 ? words[1] : string.Empty;
		float number = 0;
		if (Array.IndexOf(sNumbered, words[0]) >= 0 && !float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
			return "not a number";
		// An inactive or destroyed truck counts as none.
		GameObject truck = CarController.Inctance && CarController.Inctance.gameObject.activeSelf ? CarController.Inctance.gameObject : null;
		if (truck == null && Array.IndexOf(sTruckCommands, words[0]) >= 0)
			return "no truck in the scene";
		switch (words[0])
		{
			case "wait":
				// Returns before the shared frame that follows the switch.
				PlayerLoop.Run(number);
				return null;
			case "touch":
				SystemInfo.deviceType = DeviceType.Desktop;
				// Anything but left puts the pointer at three quarters of the width and half the
				// height; off puts it there too but releases the button.
				Input.mousePosition = new Vector3(Screen.width * (argument == "left" ? 0.25f : 0.75f), Screen.height / 2f, 0);
				Input.SetMouseButton(argument != "off");
				break;
			case "tilt":
				SystemInfo.deviceType = DeviceType.Handheld;
				Input.acceleration = new Vector3(number, 0, 0);
				break;
			case "tap":
				GameObject button = GameObject.Find(argument);
				if (button != null)
					button.SendMessage("OnMouseUpAsButton");
				break;
			case "key":
				// Escape is pressed whatever the argument; with the frame after the switch, key
				// runs two frames.
				Input.PressKey(KeyCode.Escape);
				PlayerLoop.Frame();
				break;
			case "coin":
				Collect(GameScene.Coin, truck);
				return null;
			case "fuel":
				// Anything but big gives the small fuel.
				Collect(argument == "big" ? GameScene.BigFuel : GameScene.SmallFuel, truck);
				return null;
			case "obstacle":
				GameObject crate = Spawn(GameScene.Crate, truck);
				truck.transform.FindChild("BodyCollider").SendMessage("OnTriggerEnter", crate.collider);
				break;
			case "air":
				SetGrounded(truck, false);
				// The height is kept before the lift so that ground can restore it; one frame runs
				// with the wheels off the ground first.
				sGroundY = truck.transform.position.y;
				PlayerLoop.Frame();
				truck.transform.position += new Vector3(0, number, 0);
				break;
			case "ground":
				truck.transform.position = new Vector3(truck.transform.position.x, sGroundY, truck.transform.position.z);
				truck.rigidbody.angularVelocity = Vector3.zero;
				SetGrounded(truck, true);
				break;
			case "turn":
				// Steps of at most 30 degrees, with a frame after each: 75 gives 30, 30 and 15
				// over three frames, negatives turn the other way, and 0 runs none.
				for (float done = 0; Math.Abs(done) < Math.Abs(number) - 0.001f; PlayerLoop.Frame())
				{
					float step = Math.Sign(number) * Math.Min(30f, Math.Abs(number - done));
					truck.transform.Rotate(new Vector3(0, 0, step));
					done += step;
				}
				return null;
			default:
				return "unknown command";
		}
		PlayerLoop.Frame();
		return null;
	}

	/// <summary>The open screen and the run as a player sees them.</summary>
	public static string State()
	{
		GameObject manager = GameObject.Find("ScreenManager");
		// Without a ScreenManager, as in GameOverScene, the level name is shown.
		string screen = manager != null ? manager.GetComponent<ScreenHandler>()._CurrentScreen.name : Application.loadedLevelName;
		// With no ScoreHandler, distance and score print 0.
		ScoreHandler score = ScoreHandler.Instance;
		return string.Format(CultureInfo.InvariantCulture,
			"screen {0,-17} distance {1,6:F1} score {2,5} coins {3,4} fuel {4:F2} health {5:F2} flips {6} perfect {7} boost {8:F2} over {9}",
			screen, score ? score.DistanceTravel : 0, score ? score.Score : 0, DataHadler.OneGameCoinCollected, DataHadler.RemainingFuel,
			DataHadler.TruckHealth, DataHadler.OneGameFlipCount, DataHadler.PerfectLandingCount, DataHadler.RemainingBoost, DataHadler.GameOver ? "yes" : "no");
	}

	/// <summary>The truck drives through the pickup: it is put just ahead, comes into view, then touches the truck.</summary>
	static void Collect(GameObject prefab, GameObject truck)
	{
		// Spawn has already run a frame, so a pickup takes two frames.
		GameObject pickup = Spawn(prefab, truck);
		pickup.SendMessage("OnTriggerEnter", truck.GetComponentInChildren<SphereCollider>());
		PlayerLoop.Frame();
	}

	static GameObject Spawn(GameObject prefab, GameObject truck)
	{
		GameObject item = UnityEngine.Object.Instantiate(prefab) as GameObject;
		// One unit ahead of the truck along x.
		item.transform.position = truck.transform.position + new Vector3(1, 0, 0);
		PlayerLoop.Frame();
		return item;
	}

	static void SetGrounded(GameObject truck, bool grounded)
	{
		// Every WheelCollider under the truck gets the same flag.
		foreach (WheelCollider wheel in truck.GetComponentsInChildren<WheelCollider>())
			wheel.isGrounded = grounded;
	}
}
