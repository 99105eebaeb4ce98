// Stand-in for Unity's physics, as plain as the games need: Box and Sphere colliders as world-aligned bounds,
// Rigidbodies moved by their velocity each frame, trigger and collision messages when colliders come to overlap
// (non-triggers bounce), Raycast and SphereCast against the bounds. All computed from positions and sizes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
	public enum CollisionDetectionMode { Discrete, Continuous, ContinuousDynamic }
	public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }
	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezePosition = 14,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeRotation = 112, FreezeAll = 126
	}
	public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }

	public partial class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool useGravity = true, isKinematic, freezeRotation, detectCollisions = true;
		public float mass = 1f, drag, angularDrag = 0.05f, maxAngularVelocity = 7f;
		public RigidbodyConstraints constraints;
		public CollisionDetectionMode collisionDetectionMode;
		public RigidbodyInterpolation interpolation;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z), ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic) return;
			switch (mode)
			{
				// Force and Acceleration change velocity at once here, scaled by
				// Time.fixedDeltaTime; Unity accumulates forces and applies them during the next
				// physics step.
				case ForceMode.Force: velocity += force / mass * Time.fixedDeltaTime; break;
				case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
				case ForceMode.Impulse: velocity += force / mass; break;
				default: velocity += force; break;
			}
		}
		public void AddRelativeForce(Vector3 force) { AddForce(transform.TransformDirection(force), ForceMode.Force); }
		public void AddRelativeForce(float x, float y, float z) { AddRelativeForce(new Vector3(x, y, z)); }
		public void AddRelativeForce(Vector3 force, ForceMode mode) { AddForce(transform.TransformDirection(force), mode); }
		/// <summary>
		/// Empty in this stub, so torque is dropped, whereas in Unity it changes angularVelocity.
		/// </summary>
		public void AddTorque(Vector3 torque) { }
		/// <summary>
		/// MovePosition and MoveRotation set the transform at once here; Unity applies them to the
		/// body during the next physics step.
		/// </summary>
		public void MovePosition(Vector3 p) { transform.position = p; }
		public void MoveRotation(Quaternion r) { transform.rotation = r; }
		public void Sleep() { velocity = Vector3.zero; }
		/// <summary>
		/// Empty here; in Unity this wakes a sleeping body.
		/// </summary>
		public void WakeUp() { }
	}

	public partial class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public PhysicMaterial material, sharedMaterial;
		public Rigidbody attachedRigidbody { get { return gameObject.GetComponentInParent<Rigidbody>(); } }
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		public Vector3 ClosestPoint(Vector3 p) { Bounds b = bounds; return Vector3.Min(Vector3.Max(p, b.min), b.max); }
	}

	public partial class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
		public override Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				// Only the center follows rotation: the size is the scaled box along world axes,
				// so a rotated box keeps its unrotated extent, while Unity's bounds grow to
				// enclose the rotated box.
				return new Bounds(transform.TransformPoint(center), new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)));
			}
		}
	}

	public partial class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		internal float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); } }
		internal Vector3 WorldCenter { get { return transform.TransformPoint(center); } }
		public override Bounds bounds { get { float r = WorldRadius; return new Bounds(WorldCenter, new Vector3(r * 2, r * 2, r * 2)); } }
	}

	public partial class CapsuleCollider : Collider { public Vector3 center; public float radius = 0.5f, height = 2f; public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(new Vector3(radius * 2, height, radius * 2), transform.lossyScale)); } } }
	public partial class MeshCollider : Collider { }

	public partial struct ContactPoint
	{
		public Vector3 point, normal;
		public Collider thisCollider, otherCollider;
	}

	public partial class Collision
	{
		public Collider collider { get; internal set; }
		public Vector3 relativeVelocity { get; internal set; }
		public ContactPoint[] contacts { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public partial struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
	}

	public partial struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
		public static int GetMask(params string[] names) { int m = 0; foreach (string n in names) { int l = NameToLayer(n); if (l >= 0) m |= 1 << l; } return m; }
		/// <summary>
		/// Only Unity's built-in layer names are known here; a name set in the project's layer
		/// settings gives -1, where Unity would return its layer.
		/// </summary>
		public static int NameToLayer(string n) { switch (n) { case "Default": return 0; case "TransparentFX": return 1; case "Ignore Raycast": return 2; case "Water": return 4; case "UI": return 5; default: return -1; } }
		public static string LayerToName(int l) { switch (l) { case 0: return "Default"; case 1: return "TransparentFX"; case 2: return "Ignore Raycast"; case 4: return "Water"; case 5: return "UI"; default: return ""; } }
	}

	public static partial class Physics
	{
		public const int DefaultRaycastLayers = ~4;
		public const int AllLayers = -1;
		public const int IgnoreRaycastLayer = 4;
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		public static bool queriesHitTriggers = true;
		private static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		private static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();

		internal static void Reset() { contacts.Clear(); ignoredLayers.Clear(); gravity = new Vector3(0f, -9.81f, 0f); }

		public static void IgnoreLayerCollision(int a, int b) { IgnoreLayerCollision(a, b, true); }
		public static void IgnoreLayerCollision(int a, int b, bool ignore) { if (ignore) { ignoredLayers.Add((a, b)); ignoredLayers.Add((b, a)); } else { ignoredLayers.Remove((a, b)); ignoredLayers.Remove((b, a)); } }
		public static bool GetIgnoreLayerCollision(int a, int b) { return ignoredLayers.Contains((a, b)); }

		private static bool Live(Collider c) { return c.enabled && !c.destroyed && c.gameObject.activeInHierarchy; }

		internal static void Step(float dt)
		{
			List<Collider> all = World.AllObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(Live).ToList();
			foreach (Rigidbody rb in World.AllObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody>()).ToArray())
			{
				if (rb.isKinematic || rb.destroyed) continue;
				// Only gravity and velocity move a body here: drag, angularVelocity, rotation and
				// the FreezeRotation flags have no effect, unlike in Unity.
				if (rb.useGravity) rb.velocity += gravity * dt;
				Vector3 v = rb.velocity;
				if ((rb.constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0f;
				if ((rb.constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0f;
				if ((rb.constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0f;
				rb.transform.position += v * dt;
			}
			var now = new HashSet<(Collider, Collider)>();
			var events = new List<Action>();
			for (int i = 0; i < all.Count; i++)
			{
				Collider a = all[i];
				Rigidbody ra = a.attachedRigidbody;
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider b = all[j];
					Rigidbody rb = b.attachedRigidbody;
					if (ra == null && rb == null) continue;
					if (ra != null && ra == rb) continue;
					if (ignoredLayers.Contains((a.gameObject.layer, b.gameObject.layer))) continue;
					if (!Overlap(a, b, out Vector3 normal)) continue;
					var key = (a, b);
					now.Add(key);
					bool trigger = a.isTrigger || b.isTrigger;
					bool entered = !contacts.Contains(key);
					if (trigger)
					{
						string msg = entered ? "OnTriggerEnter" : "OnTriggerStay";
						events.Add(() => { Notify(a, msg, b); Notify(b, msg, a); });
					}
					else
					{
						if (entered) Bounce(a, ra, b, rb, normal);
						Collision ca = Hit(b, a, ra, rb, -normal), cb = Hit(a, b, rb, ra, normal);
						string msg = entered ? "OnCollisionEnter" : "OnCollisionStay";
						events.Add(() => { Notify(a, msg, ca); Notify(b, msg, cb); });
					}
				}
			}
			foreach ((Collider a, Collider b) in contacts)
			{
				if (now.Contains((a, b))) continue;
				if (a.destroyed || b.destroyed) continue;
				bool trigger = a.isTrigger || b.isTrigger;
				if (trigger) events.Add(() => { Notify(a, "OnTriggerExit", b); Notify(b, "OnTriggerExit", a); });
				else events.Add(() => { Notify(a, "OnCollisionExit", Hit(b, a, null, null, Vector3.zero)); Notify(b, "OnCollisionExit", Hit(a, b, null, null, Vector3.zero)); });
			}
			contacts = now;
			foreach (Action e in events) e();
		}

		private static Collision Hit(Collider other, Collider self, Rigidbody selfBody, Rigidbody otherBody, Vector3 normal)
		{
			Vector3 rel = (otherBody != null ? otherBody.velocity : Vector3.zero) - (selfBody != null ? selfBody.velocity : Vector3.zero);
			return new Collision { collider = other, relativeVelocity = rel, contacts = new[] { new ContactPoint { point = other.ClosestPoint(self.bounds.center), normal = normal, thisCollider = self, otherCollider = other } } };
		}

		private static void Notify(Collider c, string message, object arg)
		{
			if (c.destroyed || !c.gameObject.activeInHierarchy) return;
			Messages.Send(c.gameObject, message, arg, false);
			Rigidbody rb = c.attachedRigidbody;
			if (rb != null && rb.gameObject != c.gameObject && !rb.destroyed) Messages.Send(rb.gameObject, message, arg, false);
		}

		// The moving body bounces off the surface it came to overlap (normal points from b towards a).
		private static void Bounce(Collider a, Rigidbody ra, Collider b, Rigidbody rb, Vector3 normal)
		{
			bool aMoves = ra != null && !ra.isKinematic, bMoves = rb != null && !rb.isKinematic;
			if (aMoves && !bMoves) Reflect(ra, a, b, normal);
			else if (bMoves && !aMoves) Reflect(rb, b, a, -normal);
			else if (aMoves && bMoves) { Reflect(ra, a, b, normal); Reflect(rb, b, a, -normal); }
		}

		private static void Reflect(Rigidbody body, Collider self, Collider other, Vector3 normal)
		{
			float into = Vector3.Dot(body.velocity, normal);
			if (into < 0f) body.velocity -= 2f * into * normal;
			Bounds s = self.bounds, o = other.bounds;
			float depth = Math.Abs(normal.x) > 0.5f ? (normal.x > 0 ? o.max.x - s.min.x : s.max.x - o.min.x)
				: Math.Abs(normal.y) > 0.5f ? (normal.y > 0 ? o.max.y - s.min.y : s.max.y - o.min.y) : 0f;
			if (depth > 0f && depth < Math.Max(s.size.x, s.size.y)) body.transform.position += normal * (depth + 0.001f);
		}

		// Overlap in x and y (and z), with the normal of least penetration, pointing from b to a.
		private static bool Overlap(Collider a, Collider b, out Vector3 normal)
		{
			normal = Vector3.zero;
			if (a is SphereCollider sa && b is SphereCollider sb)
			{
				Vector3 d = sa.WorldCenter - sb.WorldCenter;
				float r = sa.WorldRadius + sb.WorldRadius;
				if (d.sqrMagnitude > r * r) return false;
				normal = d.sqrMagnitude > 1e-10f ? d.normalized : Vector3.up;
				return true;
			}
			if (a is SphereCollider s1) return SphereBox(s1, b.bounds, out normal);
			if (b is SphereCollider s2) { bool hit = SphereBox(s2, a.bounds, out normal); normal = -normal; return hit; }
			Bounds ba = a.bounds, bb = b.bounds;
			if (!ba.Intersects(bb)) return false;
			float px = Math.Min(ba.max.x, bb.max.x) - Math.Max(ba.min.x, bb.min.x);
			float py = Math.Min(ba.max.y, bb.max.y) - Math.Max(ba.min.y, bb.min.y);
			// Box contacts get a normal along x or y only, even when the boxes overlap least along
			// z; Unity computes the contact normal in all three axes.
			normal = px < py ? new Vector3(Math.Sign(ba.center.x - bb.center.x), 0, 0) : new Vector3(0, Math.Sign(ba.center.y - bb.center.y), 0);
			if (normal == Vector3.zero) normal = Vector3.up;
			return true;
		}

		private static bool SphereBox(SphereCollider s, Bounds box, out Vector3 normal)
		{
			Vector3 c = s.WorldCenter;
			float r = s.WorldRadius;
			Vector3 closest = Vector3.Min(Vector3.Max(c, box.min), box.max);
			Vector3 d = c - closest;
			d.z = 0f;
			normal = Vector3.zero;
			if (Math.Abs(c.z - closest.z) > r && box.extents.z > 0f && (c.z < box.min.z - r || c.z > box.max.z + r)) return false;
			if (d.sqrMagnitude > r * r) return false;
			if (d.sqrMagnitude > 1e-10f) normal = d.normalized;
			else
			{
				float left = c.x - box.min.x, right = box.max.x - c.x, down = c.y - box.min.y, up = box.max.y - c.y;
				float m = Math.Min(Math.Min(left, right), Math.Min(down, up));
				normal = m == left ? Vector3.left : m == right ? Vector3.right : m == down ? Vector3.down : Vector3.up;
			}
			if (Math.Abs(normal.x) > Math.Abs(normal.y)) normal = new Vector3(Math.Sign(normal.x), 0, 0);
			else normal = new Vector3(0, Math.Sign(normal.y), 0);
			return true;
		}

		// ---- queries ----
		public static bool Raycast(Vector3 origin, Vector3 direction) { return Raycast(origin, direction, out RaycastHit _, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) { return Raycast(origin, direction, out RaycastHit _, maxDistance, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) { return Raycast(origin, direction, out RaycastHit _, maxDistance, layerMask); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(origin, direction, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) { return Raycast(origin, direction, out hitInfo, maxDistance, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) { return Cast(new Ray(origin, direction), 0f, out hitInfo, maxDistance, layerMask); }
		public static bool Raycast(Ray ray) { return Cast(ray, 0f, out RaycastHit _, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Cast(ray, 0f, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Cast(ray, 0f, out hitInfo, maxDistance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) { return Cast(ray, 0f, out hitInfo, maxDistance, layerMask); }
		public static RaycastHit[] RaycastAll(Ray ray) { return CastAll(ray, 0f, Mathf.Infinity, DefaultRaycastLayers); }
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance) { return CastAll(ray, 0f, maxDistance, DefaultRaycastLayers); }
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask) { return CastAll(ray, 0f, maxDistance, layerMask); }
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance) { return CastAll(new Ray(origin, direction), 0f, maxDistance, DefaultRaycastLayers); }
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo) { return Cast(new Ray(origin, direction), radius, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance) { return Cast(new Ray(origin, direction), radius, out hitInfo, maxDistance, DefaultRaycastLayers); }
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) { return Cast(new Ray(origin, direction), radius, out hitInfo, maxDistance, layerMask); }
		public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo, float maxDistance) { return Cast(ray, radius, out hitInfo, maxDistance, DefaultRaycastLayers); }
		public static Collider[] OverlapSphere(Vector3 position, float radius) { return OverlapSphere(position, radius, AllLayers); }
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
		{
			// The test uses each collider's axis-aligned bounds, so a sphere collider counts as
			// its enclosing box; Unity tests the collider's true shape.
			return Colliders(layerMask).Where(c => { Bounds b = c.bounds; Vector3 p = Vector3.Min(Vector3.Max(position, b.min), b.max); return (p - position).sqrMagnitude <= radius * radius; }).ToArray();
		}

		private static IEnumerable<Collider> Colliders(int layerMask)
		{
			return World.AllObjects().Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0).SelectMany(g => g.components.OfType<Collider>()).Where(Live);
		}

		private static bool Cast(Ray ray, float radius, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			RaycastHit[] hits = CastAll(ray, radius, maxDistance, layerMask);
			hitInfo = hits.Length > 0 ? hits[0] : default(RaycastHit);
			return hits.Length > 0;
		}

		private static RaycastHit[] CastAll(Ray ray, float radius, float maxDistance, int layerMask)
		{
			var hits = new List<RaycastHit>();
			foreach (Collider c in Colliders(layerMask))
			{
				if (c.isTrigger && !queriesHitTriggers) continue;
				// Rays hit the axis-aligned bounds rather than the real shape, apart from the
				// sphere check below, and a sphere cast just widens those bounds by its radius;
				// Unity casts against each collider's actual shape.
				Bounds b = c.bounds;
				b.extents += new Vector3(radius, radius, radius);
				if (c is SphereCollider s && radius == 0f && Math.Abs(ray.direction.z) > 0.99f)
				{
					Vector3 d = s.WorldCenter - ray.origin;
					if (d.x * d.x + d.y * d.y > s.WorldRadius * s.WorldRadius) continue;
				}
				if (RayBox(ray, b, out float distance, out Vector3 normal) && distance <= maxDistance)
					hits.Add(new RaycastHit { collider = c, distance = distance, point = ray.GetPoint(distance), normal = normal });
			}
			return hits.OrderBy(h => h.distance).ToArray();
		}

		private static bool RayBox(Ray ray, Bounds b, out float distance, out Vector3 normal)
		{
			float tmin = float.MinValue, tmax = float.MaxValue;
			normal = -ray.direction;
			distance = 0f;
			for (int i = 0; i < 3; i++)
			{
				float o = ray.origin[i], d = ray.direction[i], lo = b.min[i], hi = b.max[i];
				if (Math.Abs(d) < 1e-8f)
				{
					if (o < lo || o > hi) return false;
					continue;
				}
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; }
				if (t1 > tmin) { tmin = t1; normal = Vector3.zero; normal[i] = -Math.Sign(d); }
				tmax = Math.Min(tmax, t2);
				if (tmin > tmax) return false;
			}
			distance = tmin;
			return tmin > 0f; // as in Unity, a ray that starts inside a collider does not hit it
		}
	}
}
