// Stand-in for the Unity engine (UnityEngine): vectors, rotations, colours and random numbers.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2 (0, 0); } }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z = 0)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }
		/// <summary>
		/// Unity's Vector3.up and magnitude are public, but this stub keeps them internal, so game
		/// scripts cannot use them here.
		/// </summary>
		internal static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		internal float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float length = d.magnitude;
			if (length <= maxDistanceDelta || length == 0) {
				return target;
			}
			return current + d * (maxDistanceDelta / length);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		/// <summary>
		/// This constructor is internal in the stub, unlike Unity's public one, so scripts cannot
		/// build a rotation from its four components.
		/// </summary>
		internal Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		public static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			double half = angle * Math.PI / 360;
			Vector3 n = axis * (1 / axis.magnitude);
			float s = (float)Math.Sin (half);
			return new Quaternion (n.x * s, n.y * s, n.z * s, (float)Math.Cos (half));
		}

		/// <summary>Z first, then X, then Y, as Unity turns.</summary>
		public static Quaternion Euler (float x, float y, float z)
		{
			return AngleAxis (y, Vector3.up) * AngleAxis (x, Vector3.right) * AngleAxis (z, Vector3.forward);
		}

		public static Quaternion Euler (Vector3 euler)
		{
			return Euler (euler.x, euler.y, euler.z);
		}

		public static Quaternion RotateTowards (Quaternion from, Quaternion to, float maxDegreesDelta)
		{
			float dot = Math.Min (1, Math.Abs (from.x * to.x + from.y * to.y + from.z * to.z + from.w * to.w));
			float angle = (float)(Math.Acos (dot) * 360 / Math.PI);
			if (angle <= maxDegreesDelta) {
				return to;
			}
			return Slerp (from, to, maxDegreesDelta / angle);
		}

		static Quaternion Slerp (Quaternion a, Quaternion b, float t)
		{
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0) {
				b = new Quaternion (-b.x, -b.y, -b.z, -b.w);
				dot = -dot;
			}
			double theta = Math.Acos (Math.Min (1, dot));
			double sin = Math.Sin (theta);
			float wa = (float)(Math.Sin ((1 - t) * theta) / sin);
			float wb = (float)(Math.Sin (t * theta) / sin);
			return new Quaternion (a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0) * new Quaternion (-q.x, -q.y, -q.z, q.w);
			return new Vector3 (r.x, r.y, r.z);
		}
	}

	public static class Mathf
	{
		public const float Rad2Deg = (float)(180 / Math.PI);

		public static float Atan2 (float y, float x)
		{
			return (float)Math.Atan2 (y, x);
		}

		/// <summary>Goes 0 to length and back, over and over, as t grows.</summary>
		public static float PingPong (float t, float length)
		{
			// For negative t the remainder is negative, so this returns a value below 0, unlike
			// Unity's PingPong, which stays between 0 and length.
			float m = t % (2 * length);
			return m <= length ? m : 2 * length - m;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red { get { return new Color (1, 0, 0); } }
		public static Color green { get { return new Color (0, 1, 0); } }

		public static Color Lerp (Color a, Color b, float t)
		{
			t = Math.Clamp (t, 0, 1);
			return new Color (a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	/// <summary>Nothing is drawn, so a rectangle keeps nothing.</summary>
	public struct Rect
	{
		public Rect (float x, float y, float width, float height)
		{
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		/// <summary>The int form leaves max out.</summary>
		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}

		/// <summary>The float form can give max itself.</summary>
		public static float Range (float min, float max)
		{
			return min + random.Next (0x1000001) / (float)0x1000000 * (max - min);
		}
	}
}
