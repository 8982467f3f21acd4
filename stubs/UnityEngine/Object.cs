// Stand-in for the Unity engine (UnityEngine): objects, game objects and components, plain, with
// Unity's meanings for the members that the game's scripts call. Not the engine itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool mDestroyed;
		string mName = string.Empty;

		public virtual string name
		{
			get { return mName; }
			set { mName = value; }
		}

		// A destroyed object compares equal to null and converts to false, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.mDestroyed;
			bool bNull = (object)b == null || b.mDestroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !(o == null);
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && this == null;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			// Gives the short type name, as in Truck (GameObject), where Unity prints the full
			// one, Truck (UnityEngine.GameObject).
			return name + " (" + GetType().Name + ")";
		}

		/// <summary>Destroys the object at the end of the frame, or after t seconds.</summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			if (obj == null)
				return;
			PlayerLoop.ScheduleDestroy(obj, t);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// Marks the root of a child object to be kept, unlike Unity, which warns and does not
			// keep a target that is not a root.
			if (go != null)
				go.transform.root.gameObject.mKeep = true;
		}

		/// <summary>
		/// Clones a GameObject (or the GameObject of a component) with its children and components. Field
		/// values are copied; references into the original hierarchy point at the clone's counterparts.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject clone = CloneHierarchy(source, null, map);
			clone.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields(pair.Key, pair.Value, map);
			}
			PlayerLoop.Activate(clone);
			return map[original];
		}

		static GameObject CloneHierarchy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name, source.transform.GetType());
			map[source] = go;
			map[source.transform] = go.transform;
			go.layer = source.layer;
			go.tag = source.tag;
			go.mActiveSelf = source.mActiveSelf;
			go.transform.mParent = parent;
			if (parent != null)
				parent.mChildren.Add(go.transform);
			go.transform.localPosition = source.transform.localPosition;
			go.transform.mLocalRotation = source.transform.mLocalRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.mComponents)
			{
				if (c is Transform)
					continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.mGameObject = go;
				go.mComponents.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.mChildren)
				CloneHierarchy(child.gameObject, go.transform, map);
			return go;
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(object); t = t.BaseType)
			{
				if (t == typeof(MonoBehaviour))
					continue;
				// Copies every instance field, private and non-serialized ones included, unlike
				// Unity, which clones only serialized fields and leaves the rest as a new instance
				// would have them.
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(to, CopyValue(f.GetValue(from), map));
			}
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value == null)
				return null;
			if (value is Object)
				return map.TryGetValue((Object)value, out Object mapped) ? mapped : value;
			Type type = value.GetType();
			if (type.IsArray)
			{
				Array source = (Array)value;
				Array copy = (Array)source.Clone();
				if (!type.GetElementType().IsValueType)
				{
					for (int i = 0; i < copy.Length; i++)
						copy.SetValue(CopyValue(source.GetValue(i), map), i);
				}
				return copy;
			}
			if (type.IsDefined(typeof(SerializableAttribute), false) && type.IsClass && type != typeof(string) && !typeof(Delegate).IsAssignableFrom(type))
			{
				object copy = Activator.CreateInstance(type, true);
				CopyFields(value, copy, map);
				return copy;
			}
			return value;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> mComponents = new List<Component>();
		internal bool mActiveSelf = true;
		internal bool mKeep;
		internal bool mIsPrefab;
		Transform mTransform;

		public int layer;
		public string tag = "Untagged";

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			Type transformType = Array.Find(components, t => typeof(Transform).IsAssignableFrom(t)) ?? typeof(Transform);
			mTransform = (Transform)Activator.CreateInstance(transformType, true);
			mTransform.mGameObject = this;
			mComponents.Add(mTransform);
			PlayerLoop.Register(this);
			foreach (Type t in components)
			{
				if (!typeof(Transform).IsAssignableFrom(t))
					AddComponent(t);
			}
		}

		public Transform transform
		{
			get { return mTransform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return mActiveSelf; }
		}

		public bool activeInHierarchy
		{
			get { return mActiveSelf && (mTransform.mParent == null || mTransform.mParent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (value == mActiveSelf)
				return;
			List<GameObject> affected = new List<GameObject>();
			Collect(affected);
			List<bool> before = affected.ConvertAll(g => g.activeInHierarchy);
			mActiveSelf = value;
			for (int i = 0; i < affected.Count; i++)
			{
				bool now = affected[i].activeInHierarchy;
				if (now && !before[i])
					PlayerLoop.Activate(affected[i], false, true);
				else if (!now && before[i])
					PlayerLoop.Deactivate(affected[i]);
			}
		}

		internal void Collect(List<GameObject> list)
		{
			list.Add(this);
			foreach (Transform child in mTransform.mChildren)
				child.gameObject.Collect(list);
		}

		public bool CompareTag(string other)
		{
			return tag == other;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.mGameObject = this;
			mComponents.Add(c);
			if (c is MonoBehaviour)
				PlayerLoop.Activate(this, false);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in mComponents)
			{
				if (type.IsInstanceOfType(c) && !c.mDestroyed)
					return c;
			}
			return null;
		}

		public T[] GetComponents<T>() where T : class
		{
			return mComponents.FindAll(c => c is T && !c.mDestroyed).ConvertAll(c => (T)(object)c).ToArray();
		}

		public T GetComponentInChildren<T>() where T : class
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class
		{
			List<GameObject> objects = new List<GameObject>();
			Collect(objects);
			List<T> found = new List<T>();
			foreach (GameObject go in objects)
			{
				if (!includeInactive && !go.activeInHierarchy)
					continue;
				foreach (Component c in go.mComponents)
				{
					if (c is T && !c.mDestroyed)
						found.Add((T)(object)c);
				}
			}
			return found.ToArray();
		}

		public T GetComponentInParent<T>() where T : class
		{
			for (Transform t = mTransform; t != null; t = t.mParent)
			{
				T found = t.gameObject.GetComponent<T>();
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>Calls the named method on every script of an active object, with the value if it takes one.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (!activeInHierarchy)
				return;
			foreach (Component c in mComponents.ToArray())
			{
				if (c is MonoBehaviour && !c.mDestroyed)
					PlayerLoop.Call((MonoBehaviour)c, methodName, value);
			}
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Light light { get { return GetComponent<Light>(); } }

		/// <summary>The first active object of that name.</summary>
		public static GameObject Find(string name)
		{
			return PlayerLoop.FindObject(go => go.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return PlayerLoop.FindObject(go => go.tag == tag);
		}
	}

	public class Component : Object
	{
		internal GameObject mGameObject;

		public GameObject gameObject
		{
			get { return mGameObject; }
		}

		public Transform transform
		{
			get { return mGameObject.transform; }
		}

		/// <summary>
		/// Only the getter is overridden, so setting a component's name writes the base field,
		/// which this getter never reads; in Unity it renames the GameObject.
		/// </summary>
		public override string name
		{
			get { return mGameObject.name; }
		}

		public string tag
		{
			// A setter only: a component's tag cannot be read here, unlike Unity, where
			// Component.tag can also be read.
			set { mGameObject.tag = value; }
		}

		public bool CompareTag(string tag)
		{
			return mGameObject.CompareTag(tag);
		}

		public T GetComponent<T>() where T : class
		{
			return mGameObject.GetComponent<T>();
		}

		public T GetComponentInParent<T>() where T : class
		{
			return mGameObject.GetComponentInParent<T>();
		}

		public void SendMessage(string methodName, object value = null)
		{
			mGameObject.SendMessage(methodName, value);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	}

	public class Behaviour : Component
	{
		bool mEnabled = true;

		public bool enabled
		{
			get { return mEnabled; }
			set
			{
				if (value == mEnabled)
					return;
				mEnabled = value;
				MonoBehaviour script = this as MonoBehaviour;
				if (script != null && script.mAwoken && gameObject.activeInHierarchy && !mDestroyed)
					PlayerLoop.Call(script, value ? "OnEnable" : "OnDisable", null);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool mAwoken;
		internal bool mStarted;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return PlayerLoop.StartCoroutine(this, routine);
		}

		public void StopAllCoroutines()
		{
			PlayerLoop.StopCoroutines(this);
		}

		public void Invoke(string methodName, float time)
		{
			PlayerLoop.AddInvoke(this, methodName, time, -1f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			PlayerLoop.AddInvoke(this, methodName, time, repeatRate);
		}

		public void CancelInvoke()
		{
			PlayerLoop.CancelInvokes(this);
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float mSeconds;

		public WaitForSeconds(float seconds)
		{
			mSeconds = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour mOwner;
		internal readonly IEnumerator mRoutine;
		internal double mResumeAt;
		internal int mResumeFrame;
		internal object mWait;
		internal bool mDone;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			mOwner = owner;
			mRoutine = routine;
		}
	}
}
