// Stand-in for the Unity engine (UnityEngine): the player loop and scenes, driven by the host. Each
// Frame() is one frame at a fixed 0.02 s: Start, the visibility of renderers, FixedUpdate, the physics
// step, Update, coroutines, invokes, LateUpdate, OnGUI, then the destroys and a level load. Not the
// engine itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		/// <summary>The scene builders that the host registers, by scene name.</summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

		/// <summary>What Resources.Load returns, by path.</summary>
		public static readonly Dictionary<string, Object> Resources = new Dictionary<string, Object>();

		/// <summary>
		/// Each frame lasts exactly this long and runs FixedUpdate once. In Unity, Time.deltaTime
		/// follows the real frame time, and a frame may run no fixed step or several.
		/// </summary>
		internal const float DeltaTime = 0.02f;
		internal static double sTime;
		internal static int sFrame;
		internal static string sLoadedLevel = string.Empty;

		static readonly List<GameObject> sObjects = new List<GameObject>();
		static readonly List<Coroutine> sCoroutines = new List<Coroutine>();
		static readonly List<PendingInvoke> sInvokes = new List<PendingInvoke>();
		static readonly List<KeyValuePair<Object, double>> sDestroys = new List<KeyValuePair<Object, double>>();
		static readonly List<KeyValuePair<string, AsyncOperation>> sLoads = new List<KeyValuePair<string, AsyncOperation>>();
		static readonly Dictionary<string, MethodInfo> sMethods = new Dictionary<string, MethodInfo>();
		static int sBuilding;

		class PendingInvoke
		{
			public MonoBehaviour Owner;
			public string Method;
			public double At;
			public float Repeat;
		}

		/// <summary>Runs one frame.</summary>
		public static void Frame()
		{
			Input.BeginFrame();
			ForEachScript(s => s.mAwoken && s.enabled && !s.mStarted, s =>
			{
				s.mStarted = true;
				if (Call(s, "Start", null) is IEnumerator routine)
					StartCoroutine(s, routine);
			});
			Renderer.UpdateVisibility(sObjects);
			ForEachScript(Running, s => Call(s, "FixedUpdate", null));
			Physics.Step(sObjects, DeltaTime);
			ForEachScript(Running, s => Call(s, "Update", null));
			foreach (Coroutine c in sCoroutines.ToArray())
			{
				if (!c.mDone && Ready(c))
					Step(c);
			}
			sCoroutines.RemoveAll(c => c.mDone);
			foreach (PendingInvoke i in sInvokes.ToArray())
			{
				if (i.At > sTime + 1e-6 || !sInvokes.Contains(i))
					continue;
				if (i.Repeat < 0)
					sInvokes.Remove(i);
				else
					i.At += Math.Max(i.Repeat, DeltaTime);
				Call(i.Owner, i.Method, null);
			}
			ForEachScript(Running, s => Call(s, "LateUpdate", null));
			GUI.drawn.Clear();
			ForEachScript(Running, s => Call(s, "OnGUI", null));
			foreach (KeyValuePair<Object, double> d in sDestroys.ToArray())
			{
				if (d.Value <= sTime + 1e-6)
				{
					sDestroys.Remove(d);
					DestroyNow(d.Key);
				}
			}
			LoadLevels();
			sFrame++;
			sTime = sFrame * (double)DeltaTime;
		}

		/// <summary>Runs frames for that many seconds.</summary>
		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / DeltaTime);
			for (int i = 0; i < frames; i++)
				Frame();
		}

		/// <summary>
		/// Runs a builder that creates objects and sets their fields; Awake and OnEnable reach the new
		/// objects once it returns, as when a scene is loaded.
		/// </summary>
		public static void Build(Action builder)
		{
			sBuilding++;
			try
			{
				builder();
			}
			finally
			{
				sBuilding--;
			}
			if (sBuilding == 0)
			{
				foreach (GameObject go in sObjects.ToArray())
					Activate(go, false);
			}
		}

		/// <summary>Takes an object and its children out of the scene: an asset that Instantiate copies.</summary>
		public static void MakePrefab(GameObject go)
		{
			List<GameObject> all = new List<GameObject>();
			go.Collect(all);
			foreach (GameObject g in all)
			{
				g.mIsPrefab = true;
				sObjects.Remove(g);
			}
		}

		/// <summary>Clears the scene, the clock, the input and the pending work.</summary>
		public static void Reset()
		{
			foreach (GameObject go in sObjects)
				go.mDestroyed = true;
			sObjects.Clear();
			sCoroutines.Clear();
			sInvokes.Clear();
			sDestroys.Clear();
			sLoads.Clear();
			sTime = 0;
			sFrame = 0;
			sLoadedLevel = string.Empty;
			Input.Reset();
			AudioListener.volume = 1f;
		}

		internal static void Register(GameObject go)
		{
			sObjects.Add(go);
		}

		internal static GameObject FindObject(Predicate<GameObject> match)
		{
			return sObjects.Find(go => !go.mDestroyed && go.activeInHierarchy && match(go));
		}

		internal static List<T> ActiveComponents<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject go in sObjects)
			{
				if (!go.mDestroyed && go.activeInHierarchy)
					found.AddRange(go.mComponents.FindAll(c => c is T && !c.mDestroyed).ConvertAll(c => (T)c));
			}
			return found;
		}

		static bool Running(MonoBehaviour s)
		{
			return s.mStarted && s.enabled;
		}

		static void ForEachScript(Predicate<MonoBehaviour> when, Action<MonoBehaviour> action)
		{
			foreach (GameObject go in sObjects.ToArray())
			{
				if (go.mDestroyed || !go.activeInHierarchy)
					continue;
				foreach (Component c in go.mComponents.ToArray())
				{
					MonoBehaviour s = c as MonoBehaviour;
					if (s != null && !s.mDestroyed && go.activeInHierarchy && when(s))
						action(s);
				}
			}
		}

		/// <summary>
		/// Awake, then OnEnable, for the scripts of an active object that have not woken yet; with reenable
		/// (the object was switched on), OnEnable for the others too.
		/// </summary>
		internal static void Activate(GameObject root, bool withChildren = true, bool reenable = false)
		{
			List<GameObject> objects = new List<GameObject>();
			if (withChildren)
				root.Collect(objects);
			else
				objects.Add(root);
			foreach (GameObject go in objects)
			{
				if (sBuilding > 0 || go.mIsPrefab || go.mDestroyed || !go.activeInHierarchy)
					continue;
				foreach (Component c in go.mComponents.ToArray())
				{
					MonoBehaviour s = c as MonoBehaviour;
					if (s == null || s.mDestroyed)
						continue;
					if (!s.mAwoken)
					{
						s.mAwoken = true;
						Call(s, "Awake", null);
					}
					else if (!reenable)
						continue;
					if (s.enabled && !s.mDestroyed && go.activeInHierarchy)
						Call(s, "OnEnable", null);
				}
			}
		}

		internal static void Deactivate(GameObject go)
		{
			foreach (Component c in go.mComponents.ToArray())
			{
				MonoBehaviour s = c as MonoBehaviour;
				if (s != null && s.mAwoken && s.enabled)
					Call(s, "OnDisable", null);
				if (s != null)
					StopCoroutines(s);
			}
		}

		/// <summary>Calls a message by name, private ones too; returns what it returned.</summary>
		internal static object Call(MonoBehaviour target, string name, object value)
		{
			MethodInfo m = FindMethod(target.GetType(), name);
			if (m == null)
				return null;
			try
			{
				return m.Invoke(target, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
			catch (TargetInvocationException e)
			{
				// An exception thrown by a message leaves Frame and skips the rest of that frame.
				// Unity instead logs the exception and goes on with the next script.
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			if (sMethods.TryGetValue(key, out MethodInfo found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length <= 1)
					{
						found = m;
						break;
					}
				}
			}
			sMethods[key] = found;
			return found;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine(owner, routine);
			sCoroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine c in sCoroutines)
			{
				if (c.mOwner == owner)
					c.mDone = true;
			}
		}

		static bool Ready(Coroutine c)
		{
			if (c.mWait is Coroutine)
				return ((Coroutine)c.mWait).mDone;
			if (c.mWait is AsyncOperation)
				return ((AsyncOperation)c.mWait).isDone;
			return sFrame >= c.mResumeFrame && sTime + 1e-6 >= c.mResumeAt;
		}

		static void Step(Coroutine c)
		{
			if (!c.mRoutine.MoveNext())
			{
				c.mDone = true;
				return;
			}
			object current = c.mRoutine.Current;
			c.mWait = current;
			c.mResumeFrame = sFrame + 1; // a yield waits for the next frame
			c.mResumeAt = current is WaitForSeconds ? sTime + ((WaitForSeconds)current).mSeconds : 0;
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			sInvokes.Add(new PendingInvoke { Owner = owner, Method = method, At = sTime + time, Repeat = repeat });
		}

		internal static void CancelInvokes(MonoBehaviour owner)
		{
			sInvokes.RemoveAll(i => i.Owner == owner);
		}

		internal static void ScheduleDestroy(Object obj, float t)
		{
			sDestroys.Add(new KeyValuePair<Object, double>(obj, sTime + t));
		}

		static void DestroyNow(Object obj)
		{
			// Only OnDisable reaches scripts that are destroyed here. Unlike Unity, this stub
			// never calls OnDestroy, neither for a destroyed component nor for the scripts of a
			// destroyed object.
			if (obj.mDestroyed)
				return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = (Component)obj;
				if (c is MonoBehaviour && ((MonoBehaviour)c).mAwoken && ((MonoBehaviour)c).enabled && c.gameObject.activeInHierarchy)
					Call((MonoBehaviour)c, "OnDisable", null);
				Forget(c);
				c.gameObject.mComponents.Remove(c);
				return;
			}
			if (go.activeInHierarchy)
				go.SetActive(false);
			List<GameObject> all = new List<GameObject>();
			go.Collect(all);
			foreach (GameObject g in all)
			{
				g.mDestroyed = true;
				sObjects.Remove(g);
				foreach (Component c in g.mComponents)
					Forget(c);
			}
			if (go.transform.mParent != null)
				go.transform.mParent.mChildren.Remove(go.transform);
		}

		static void Forget(Component c)
		{
			c.mDestroyed = true;
			if (c is MonoBehaviour)
			{
				StopCoroutines((MonoBehaviour)c);
				CancelInvokes((MonoBehaviour)c);
			}
		}

		internal static AsyncOperation QueueLoad(string name, bool additive)
		{
			AsyncOperation op = new AsyncOperation();
			sLoads.Add(new KeyValuePair<string, AsyncOperation>(additive ? name : null, op));
			op.mLevel = name;
			return op;
		}

		static void LoadLevels()
		{
			foreach (KeyValuePair<string, AsyncOperation> load in sLoads.ToArray())
			{
				sLoads.Remove(load);
				string name = load.Value.mLevel;
				if (!Scenes.TryGetValue(name, out Action builder))
				{
					Debug.Log("Level '" + name + "' couldn't be loaded: no builder is registered for it");
					continue;
				}
				if (load.Key == null)
				{
					foreach (GameObject go in sObjects.ToArray())
					{
						if (go.transform.mParent == null && !go.mKeep && !go.mDestroyed)
							DestroyNow(go);
					}
					sLoadedLevel = name;
				}
				Build(builder);
				load.Value.progress = 1f;
			}
		}
	}
}
