// The host's part of the Game scene: creates the objects that the scene would hold, with their
// inspector fields set as the scripts need them. The art is blank placeholders: meshes, textures,
// sounds and the screens whose scripts are not in the code (GameOver and the menus).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Host reads the three prefab fields after Build has run; the other members all serve Build, which
/// makes the scene in one pass.
/// </summary>
public static class GameScene
{
	/// <summary>The pickups and the obstacle that the host puts in the truck's way.</summary>
	public static GameObject Coin, SmallFuel, BigFuel, Crate;

	/// <summary>
	/// Each name becomes an empty prefab appended after the HUD, pause and shop screens, giving
	/// ScreenHandler._Screens eight entries.
	/// </summary>
	static readonly string[] sBlankScreens = { "GameOver", "FreeCoins", "MainMenu", "MissionScreen", "ReviveScreen" };

	/// <summary>
	/// Program.cs calls this before Application.LoadLevel("Game"); PlayerLoop.Scenes is keyed by
	/// level name.
	/// </summary>
	public static void Register()
	{
		PlayerLoop.Scenes["Game"] = Build;
		PlayerLoop.Scenes["GameOverScene"] = () => Obj("GameOverScene");
	}

	/// <summary>
	/// Fields wired by hand are set before each Fill call, because Fill fills only public fields
	/// that are still null.
	/// </summary>
	static void Build()
	{
		Fill(Obj("SoundHandler", null, typeof(AudioSource)).AddComponent<SoundHandler>());

		Camera mainCamera = Obj("Main Camera", null, typeof(Camera)).GetComponent<Camera>();
		mainCamera.tag = "MainCamera";
		mainCamera.transform.position = new Vector3(0, 2, -10);
		mainCamera.gameObject.AddComponent<CameraFallow>();
		mainCamera.gameObject.AddComponent<CameraShake>().MaxCarHeight = 3f;

		GameObject screenManager = Obj("ScreenManager");
		ScreenHandler screens = screenManager.AddComponent<ScreenHandler>();
		screens._GUICamera = Obj("GUICamera", screenManager.transform, typeof(Camera)).GetComponent<Camera>();
		List<GameObject> prefabs = new List<GameObject> { Hud(), PauseScreen(), ShopScreen() };
		foreach (string name in sBlankScreens)
			prefabs.Add(Prefab(Obj(name)));
		screens._Screens = prefabs.ToArray();
		// Host.State prints _CurrentScreen.name, so LoadingScreen is what it shows while this
		// object stays current.
		screens._CurrentScreen = Fill(Obj("LoadingScreen", screenManager.transform).AddComponent<LoadingScreenHandler>()).gameObject;

		BlinkAnimation blink = Obj("BlinkAnimation").AddComponent<BlinkAnimation>();
		// Top and Bottom are assigned before Fill, which then fills only the rest.
		blink._top = Obj("Top", blink.transform, typeof(RectTransform), typeof(MeshRenderer));
		blink._bottom = Obj("Bottom", blink.transform, typeof(RectTransform), typeof(MeshRenderer));
		Fill(blink);

		// Placeholder gives null for a Camera field, so _Camera is set here on the script that
		// Fill returns.
		Fill(Obj("InputHandler").AddComponent<InputHandler>())._Camera = mainCamera;
		ParticleManager particles = Obj("ParticleManager").AddComponent<ParticleManager>();
		particles._CarExplosion = Particles("Explosion", particles.transform);
		particles._CoinCollect = Particles("CoinCollect", particles.transform);
		particles._FuelCollect = Particles("FuelCollect", particles.transform);
		// Placeholder returns null for a Rigidbody, so _Car stays null and LateUpdate leaves the
		// backdrop still until _Car is set.
		Fill(Obj("BackgroundScroller").AddComponent<BackgroundScroller>());
		Track();

		GameManager manager = Obj("GameManager", null, typeof(AudioSource)).AddComponent<GameManager>();
		manager._Camera = mainCamera.gameObject;
		manager._blinkObject = blink.gameObject;
		manager._directionlight = Obj("Directional light", manager.transform, typeof(Light));
		// An empty array, the same as Fill would give with its default length 0.
		manager._SceneObjects = new GameObject[0];
		manager._uiObjects = new GameObject[0];
		// Seven entries, matching the seven CarType values.
		manager._Trucks = Repeat(Truck(), 7); // one truck stands in for every type
		manager._FuelDownCondition = TextEffect("FuelDown", manager.transform);
		manager._FuelDownCondition._FuelDown = true;
		manager._PerfectLandingExtraEffect = TextEffect("PerfectLandingExtra", manager.transform);
		manager._PerfectLandingExtraEffect._PerfectLandingExtraValue = true;
		// Fill runs last so every field assigned above is kept.
		Fill(manager);

		// The coin keeps the Untagged tag; the two fuel sizes differ by the Fuel1 and Fuel2 tags.
		Coin = Pickup("Coin", "Untagged").AddComponent<CoinCollectionHandler>().gameObject;
		SmallFuel = Pickup("FuelSmall", "Fuel1").AddComponent<FuelCollectionHandler>().gameObject;
		BigFuel = Pickup("FuelBig", "Fuel2").AddComponent<FuelCollectionHandler>().gameObject;
		Crate = Prefab(Obj("Crate", null, typeof(BoxCollider), typeof(MeshRenderer), typeof(CrateHandler)));
	}

