// Stand-in for the game engine's 2D physics (UnityEngine): bodies move under gravity and their
// velocity, solid colliders without a body (ground, platform, bat) stop bodies or bounce them,
// overlapping colliders raise the collision and trigger messages, and rays find colliders. Two
// bodies pass through each other, with messages only.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public float mass = 1f;
		public float gravityScale = 1f;

		public void AddForce (Vector2 force)
		{
			velocity = velocity + force * (Time.fixedDeltaTime / mass);
		}
	}

	public class PhysicsMaterial2D : Object
	{
		public float bounciness;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public PhysicsMaterial2D sharedMaterial;

		internal Vector2 center { get { return transform.position; } }

		// The overlap with another collider: the unit normal from other toward this, a point, and
		// how far this must move along the normal to leave the other.
		internal bool Overlaps (Collider2D other, out Vector2 normal, out Vector2 point, out float depth)
		{
			CircleCollider2D circle = other as CircleCollider2D;
			if (this is BoxCollider2D && circle != null) {
				bool hit = circle.Overlaps (this, out normal, out point, out depth);
				normal = -normal;
				return hit;
			}
			Vector2 half = other is BoxCollider2D ? ((BoxCollider2D)other).half : Vector2.zero;
			Vector2 c = center, o = other.center;
			// The nearest point of the other collider's box (a point for a circle) to this centre.
			Vector2 near = new Vector2 (Math.Max (o.x - half.x, Math.Min (c.x, o.x + half.x)), Math.Max (o.y - half.y, Math.Min (c.y, o.y + half.y)));
			Vector2 mine = this is BoxCollider2D ? ((BoxCollider2D)this).half : Vector2.zero;
			float r = this is CircleCollider2D ? ((CircleCollider2D)this).worldRadius : 0f;
			float otherR = circle != null ? circle.worldRadius : 0f;
			Vector2 d = c - near;
			float dist = d.magnitude;
			// A circle whose centre is inside the other box leaves it as a box of its radius would.
			if (r > 0 && half.x > 0 && dist <= 1e-5f)
				mine = new Vector2 (r, r);
			if (mine.x > 0) {
				// Two boxes: the normal lies along the axis of least overlap.
				float ox = mine.x + half.x - Math.Abs (c.x - o.x), oy = mine.y + half.y - Math.Abs (c.y - o.y);
				normal = ox < oy ? new Vector2 (Math.Sign (c.x - o.x), 0) : new Vector2 (0, Math.Sign (c.y - o.y));
				point = near;
				depth = Math.Min (ox, oy);
				return ox > 0 && oy > 0;
			}
			normal = dist > 1e-5f ? d / dist : new Vector2 (Math.Sign (c.x - o.x), 0);
			depth = r + otherR - dist;
			point = near + normal * otherR;
			return depth > 0;
		}

		// Where a segment from origin along dir first touches this collider, as a share of its length.
		internal float Cast (Vector2 origin, Vector2 dir, float length)
		{
			Vector2 c = center;
			if (this is CircleCollider2D) {
				float r = ((CircleCollider2D)this).worldRadius;
				Vector2 m = origin - c;
				float b = Vector2.Dot (m, dir), k = Vector2.Dot (m, m) - r * r;
				if (k <= 0)
					return 0;
				float disc = b * b - k;
				if (b > 0 || disc < 0)
					return -1;
				float t = -b - (float)Math.Sqrt (disc);
				return t <= length ? t / length : -1;
			}
			Vector2 h = ((BoxCollider2D)this).half;
			float near = 0, far = length;
			float[] o = { origin.x - c.x, origin.y - c.y }, d = { dir.x, dir.y }, e = { h.x, h.y };
			for (int i = 0; i < 2; i++) {
				if (Math.Abs (d [i]) < 1e-7f) {
					if (Math.Abs (o [i]) > e [i])
						return -1;
					continue;
				}
				float t1 = (-e [i] - o [i]) / d [i], t2 = (e [i] - o [i]) / d [i];
				near = Math.Max (near, Math.Min (t1, t2));
				far = Math.Min (far, Math.Max (t1, t2));
			}
			return near <= far ? near / length : -1;
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		internal float worldRadius { get { return radius * Math.Max (Math.Abs (transform.localScale.x), Math.Abs (transform.localScale.y)); } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2 (1, 1);

		internal Vector2 half { get { return new Vector2 (Math.Abs (size.x * transform.localScale.x) * 0.5f, Math.Abs (size.y * transform.localScale.y) * 0.5f); } }
	}

	public struct ContactPoint2D
	{
		public Vector2 point;
		public Vector2 normal;
	}

	public class Collision2D
	{
		public Collider2D collider;
		public ContactPoint2D[] contacts;

		public Transform transform { get { return collider.transform; } }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		internal float distance;

		public static implicit operator bool (RaycastHit2D hit)
		{
			return hit.collider;
		}
	}

	public static class Physics2D
	{
		internal static readonly Vector2 gravity = new Vector2 (0, -9.81f);
		const float skin = 0.001f;
		static HashSet<Tuple<Collider2D, Collider2D>> touching = new HashSet<Tuple<Collider2D, Collider2D>> ();
		static HashSet<int> ignored = new HashSet<int> ();

		// The project's layer collision settings: colliders on these two layers pass unnoticed.
		public static void IgnoreLayerCollision (int layer1, int layer2)
		{
			ignored.Add (1 << layer1 | 1 << layer2);
		}

		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			Vector2 dir = direction.normalized;
			RaycastHit2D best = new RaycastHit2D ();
			foreach (Collider2D c in Colliders ()) {
				if ((layerMask & (1 << c.gameObject.layer)) == 0)
					continue;
				float f = c.Cast (origin, dir, distance);
				if (f >= 0 && (best.collider == null || f * distance < best.distance))
					best = new RaycastHit2D { collider = c, distance = f * distance };
			}
			return best;
		}

		static List<Collider2D> Colliders ()
		{
			return Host.Live<Collider2D> ().Where (c => c.live).ToList ();
		}

		internal static void Reset ()
		{
			touching.Clear ();
			ignored.Clear ();
		}

		// Whether two colliders can touch at all: other objects, both on, layers not ignored.
		static bool Meet (Collider2D a, Collider2D b)
		{
			return a.gameObject != b.gameObject && a.live && b.live && !ignored.Contains (1 << a.gameObject.layer | 1 << b.gameObject.layer);
		}

		// One fixed step: bodies move; a body in a solid collider without a body is put back on its
		// surface (a skin deep, so that the contact holds) and loses the speed that goes into it, or
		// bounces with the greater bounciness of the two; then every overlapping pair with a body
		// gets its messages.
		internal static void Step (float dt)
		{
			foreach (Rigidbody2D body in Host.Live<Rigidbody2D> ()) {
				body.velocity = body.velocity + gravity * (body.gravityScale * dt);
				body.transform.position = body.transform.position + (Vector3)(body.velocity * dt);
				body.transform.Rotate (new Vector3 (0, 0, body.angularVelocity * dt));
			}
			List<Collider2D> all = Colliders ();
			Vector2 normal, point;
			float depth;
			foreach (Collider2D a in all.Where (c => c.rigidbody2D && !c.isTrigger))
				foreach (Collider2D b in all.Where (c => !c.rigidbody2D && !c.isTrigger && Meet (a, c))) {
					if (!a.Overlaps (b, out normal, out point, out depth) || depth <= skin)
						continue;
					Rigidbody2D body = a.rigidbody2D;
					body.transform.position = body.transform.position + (Vector3)(normal * (depth - skin));
					float into = Vector2.Dot (body.velocity, normal), bounce = Math.Max (Bounciness (a), Bounciness (b));
					if (into < 0)
						body.velocity = body.velocity - normal * (into * (1 + bounce));
				}
			HashSet<Tuple<Collider2D, Collider2D>> now = new HashSet<Tuple<Collider2D, Collider2D>> ();
			for (int i = 0; i < all.Count; i++) {
				for (int j = i + 1; j < all.Count; j++) {
					Collider2D a = all [i], b = all [j];
					if ((!a.rigidbody2D && !b.rigidbody2D) || !Meet (a, b) || !a.Overlaps (b, out normal, out point, out depth))
						continue;
					Tuple<Collider2D, Collider2D> pair = Tuple.Create (a, b);
					now.Add (pair);
					bool first = !touching.Contains (pair);
					if (a.isTrigger || b.isTrigger) {
						if (first) {
							Host.SendTo (a.gameObject, "OnTriggerEnter2D", b);
							Host.SendTo (b.gameObject, "OnTriggerEnter2D", a);
						}
						continue;
					}
					string message = first ? "OnCollisionEnter2D" : "OnCollisionStay2D";
					Host.SendTo (a.gameObject, message, Hit (b, normal, point));
					Host.SendTo (b.gameObject, message, Hit (a, -normal, point));
				}
			}
			touching = now;
		}

		static float Bounciness (Collider2D c)
		{
			return c.sharedMaterial ? c.sharedMaterial.bounciness : 0f;
		}

		static Collision2D Hit (Collider2D other, Vector2 normal, Vector2 point)
		{
			return new Collision2D { collider = other, contacts = new[] { new ContactPoint2D { normal = normal, point = point } } };
		}
	}

	public static class LayerMask
	{
		static List<string> names = new List<string> ();

		// Default is layer 0; each other name gets the next free layer from 8 on.
		public static int NameToLayer (string layerName)
		{
			if (layerName == "Default")
				return 0;
			if (!names.Contains (layerName))
				names.Add (layerName);
			return 8 + names.IndexOf (layerName);
		}
	}
}
