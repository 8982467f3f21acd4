using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh process's state: an empty scene, cleared preferences and every static
/// field of the game and the engine stand-in back at its first value.
/// </summary>
public abstract class World
{
	static readonly List<KeyValuePair<FieldInfo, object>> sStatics = Snapshot();

	protected World()
	{
		PlayerLoop.Reset();
		PlayerPrefs.DeleteAll();
		LocalNotification.CancelAll();
		foreach (KeyValuePair<FieldInfo, object> s in sStatics)
			s.Key.SetValue(null, s.Value);
		SystemInfo.processorCount = 4; // as the program sets it: dust, trails and pickup effects are on
		GameScene.Register();
	}

	static List<KeyValuePair<FieldInfo, object>> Snapshot()
	{
		List<KeyValuePair<FieldInfo, object>> fields = new List<KeyValuePair<FieldInfo, object>>();
		foreach (Assembly assembly in new[] { typeof(CarController).Assembly, typeof(GameObject).Assembly })
		{
			foreach (Type type in assembly.GetTypes())
			{
				if (type.ContainsGenericParameters)
					continue;
				foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!f.IsLiteral && !f.IsInitOnly)
						fields.Add(new KeyValuePair<FieldInfo, object>(f, f.GetValue(null)));
				}
			}
		}
		return fields;
	}

	/// <summary>Loads the Game scene and runs until the truck drives and can be steered in the air.</summary>
	protected static void StartRun(CarType car = CarType.AirborneRazer)
	{
		InitialCarProperties.CarOnScreen = car;
		Application.LoadLevel("Game");
		PlayerLoop.Run(5.2f);
	}

	protected static GameObject Truck { get { return CarController.Inctance.gameObject; } }

	protected static GameSceneGUIHandler Hud { get { return GameSceneGUIHandler._ScrGameSceneGUIHanderInstance; } }

	protected static string Screen { get { return GameObject.Find("ScreenManager").GetComponent<ScreenHandler>()._CurrentScreen.name; } }

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Assert.Null(Host.Do(command));
	}

	/// <summary>A new object in the scene with these components; Awake reaches it after setup.</summary>
	protected static T Make<T>(Action<T> setup, params Type[] components) where T : Component
	{
		T made = null;
		PlayerLoop.Build(() =>
		{
			made = new GameObject(typeof(T).Name, components).AddComponent<T>();
			setup(made);
		});
		return made;
	}
}