	/// <summary>
	/// Fill with length 10 gives each array field that is still null ten blank children, named by
	/// field and index.
	/// </summary>
	static GameObject Hud()
	{
		GameSceneGUIHandler hud = Obj("GamePlayGUIScreen").AddComponent<GameSceneGUIHandler>();
		// BtnPause is held by no field; the tap command finds it by name.
		Button("BtnPause", hud.transform);
		Fill(hud, 10);
		foreach (GameObject circle in hud._CicleFillerObjects)
			circle.renderer.enabled = false;
		return Prefab(hud.gameObject);
	}

	static GameObject PauseScreen()
	{
		GamePauseScreenHandler pause = Obj("GamePause").AddComponent<GamePauseScreenHandler>();
		pause._menu = Button("BtnMenu", pause.transform);
		pause._retry = Button("BtnRetry", pause.transform);
		pause._resume = Button("BtnResume", pause.transform);
		pause._resumeBtn = pause._resume.gameObject;
		return Prefab(Fill(pause).gameObject);
	}

	static GameObject ShopScreen()
	{
		ShopHandler shop = Obj("ShopScreen").AddComponent<ShopHandler>();
		shop._backBtn = Button("BtnBack", shop.transform);
		shop._ShopButton = Button("BtnFreecoins", shop.transform);
		// BtnBuy1 to BtnBuy8 sit in no field; tap reaches them by name.
		for (int i = 1; i <= 8; i++)
			Button("BtnBuy" + i, shop.transform);
		return Prefab(Fill(shop).gameObject);
	}

	/// <summary>The truck: body, four wheels, the body collider with its damage handler, and its effects.</summary>
	static GameObject Truck()
	{
		GameObject truck = Obj("Truck", null, typeof(Rigidbody), typeof(AudioSource));
		truck.tag = "Car";
		truck.transform.position = new Vector3(-190, 1, 0);
		truck.rigidbody.mass = 50;
		CarController car = truck.AddComponent<CarController>();
		truck.AddComponent<ScoreHandler>();
		truck.AddComponent<BoostHandler>();
		truck.AddComponent<FuelHandler>();
		Fill(truck.AddComponent<CountRotation>());
		// BoostHandler raises these to 100 and 150 while a boost runs.
		car._MaxTorque = 60;
		car._MaxForwardSpeed = 90;
		car._FLWheelCollider = Wheel("FrontLeft", truck.transform);
		car._FRWheelCollider = Wheel("FrontRight", truck.transform);
		car._RLWheelCollider = Wheel("RearLeft", truck.transform);
		car._RRWheelCollider = Wheel("RearRight", truck.transform);
		GameObject body = Obj("BodyCollider", truck.transform, typeof(BoxCollider));
		// Host's obstacle command finds this child by the name BodyCollider and sends it
		// OnTriggerEnter.
		body.tag = "CarBody";
		// Host.Collect passes the SphereCollider that GetComponentInChildren finds on the truck to
		// the pickup.
		GameObject collectable = Obj("CarCollectable", body.transform, typeof(SphereCollider));
		CarDamageHandler damage = body.AddComponent<CarDamageHandler>();
		damage._truck = truck.transform;
		damage.triggerCollider = collectable.transform;
		damage.GroundEffectParticle = Particles("GroundEffect", truck.transform);
		car.Instance = damage;
		car.Magnet = Obj("Magnet", truck.transform);
		car._OffsetManger = Obj("Offset", truck.transform).AddComponent<OffSetManager>();
		car.DustParticle = Obj("Dust", truck.transform, typeof(ParticleEmitter), typeof(ParticleRenderer)).GetComponent<ParticleEmitter>();
		car.BoostRender = Obj("Boost", truck.transform, typeof(TrailRenderer)).GetComponent<TrailRenderer>();
		return Prefab(truck);
	}

