// Stand-in for the Unity engine (not Unity itself): plain physics. Every collider is a bounding sphere;
// bodies move by their velocity on the fixed step (no gravity); overlaps that begin send the
// collision and trigger messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) => m.value;
		public static implicit operator LayerMask(int v) => new LayerMask { value = v };
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Rigidbody attachedRigidbody
		{
			get { for (var t = transform; t != null; t = t.parent) { var rb = t.GetComponent<Rigidbody>(); if (rb) return rb; } return null; }
		}
		internal virtual Vector3 Center => transform.position;
		internal virtual float Radius => 0.5f * Scale;
		internal float Scale => Math.Max(Math.Abs(transform.localScale.x), Math.Max(Math.Abs(transform.localScale.y), Math.Abs(transform.localScale.z)));
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal override Vector3 Center => transform.TransformPoint(center);
		internal override float Radius => radius * Scale;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		internal override Vector3 Center => transform.TransformPoint(center);
		internal override float Radius => size.magnitude / 2 * Scale;
	}

	public class CharacterController : Collider
	{
		public Vector3 center;
		public float height = 2, radius = 0.5f;
		internal override Vector3 Center => transform.TransformPoint(center);
		internal override float Radius => Math.Max(radius, height / 2) * Scale;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity, centerOfMass;
		public float mass = 1;
		public bool isKinematic;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (isKinematic) return;
			velocity += mode switch
			{
				ForceMode.Force => force / mass * Time.fixedDeltaTime,
				ForceMode.Acceleration => force * Time.fixedDeltaTime,
				ForceMode.Impulse => force / mass,
				_ => force,
			};
		}
		public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) => AddForce(transform.rotation * force, mode);
		/// <summary>
		/// The position argument is ignored here, so the force causes no torque; Unity also adds
		/// torque when the point is away from the centre of mass.
		/// </summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force) => AddForce(force, mode);
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
		public float distance { get; internal set; }
	}

	public struct ContactPoint
	{
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject => collider.gameObject;
		public ContactPoint[] contacts { get; internal set; }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		public const int AllLayers = ~0;
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		internal static void Reset() => touching.Clear();

		static List<Collider> Colliders(int layerMask) => Host.Live()
			.SelectMany(g => g.components.OfType<Collider>())
			.Where(c => c.enabled && !c.destroyed && (layerMask & (1 << c.gameObject.layer)) != 0).ToList();

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) => Raycast(origin, direction, out hitInfo, maxDistance, DefaultRaycastLayers);
		// The nearest collider the ray enters within maxDistance; one the ray starts inside is not reported.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default;
			Vector3 d = direction.normalized;
			float best = maxDistance;
			bool found = false;
			foreach (var c in Colliders(layerMask))
			{
				Vector3 oc = origin - c.Center;
				float r = c.Radius, b = Vector3.Dot(oc, d), cc = oc.sqrMagnitude - r * r;
				if (cc <= 0) continue;
				float disc = b * b - cc;
				if (disc < 0) continue;
				float t = -b - (float)Math.Sqrt(disc);
				if (t < 0 || t > best) continue;
				best = t;
				found = true;
				Vector3 p = origin + d * t;
				hitInfo = new RaycastHit { collider = c, point = p, distance = t, normal = (p - c.Center).normalized };
			}
			return found;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius) => OverlapSphere(position, radius, AllLayers);
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask) =>
			Colliders(layerMask).Where(c => Vector3.Distance(c.Center, position) <= radius + c.Radius).ToArray();

		// Sweeps the capsule p1-p2 of the radius along direction; colliders it starts inside are left out.
		public static RaycastHit[] CapsuleCastAll(Vector3 point1, Vector3 point2, float radius, Vector3 direction, float maxDistance, int layerMask)
		{
			Vector3 d = direction.normalized, sweep = d * maxDistance, axis = point2 - point1;
			var hits = new List<RaycastHit>();
			foreach (var c in Colliders(layerMask))
			{
				float reach = radius + c.Radius;
				Vector3 p = c.Center;
				if ((p - ClosestOnSegment(point1, point2, p)).magnitude <= reach) continue;
				Vector3 q = ClosestOnSweep(point1, axis, sweep, p);
				if ((p - q).magnitude > reach) continue;
				float along = Vector3.Dot(q - ClosestOnSegment(point1, point2, q), d);
				hits.Add(new RaycastHit { collider = c, point = p - (p - q).normalized * c.Radius, distance = along, normal = (q - p).normalized });
			}
			return hits.ToArray();
		}

		static Vector3 ClosestOnSegment(Vector3 a, Vector3 b, Vector3 p)
		{
			Vector3 ab = b - a;
			float len = ab.sqrMagnitude;
			return len < 1e-8f ? a : a + ab * Mathf.Clamp01(Vector3.Dot(p - a, ab) / len);
		}

		// The point nearest p on the parallelogram o + s*u + t*v, s and t in 0..1.
		static Vector3 ClosestOnSweep(Vector3 o, Vector3 u, Vector3 v, Vector3 p)
		{
			float uu = Vector3.Dot(u, u), vv = Vector3.Dot(v, v), uv = Vector3.Dot(u, v);
			float pu = Vector3.Dot(p - o, u), pv = Vector3.Dot(p - o, v), det = uu * vv - uv * uv;
			if (det > 1e-8f)
			{
				float s = (pu * vv - pv * uv) / det, t = (pv * uu - pu * uv) / det;
				if (s >= 0 && s <= 1 && t >= 0 && t <= 1) return o + u * s + v * t;
			}
			var edges = new[] { ClosestOnSegment(o, o + u, p), ClosestOnSegment(o + v, o + u + v, p), ClosestOnSegment(o, o + v, p), ClosestOnSegment(o + u, o + u + v, p) };
			return edges.OrderBy(e => (e - p).sqrMagnitude).First();
		}

		static bool Body(Collider c) => c is CharacterController || c.attachedRigidbody;

		// Moves the bodies, then sends the messages for overlaps that have just begun.
		internal static void Step()
		{
			float dt = Time.fixedDeltaTime;
			foreach (var rb in Host.Live().SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
				if (!rb.isKinematic)
				{
					rb.transform.position += rb.velocity * dt;
					if (rb.angularVelocity.sqrMagnitude > 0)
						rb.transform.rotation = Quaternion.AngleAxis(rb.angularVelocity.magnitude * dt * Mathf.Rad2Deg, rb.angularVelocity) * rb.transform.rotation;
				}
			var all = Colliders(AllLayers).Where(c => c is not WheelCollider).ToList();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (a.transform.IsChildOf(b.transform) || b.transform.IsChildOf(a.transform) || !(Body(a) || Body(b))) continue;
					float gap = Vector3.Distance(a.Center, b.Center) - a.Radius - b.Radius;
					// A separating pair is only removed from the set. This stub sends no
					// OnCollisionExit or OnTriggerExit and no Stay messages, all of which Unity
					// sends.
					if (gap > 0) { touching.Remove((a, b)); continue; }
					if (!touching.Add((a, b))) continue;
					if (a.isTrigger || b.isTrigger)
					{
						Notify(a, "OnTriggerEnter", b);
						Notify(b, "OnTriggerEnter", a);
					}
					else
					{
						Notify(a, "OnCollisionEnter", Contact(a, b));
						Notify(b, "OnCollisionEnter", Contact(b, a));
					}
				}
		}

		static Collision Contact(Collider self, Collider other)
		{
			Vector3 normal = (self.Center - other.Center).normalized;
			return new Collision { collider = other, contacts = new[] { new ContactPoint { point = other.Center + normal * other.Radius, normal = normal } } };
		}

		static void Notify(Collider c, string method, object arg)
		{
			if (c.destroyed || !c.gameObject.activeInHierarchy) return;
			foreach (var b in c.gameObject.components.OfType<MonoBehaviour>().ToList())
				if (b.Live) b.Call(method, arg);
		}
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public Vector3 destination { get; set; }
		bool hasPath, stopped;
		public bool SetDestination(Vector3 target) { destination = target; hasPath = true; return true; }
		public void Stop() => stopped = true;
		public void Resume() => stopped = false;

		// Moves straight toward the destination and faces the way it goes (there is no mesh).
		internal override void EngineUpdate()
		{
			if (!hasPath || stopped) return;
			Vector3 to = destination - transform.position;
			float step = speed * Time.deltaTime;
			// The agent moves at full speed at once and turns instantly, unlike Unity's
			// NavMeshAgent, which is limited by its acceleration and angularSpeed.
			transform.position = to.magnitude <= step ? destination : transform.position + to.normalized * step;
			to.y = 0;
			if (to.sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(to);
		}
	}
}
