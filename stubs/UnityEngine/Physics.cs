// Stand-in for Unity's physics, plain: colliders as world-space boxes and spheres, trigger and
// collision messages for the pairs that start, keep and stop overlapping, rays, gravity.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum RigidbodyConstraints { None }
	public enum CollisionFlags { None, Below = 4 }

	// A bare Collider, or a MeshCollider, is the box of a unit mesh.
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.gameObject.Held(typeof(Rigidbody)) is Rigidbody r) return r;
				return null;
			}
		}
		public virtual Bounds bounds
		{
			get
			{
				var b = new Bounds(transform.TransformPoint(Vector3.zero), Vector3.zero);
				for (int i = 0; i < 8; i++)
					b.Encapsulate(transform.TransformPoint(new Vector3((i & 1) - 0.5f, ((i >> 1) & 1) - 0.5f, ((i >> 2) & 1) - 0.5f)));
				return b;
			}
		}
		/// <summary>
		/// Rays test only the world-aligned box, so a rotated collider is hit where its enclosing
		/// box lies. Unity tests the shape itself.
		/// </summary>
		internal virtual bool Raycast(Ray ray, out float distance) => bounds.IntersectRay(ray, out distance);
		internal virtual bool Contains(Vector3 p) => bounds.Contains(p);
	}

	public class MeshCollider : Collider { }

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero, size = Vector3.one;
		public override Bounds bounds
		{
			get
			{
				var b = new Bounds(transform.TransformPoint(center), Vector3.zero);
				for (int i = 0; i < 8; i++)
					b.Encapsulate(transform.TransformPoint(center + Vector3.Scale(size, new Vector3((i & 1) - 0.5f, ((i >> 1) & 1) - 0.5f, ((i >> 2) & 1) - 0.5f))));
				return b;
			}
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		internal Vector3 worldCenter => transform.TransformPoint(center);
		internal float worldRadius { get { Vector3 s = transform.lossyScale; return radius * Mathf.Max(System.Math.Abs(s.x), Mathf.Max(System.Math.Abs(s.y), System.Math.Abs(s.z))); } }
		public override Bounds bounds => new Bounds(worldCenter, Vector3.one * worldRadius * 2);
		internal override bool Contains(Vector3 p) => (p - worldCenter).magnitude <= worldRadius;
		internal override bool Raycast(Ray ray, out float distance)
		{
			Vector3 o = ray.origin - worldCenter;
			float b = Vector3.Dot(o, ray.direction), c = Vector3.Dot(o, o) - worldRadius * worldRadius, disc = b * b - c;
			distance = disc < 0 ? 0 : -b - Mathf.Sqrt(disc);
			return disc >= 0 && distance >= 0;
		}
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f, height = 2;
		public override Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				// This box always stands upright along local Y and does not turn with the
				// transform, unlike Unity's capsule, which has a direction and rotates.
				return new Bounds(transform.TransformPoint(center), new Vector3(2 * radius * System.Math.Abs(s.x), height * System.Math.Abs(s.y), 2 * radius * System.Math.Abs(s.z)));
			}
		}
	}

	public class CharacterController : CapsuleCollider
	{
		public bool isGrounded { get; private set; }

		// Moves the transform; a downward move stops on the first solid collider below.
		public CollisionFlags Move(Vector3 motion)
		{
			// Sideways motion is never checked against colliders, and only Below is ever reported.
			// Unity's controller slides along walls and also reports Sides and Above.
			transform.position += new Vector3(motion.x, 0, motion.z);
			isGrounded = motion.y < 0 && Physics.Fall(gameObject, bounds, ref motion.y);
			transform.position += new Vector3(0, motion.y, 0);
			return isGrounded ? CollisionFlags.Below : CollisionFlags.None;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic, useGravity = true, freezeRotation, sleeping;
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
		public void Sleep() => sleeping = true;
		public void WakeUp() => sleeping = false;
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform => collider.attachedRigidbody != null ? collider.attachedRigidbody.transform : collider.transform;
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> Colliders() => Engine.Live().SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed).ToList();

		// Rays starting inside a collider do not hit it, as in Unity.
		internal static IEnumerable<RaycastHit> Hits(Ray ray, float maxDistance)
		{
			var hits = new List<RaycastHit>();
			foreach (var c in Colliders())
				if (!c.Contains(ray.origin) && c.Raycast(ray, out float d) && d <= maxDistance)
					hits.Add(new RaycastHit { collider = c, distance = d, point = ray.origin + ray.direction * d });
			return hits.OrderBy(h => h.distance);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) => Raycast(origin, direction, out hit, Mathf.Infinity);
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = Hits(new Ray(origin, direction), maxDistance).FirstOrDefault();
			return hit.collider != null;
		}
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit) => Raycast(start, end - start, out hit, (end - start).magnitude);

		static bool Overlap(Collider a, Collider b)
		{
			// Only two spheres are tested exactly; every other pair compares world-aligned boxes,
			// where Unity compares the real shapes.
			if (a is SphereCollider sa && b is SphereCollider sb) return (sa.worldCenter - sb.worldCenter).magnitude <= sa.worldRadius + sb.worldRadius;
			return a.bounds.Intersects(b.bounds);
		}

		static bool Moves(Collider c) => c.attachedRigidbody != null || c is CharacterController;

		// A fall of -dy from the foot of these bounds stops on the first solid collider below that
		// is not the body's own: true when it lands there. The ray starts at the bounds' centre, so
		// a foot sunk in a floor is set back on top of it.
		internal static bool Fall(GameObject body, Bounds b, ref float dy)
		{
			foreach (var hit in Hits(new Ray(b.center, Vector3.down), b.extents.y - dy))
				if (!hit.collider.isTrigger && !Component.Tree(body).Contains(hit.collider.gameObject))
				{
					dy = -(hit.distance - b.extents.y);
					return true;
				}
			return false;
		}

		// The bounds of a body's solid colliders, or null when it has none.
		static Bounds? Solid(GameObject body)
		{
			var solids = Component.Tree(body).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled && !c.isTrigger).ToList();
			return solids.Count == 0 ? null : solids.Select(c => c.bounds).Aggregate((a, b) => { a.Encapsulate(b); return a; });
		}

		internal static void Step()
		{
			foreach (var g in Engine.Live())
				foreach (var rb in g.components.OfType<Rigidbody>())
					if (!rb.isKinematic && rb.useGravity)
					{
						rb.velocity += gravity * Time.deltaTime;
						Vector3 move = rb.velocity * Time.deltaTime;
						if (move.y < 0 && Solid(g) is Bounds b && Fall(g, b, ref move.y))
							rb.velocity = Vector3.zero;
						rb.transform.position += move;
					}
			var all = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || !(Moves(a) || Moves(b)) || !Overlap(a, b)) continue;
					var pair = touching.Contains((b, a)) ? (b, a) : (a, b);
					now.Add(pair);
					bool trigger = a.isTrigger || b.isTrigger;
					if (!touching.Contains(pair)) Tell(pair, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger);
					else if (trigger) Tell(pair, "OnTriggerStay", true);
				}
			foreach (var pair in touching.Where(p => !now.Contains(p)).ToList())
				if (pair.Item1 && pair.Item2) Tell(pair, pair.Item1.isTrigger || pair.Item2.isTrigger ? "OnTriggerExit" : "OnCollisionExit", pair.Item1.isTrigger || pair.Item2.isTrigger);
			touching = now;
		}

		static void Tell((Collider a, Collider b) pair, string message, bool trigger)
		{
			foreach (var (self, other) in new[] { (pair.a, pair.b), (pair.b, pair.a) })
				if (self && other && !self.gameObject.destroyed)
					Engine.SendToObject(self.gameObject, message, trigger ? (object)other : new Collision { collider = other });
		}
	}
}