	/// <summary>
	/// The path pieces (named as RevivePath reads them: Start, then PathPart1 to PathPart50), each with a
	/// ground box on layer 10 and a crate, and a blank background piece for each scenery.
	/// </summary>
	static void Track()
	{
		PathHandlerNew path = Obj("PathHandler").AddComponent<PathHandlerNew>();
		path._forestParticle = Particles("Forest", path.transform);
		path._desertParticle = Particles("Desert", path.transform);
		path._leafParticle = Particles("Leaves", path.transform);
		// Length 3 gives any array field that is still null three blank children.
		Fill(path, 3);
		// The start piece is five lengths long, the revive piece one.
		path._environmentPath = new EnvironmentPath
		{
			_startPath = Piece("Start", 5),
			_revivePath = Piece("Revive", 1),
			_easyLevelPath = new GameObject[15],
			_mediumLevelPath = new GameObject[15],
			_hardLevelPath = new GameObject[20]
		};
		// PathPart1-15 go to easy slots 0-14, 16-30 to medium 0-14, and 31-50 to hard 0-19:
		// PathPart16 lands in _mediumLevelPath[0], PathPart50 in _hardLevelPath[19].
		for (int i = 1; i <= 50; i++)
		{
			GameObject piece = Piece("PathPart" + i, 1);
			if (i <= 15)
				path._environmentPath._easyLevelPath[i - 1] = piece;
			else if (i <= 30)
				path._environmentPath._mediumLevelPath[i - 16] = piece;
			else
				path._environmentPath._hardLevelPath[i - 31] = piece;
		}
		path._cityEnvironmentBG = Backgrounds("City");
		path._forestEnvironmentBG = Backgrounds("Forest");
		path._desertEnvironmentBG = Backgrounds("Desert");
	}

	static GameObject Piece(string name, int length)
	{
		GameObject piece = Obj(name);
		GameObject ground = Obj("Collider", piece.transform, typeof(BoxCollider));
		ground.layer = 10;
		ground.tag = "Path";
		BoxCollider box = ground.GetComponent<BoxCollider>();
		// The box spans x from 0 to 40.96 times length, with its top face at y 0; the start piece,
		// length 5, is 204.8 wide and centred at 102.4.
		box.size = new Vector3(40.96f * length, 1, 10);
		box.center = new Vector3(20.48f * length, -0.5f, 0);
		GameObject crate = Obj("Crate", ground.transform, typeof(BoxCollider), typeof(MeshRenderer), typeof(CrateHandler));
		// The crate sits 30 units along the piece; at y 0.5, a default unit box rests on the
		// ground's top face.
		crate.transform.localPosition = new Vector3(30, 0.5f, 0);
		ground.AddComponent<Obstacles_Handler>()._Obstacles = new Transform[] { crate.transform };
		return Prefab(piece);
	}

