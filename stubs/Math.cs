// Stand-in for the game engine's math types (UnityEngine): vectors, z rotations, colours,
// rectangles, Mathf and Random, with the real math the scripts in src/ call.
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

		public static Vector2 up { get { return new Vector2 (0, 1); } }

		public static Vector2 right { get { return new Vector2 (1, 0); } }

		internal float magnitude { get { return (float)Math.Sqrt (x * x + y * y); } }

		internal Vector2 normalized { get { float m = magnitude; return m > 1e-6f ? this / m : zero; } }

		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }

		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2 (a.x - b.x, a.y - b.y); }

		public static Vector2 operator - (Vector2 a) { return new Vector2 (-a.x, -a.y); }

		public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }

		public static Vector2 operator / (Vector2 a, float d) { return new Vector2 (a.x / d, a.y / d); }

		internal static float Dot (Vector2 a, Vector2 b) { return a.x * b.x + a.y * b.y; }

		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }

		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }

		public override string ToString () { return string.Format ("({0:0.00}, {1:0.00})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }

		public static Vector3 left { get { return new Vector3 (-1, 0, 0); } }

		public static Vector3 down { get { return new Vector3 (0, -1, 0); } }

		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		internal float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }

		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float m = d.magnitude;
			return m <= maxDistanceDelta || m == 0 ? target : current + d * (maxDistanceDelta / m);
		}

		public static Vector3 Reflect (Vector3 inDirection, Vector3 inNormal)
		{
			float dot = inDirection.x * inNormal.x + inDirection.y * inNormal.y + inDirection.z * inNormal.z;
			return inDirection - inNormal * (2f * dot);
		}

		public override string ToString () { return string.Format ("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	public struct Quaternion
	{
		internal float x, y, z, w;

		public static Quaternion identity { get { return new Quaternion { w = 1 }; } }

		public static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			float m = axis.magnitude, half = angle * Mathf.Deg2Rad * 0.5f, s = (float)Math.Sin (half) / m;
			return new Quaternion { x = axis.x * s, y = axis.y * s, z = axis.z * s, w = (float)Math.Cos (half) };
		}

		// The angle about z, the only axis this 2D game turns things around.
		internal float eulerZ { get { return 2f * (float)Math.Atan2 (z, w) * Mathf.Rad2Deg; } }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		internal static Color white { get { return new Color (1, 1, 1, 1); } }
	}

	public struct Rect
	{
		internal float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		internal bool Contains (Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public static class Mathf
	{
		public const float Rad2Deg = 57.29578f;
		internal const float Deg2Rad = 0.01745329f;

		public static float Abs (float f) { return Math.Abs (f); }

		public static float Min (float a, float b) { return Math.Min (a, b); }

		public static float Atan2 (float y, float x) { return (float)Math.Atan2 (y, x); }
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with 0 here, and afresh whenever seed is set, so every run draws the same
		/// numbers; the engine seeds its generator with an arbitrary value at startup.
		/// </summary>
		static System.Random rng = new System.Random (0);

		public static int seed { set { rng = new System.Random (value); } }

		// The upper bound is left out; an empty range gives min.
		public static int Range (int min, int max)
		{
			return max <= min ? min : rng.Next (min, max);
		}

		// Both bounds can come out.
		public static float Range (float min, float max)
		{
			return min + (max - min) * (float)(rng.Next (0, 1 << 24) / (double)((1 << 24) - 1));
		}
	}
}
