// Engine stand-in (the engine is a host program and is not rebuilt): its host parts, kept plain.
// Physics does no integration, audio and animation only record what was asked of them, and the
// camera and screen are numbers. Stand-in-only state (recorded calls, settable screen and device)
// is cleared by EngineLoop.Reset().
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity { get; set; }
		public float angularVelocity { get; set; }
		public float mass { get; set; } = 1f;
		public float gravityScale { get; set; } = 1f;
		public bool isKinematic { get; set; }

		// A force acts for one fixed step; nothing moves the body.
		public void AddForce(Vector2 force) { velocity += force / mass * Time.fixedDeltaTime; }
		// The stand-in takes the inertia as the mass.
		public void AddTorque(float torque) { angularVelocity += torque / mass * Time.fixedDeltaTime; }
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }
		public Vector2 offset { get; set; }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = Vector2.one;
	}

	public class CircleCollider2D : Collider2D
	{
	}

	public class BoxCollider : Behaviour
	{
	}

	public static class Physics2D
	{
		// Stand-in only: the pairs ignored now, recorded by the calls below.
		public static readonly List<KeyValuePair<int, int>> ignoredLayers = new List<KeyValuePair<int, int>>();
		public static readonly List<KeyValuePair<Collider2D, Collider2D>> ignoredColliders = new List<KeyValuePair<Collider2D, Collider2D>>();

		static Physics2D()
		{
			EngineLoop.OnReset += () => { ignoredLayers.Clear(); ignoredColliders.Clear(); };
		}

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			Record(ignoredLayers, layer1, layer2, ignore);
		}

		public static void IgnoreCollision(Collider2D collider1, Collider2D collider2, bool ignore = true)
		{
			Record(ignoredColliders, collider1, collider2, ignore);
		}

		static void Record<T>(List<KeyValuePair<T, T>> pairs, T a, T b, bool ignore)
		{
			pairs.RemoveAll(p => (Equals(p.Key, a) && Equals(p.Value, b)) || (Equals(p.Key, b) && Equals(p.Value, a)));
			if (ignore) pairs.Add(new KeyValuePair<T, T>(a, b));
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public float spatialBlend { get; set; }
		// Stand-in only: the last one-shot asked for, and its volume.
		public AudioClip lastClip { get; private set; }
		public float lastVolume { get; private set; }

		public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
		{
			lastClip = clip;
			lastVolume = volumeScale;
		}
	}

	public class AudioListener : Behaviour
	{
		static AudioListener()
		{
			EngineLoop.OnReset += () => volume = 1f;
		}

		public static float volume { get; set; } = 1f;
	}

	public class Animator : Behaviour
	{
		int state;

		// A plain string hash (FNV-1a), the same for a name every time.
		public static int StringToHash(string name)
		{
			uint h = 2166136261;
			foreach (char c in name) h = (h ^ c) * 16777619;
			return (int)h;
		}

		public void Play(int stateNameHash) { state = stateNameHash; }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(state); }
	}

	public struct AnimatorStateInfo
	{
		readonly int hash;
		public AnimatorStateInfo(int hash) { this.hash = hash; }
		public bool IsName(string name) { return hash == Animator.StringToHash(name); }
	}

	public class Material : Object
	{
		internal Renderer owner;
		public Color color { get; set; } = Color.white;
	}

	public class Renderer : Component
	{
		Material own;

		public bool enabled { get; set; } = true;

		// Each renderer has its own material; a copied renderer makes its own from the one it was
		// copied with.
		public Material material
		{
			get
			{
				if (own == null || own.owner != this)
				{
					Material m = new Material();
					if (own != null) { m.name = own.name; m.color = own.color; }
					m.owner = this;
					own = m;
				}
				return own;
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Camera : Behaviour
	{
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
		public float orthographicSize { get; set; } = 5f;

		// Orthographic view: the viewport's 0..1 spans twice the size up and, by the view's aspect,
		// across; z is the distance in front of the camera.
		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float h = orthographicSize;
			float w = h * Screen.width * rect.width / (Screen.height * rect.height);
			return transform.position + transform.rotation * new Vector3((position.x * 2f - 1f) * w, (position.y * 2f - 1f) * h, position.z);
		}
	}

	public static class Screen
	{
		static Screen()
		{
			EngineLoop.OnReset += () => { width = 1920; height = 1080; };
		}

		// Settable in the stand-in only.
		public static int width { get; set; } = 1920;
		public static int height { get; set; } = 1080;
	}

	public static class SystemInfo
	{
		static SystemInfo()
		{
			EngineLoop.OnReset += () => deviceModel = "Stand-in device";
		}

		// Settable in the stand-in only.
		public static string deviceModel { get; set; } = "Stand-in device";
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type requiredComponent;
		public RequireComponent(Type requiredComponent) { this.requiredComponent = requiredComponent; }
	}

	public enum SystemLanguage
	{
		Chinese,
		English,
		French,
		German,
		Italian,
		Japanese,
		Korean,
		Portuguese,
		Russian,
		Spanish,
		Unknown
	}
}

namespace UnityEngine.Audio
{
	public class AudioMixer : Object
	{
		readonly Dictionary<string, float> values = new Dictionary<string, float>();

		public bool SetFloat(string name, float value)
		{
			values[name] = value;
			return true;
		}

		public bool GetFloat(string name, out float value)
		{
			return values.TryGetValue(name, out value);
		}
	}
}
