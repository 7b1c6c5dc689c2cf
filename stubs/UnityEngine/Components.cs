// Stand-in for the Unity engine (UnityEngine): the built-in components and assets. Where Unity
// draws or plays, these keep what they were given, and a sound is reported by its clip's name.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>Plain 2D body of mass 1: gravity and forces move it each fixed step, unless kinematic.</summary>
	public class Rigidbody2D : Component
	{
		Vector2 velocity;
		public float gravityScale = 1;
		public bool isKinematic;
		Vector2 force;

		public void AddForce (Vector2 force)
		{
			this.force.x += force.x;
			this.force.y += force.y;
		}

		internal void Step (float dt)
		{
			if (!isKinematic) {
				velocity.x += force.x * dt;
				velocity.y += (force.y - 9.81f * gravityScale) * dt;
				transform.position = transform.position + new Vector3 (velocity.x, velocity.y) * dt;
			}
			force = new Vector2 ();
		}
	}

	/// <summary>A box of the given size around the object's position.</summary>
	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 size = new Vector2 (1, 1);

		internal bool Overlaps (Collider2D other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			return System.Math.Abs (a.x - b.x) * 2 < size.x + other.size.x && System.Math.Abs (a.y - b.y) * 2 < size.y + other.size.y;
		}
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public class Material
	{
		public Color color = new Color (1, 1, 1);
	}

	public class Renderer : Component
	{
		Material own;

		/// <summary>This renderer's own material.</summary>
		public Material material { get { return own ?? (own = new Material ()); } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Animator : Behaviour
	{
		public bool applyRootMotion = true;
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value)
		{
			bools [name] = value;
		}

		public bool GetBool (string name)
		{
			return bools.TryGetValue (name, out bool value) && value;
		}
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot (AudioClip clip, float volumeScale = 1)
		{
			Engine.Report ("sound " + clip.name);
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>The live camera tagged MainCamera.</summary>
		public static Camera main {
			get {
				GameObject go = GameObject.FindGameObjectWithTag ("MainCamera");
				return go == null ? null : go.GetComponent<Camera> ();
			}
		}
	}

	public class AudioClip : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class Font : Object
	{
	}

	public class Texture2D : Object
	{
	}
}
