// Stand-in for the Unity engine, not the engine itself: transforms, bodies, colliders, cameras, renderers,
// particles and sound as state only. Nothing is drawn or heard, and no physics is solved.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// Positions are world positions; a parent's move does not carry its children.
	public class Transform : Component
	{
		public Vector3 position;
		Vector3 angles;
		Transform up;
		internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get => up;
			set
			{
				up?.children.Remove(this);
				up = value;
				value?.children.Add(this);
			}
		}

		// Each angle is kept from 0 to 360, as the engine reports it.
		public Vector3 eulerAngles
		{
			get => angles;
			set => angles = new Vector3((value.x % 360 + 360) % 360, (value.y % 360 + 360) % 360, (value.z % 360 + 360) % 360);
		}

		public void Rotate(float x, float y, float z)
		{
			eulerAngles = angles + new Vector3(x, y, z);
		}

		public void Translate(float x, float y, float z)
		{
			position += new Vector3(x, y, z);
		}
	}

	public enum RigidbodyType2D { Dynamic, Kinematic, Static }

	public class Rigidbody2D : Component
	{
		public float mass = 1, gravityScale = 1;
		public RigidbodyType2D bodyType;
		public Vector2 velocity;

		public void AddForce(Vector2 force)
		{
			velocity = new Vector2(velocity.x + force.x / mass * Time.fixedDeltaTime, velocity.y + force.y / mass * Time.fixedDeltaTime);
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D { }

	public class Collision2D
	{
		public Collider2D collider;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60, aspect = 16f / 9;
		public Color backgroundColor;

		public static Camera main => Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
	}

	public class Sprite : Object { }

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
		Material shared = new Material { name = "Default" };
		[System.NonSerialized] bool own;

		// Reading gives this renderer its own instance of what was set.
		public Material material
		{
			get
			{
				if (!own)
				{
					shared = new Material { name = shared.name + " (Instance)", mainTextureOffset = shared.mainTextureOffset };
					own = true;
				}
				return shared;
			}
			set
			{
				shared = value;
				own = false;
			}
		}
	}

	public class ParticleSystem : Component
	{
		public Color startColor = Color.white;
		public bool isStopped;

		public MainModule main => new MainModule { system = this };

		public void Stop()
		{
			isStopped = true;
		}

		public struct MainModule
		{
			internal ParticleSystem system;

			public Color startColor
			{
				get => system.startColor;
				set => system.startColor = value;
			}
		}
	}

	public class Animator : Behaviour { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}

		public void Pause()
		{
			isPlaying = false;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}
}