	static EnvironmentBG Backgrounds(string scenery)
	{
		// One blank prefab fills all 52 slots of the scenery.
		GameObject blank = Prefab(Obj(scenery + "Background"));
		return new EnvironmentBG
		{
			_startBG = blank,
			_reviveBG = blank,
			_easyLevelBG = Repeat(blank, 15),
			_mediumLevelBG = Repeat(blank, 15),
			_hardLevelBG = Repeat(blank, 20)
		};
	}

	/// <summary>
	/// Every slot holds the same reference; a count of 0 gives an empty array.
	/// </summary>
	static GameObject[] Repeat(GameObject item, int count)
	{
		GameObject[] items = new GameObject[count];
		for (int i = 0; i < count; i++)
			items[i] = item;
		return items;
	}

	static GameObject Pickup(string name, string tag)
	{
		GameObject pickup = Obj(name, null, typeof(SphereCollider), typeof(TrailRenderer), typeof(MeshRenderer));
		pickup.tag = tag;
		return Prefab(pickup);
	}

	/// <summary>
	/// Wheels start grounded; Host's air and ground commands flip this flag on every wheel.
	/// </summary>
	static WheelCollider Wheel(string name, Transform truck)
	{
		WheelCollider wheel = Obj(name, truck, typeof(WheelCollider)).GetComponent<WheelCollider>();
		wheel.isGrounded = true;
		return wheel;
	}

	static ParticleSystem Particles(string name, Transform parent)
	{
		return Obj(name, parent, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
	}

	static TextEffectManager TextEffect(string name, Transform parent)
	{
		return Obj(name, parent, typeof(TextMesh), typeof(MeshRenderer), typeof(EffectManager)).AddComponent<TextEffectManager>();
	}

	static NormalGUIButton Button(string name, Transform screen)
	{
		GameObject button = Obj(name, screen, typeof(MeshFilter), typeof(MeshRenderer), typeof(BoxCollider));
		return button.AddComponent<NormalGUIButton>();
	}

	static GameObject Obj(string name, Transform parent = null, params Type[] components)
	{
		GameObject go = new GameObject(name, components);
		if (parent != null)
			go.transform.parent = parent;
		return go;
	}

	static GameObject Prefab(GameObject go)
	{
		PlayerLoop.MakePrefab(go);
		return go;
	}

	/// <summary>
	/// Gives every unset public field of the script that takes art or a part of its screen a blank
	/// placeholder: a child object with a text and a renderer, or a blank mesh, material, texture or
	/// sound; arrays get that many items.
	/// </summary>
	static T Fill<T>(T script, int arrayLength = 0) where T : Component
	{
		// GetType gives the runtime type, so fields declared by subclasses are filled too.
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			// Value-type fields such as floats box to non-null, so only reference fields that are
			// still null get filled.
			if (field.GetValue(script) != null)
				continue;
			Type type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
			if (field.FieldType.IsArray)
			{
				// With the default arrayLength of 0, the field gets an empty array.
				Array items = Array.CreateInstance(type, arrayLength);
				for (int i = 0; i < arrayLength; i++)
					items.SetValue(Placeholder(type, field.Name + i, script.transform), i);
				field.SetValue(script, items);
			}
			else
				field.SetValue(script, Placeholder(type, field.Name, script.transform));
		}
		return script;
	}

	static object Placeholder(Type type, string name, Transform parent)
	{
		// These three types share one blank child with a TextMesh, MeshRenderer and MeshFilter,
		// returned as the object, its transform or its TextMesh.
		if (type == typeof(GameObject) || type == typeof(Transform) || type == typeof(TextMesh))
		{
			GameObject part = Obj(name, parent, typeof(TextMesh), typeof(MeshRenderer), typeof(MeshFilter));
			return type == typeof(GameObject) ? part : type == typeof(Transform) ? part.transform : (object)part.GetComponent<TextMesh>();
		}
		if (type == typeof(Material) || type == typeof(Texture2D) || type == typeof(Mesh) || type == typeof(AudioClip))
			return Activator.CreateInstance(type);
		// Any other type, such as a Camera, a Rigidbody or a script, gets null.
		return null;
	}
}
