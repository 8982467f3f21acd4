// Stand-in for the Unity engine (UnityEngine): renderers, meshes, materials, text, cameras, lights,
// sound and particles. Nothing is drawn or heard: each keeps the state that the scripts set and read.
// A renderer is visible while its object lies within a fixed half-width of the main camera's x. Not
// the engine itself.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		/// <summary>How far either side of the main camera's x a renderer is in view.</summary>
		internal const float VisibleHalfWidth = 25f;

		Material mMaterial;
		internal bool mVisible;

		public bool enabled = true;

		/// <summary>This renderer's own material, made on first use.</summary>
		public Material material
		{
			get
			{
				if (mMaterial == null)
					mMaterial = new Material();
				return mMaterial;
			}
		}

		internal static void UpdateVisibility(List<GameObject> objects)
		{
			Camera main = Camera.main;
			foreach (GameObject go in objects.ToArray())
			{
				foreach (Component c in go.mComponents.ToArray())
				{
					Renderer r = c as Renderer;
					if (r == null || r.mDestroyed)
						continue;
					bool visible = main != null && r.enabled && go.activeInHierarchy && !go.mDestroyed
						&& Mathf.Abs(go.transform.position.x - main.transform.position.x) <= VisibleHalfWidth;
					if (visible != r.mVisible)
					{
						r.mVisible = visible;
						go.SendMessage(visible ? "OnBecameVisible" : "OnBecameInvisible");
					}
				}
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class TrailRenderer : Renderer
	{
	}

	public class ParticleRenderer : Renderer
	{
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
	}

	public class Texture : Object
	{
		public FilterMode filterMode = FilterMode.Bilinear;
		public int anisoLevel = 1;
		public float mipMapBias;
	}

	public class Texture2D : Texture
	{
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
	}

	/// <summary>Screen and world points are the same here.</summary>
	public class Camera : Behaviour
	{
		/// <summary>The first enabled camera of an active object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				GameObject go = PlayerLoop.FindObject(o => o.tag == "MainCamera" && o.GetComponent<Camera>() != null && o.GetComponent<Camera>().enabled);
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return position;
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			return position;
		}
	}

	public class Light : Behaviour
	{
		public int cullingMask = -1;
		public float intensity = 1f;
	}

	public class AudioClip : Object
	{
	}

	/// <summary>Playing records the clip as playing; nothing is heard.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = clip != null;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}
}
