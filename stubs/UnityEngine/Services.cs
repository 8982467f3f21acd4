// Stand-in for the Unity engine (UnityEngine): time, screen, input, player preferences, levels,
// resources, logging and device values. Values that a device gives are set by the host. Not the
// engine itself.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get { return PlayerLoop.DeltaTime; } }
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}

	public enum DeviceType
	{
		Handheld,
		Desktop
	}

	public static class SystemInfo
	{
		public static DeviceType deviceType = DeviceType.Desktop;
		public static int processorCount = Environment.ProcessorCount;
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public sealed class Gyroscope
	{
		public bool enabled;
		public Vector3 userAcceleration;
	}

	/// <summary>What the device reports; the host sets it, as the player's hand would.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		public static readonly Gyroscope gyro = new Gyroscope();

		static bool sMouseHeld, sMouseWasHeld, sMouseDown;
		static readonly List<KeyCode> sPressed = new List<KeyCode>();
		static readonly List<KeyCode> sDown = new List<KeyCode>();
		static readonly List<KeyCode> sUp = new List<KeyCode>();

		/// <summary>Holds or releases the mouse button (a touch).</summary>
		public static void SetMouseButton(bool held)
		{
			sMouseHeld = held;
		}

		/// <summary>Presses a key in the next frame and lets it go in the one after.</summary>
		public static void PressKey(KeyCode key)
		{
			sPressed.Add(key);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && sMouseDown;
		}

		public static bool GetMouseButton(int button)
		{
			return button == 0 && sMouseHeld;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return sDown.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return sUp.Contains(key);
		}

		internal static void BeginFrame()
		{
			sMouseDown = sMouseHeld && !sMouseWasHeld;
			sMouseWasHeld = sMouseHeld;
			sUp.Clear();
			sUp.AddRange(sDown);
			sDown.Clear();
			sDown.AddRange(sPressed);
			sPressed.Clear();
		}

		internal static void Reset()
		{
			sMouseHeld = sMouseWasHeld = sMouseDown = false;
			sPressed.Clear();
			sDown.Clear();
			sUp.Clear();
			mousePosition = acceleration = Vector3.zero;
		}
	}

	/// <summary>Kept in memory.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> sValues = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			return sValues.TryGetValue(key, out object v) && v is int ? (int)v : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			return sValues.TryGetValue(key, out object v) && v is float ? (float)v : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return sValues.TryGetValue(key, out object v) && v is string ? (string)v : defaultValue;
		}

		public static void SetInt(string key, int value) { sValues[key] = value; }
		public static void SetFloat(string key, float value) { sValues[key] = value; }
		public static void SetString(string key, string value) { sValues[key] = value; }

		public static void DeleteAll()
		{
			sValues.Clear();
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public sealed class AsyncOperation : YieldInstruction
	{
		internal string mLevel;

		public float progress { get; internal set; }
		public bool isDone { get { return progress >= 1f; } }
	}

	public static class Application
	{
		public static string loadedLevelName { get { return PlayerLoop.sLoadedLevel; } }

		/// <summary>The scripts run only in play mode here.</summary>
		public static bool isPlaying { get { return true; } }

		/// <summary>At the end of the frame, destroys every object not kept and builds the named scene.</summary>
		public static void LoadLevel(string name)
		{
			PlayerLoop.QueueLoad(name, false);
		}

		/// <summary>Builds the named scene beside the open one; progress reaches 1 when it is built.</summary>
		public static AsyncOperation LoadLevelAdditiveAsync(string name)
		{
			return PlayerLoop.QueueLoad(name, true);
		}
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			return PlayerLoop.Resources.TryGetValue(path, out Object found) ? found : null;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	/// <summary>Nothing is drawn; the text areas of the last frame are kept, as a player would see them.</summary>
	public static class GUI
	{
		public static readonly List<KeyValuePair<Rect, string>> drawn = new List<KeyValuePair<Rect, string>>();

		public static string TextArea(Rect position, string text)
		{
			drawn.Add(new KeyValuePair<Rect, string>(position, text));
			return text;
		}
	}

	/// <summary>Editor drawing; nothing is drawn.</summary>
	public static class Gizmos
	{
		public static void DrawLine(Vector3 from, Vector3 to)
		{
		}
	}

	public enum FilterMode
	{
		Bilinear
	}
}
