// Stand-in for the Unity engine (UnityEngine): plain physics: rigidbodies, colliders as spheres/capsules, contacts, queries; the floor is y = 0.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public bool useGravity = true;
		public float mass = 1f;
		internal Vector3 moved;

		// ForceMode.Force: spread over one fixed step
		public void AddForce (Vector3 force)
		{
			// The velocity changes at once here, while Unity applies an added force only during
			// the next physics step.
			if (!isKinematic)
				velocity += force / mass * Time.fixedDeltaTime;
		}

		// Away from the position, falling off linearly to nothing at the radius.
		public void AddExplosionForce (float explosionForce, Vector3 explosionPosition, float explosionRadius)
		{
			Vector3 d = transform.position - explosionPosition;
			float distance = d.magnitude;
			if (explosionRadius > 0f && distance > explosionRadius)
				return;
			float falloff = explosionRadius > 0f ? 1f - distance / explosionRadius : 1f;
			AddForce ((distance > 0f ? d / distance : Vector3.up) * explosionForce * falloff);
		}

		public void MovePosition (Vector3 position)
		{
			// The transform moves at once here, while Unity moves the body during the next physics
			// step.
			transform.position = position;
		}
	}

	// A plain Collider counts as a sphere half the size of its transform's largest lossy scale.
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		public Rigidbody attachedRigidbody {
			get {
				for (Transform t = transform; t != null; t = t.parent) {
					Rigidbody rb = t.GetComponent<Rigidbody> ();
					if (rb != null)
						return rb;
				}
				return null;
			}
		}

		public Bounds bounds {
			get {
				Vector3 a, b;
				float r;
				Shape (out a, out b, out r);
				Vector3 min = new Vector3 (Math.Min (a.x, b.x) - r, Math.Min (a.y, b.y) - r, Math.Min (a.z, b.z) - r);
				Vector3 max = new Vector3 (Math.Max (a.x, b.x) + r, Math.Max (a.y, b.y) + r, Math.Max (a.z, b.z) + r);
				return new Bounds ((min + max) * 0.5f, max - min);
			}
		}

		// The world segment a-b swept by radius r (a sphere when a == b).
		internal virtual void Shape (out Vector3 a, out Vector3 b, out float r)
		{
			a = b = transform.position;
			r = 0.5f * MaxAbs (transform.lossyScale);
		}

		internal static float MaxAbs (Vector3 s)
		{
			return Math.Max (Math.Abs (s.x), Math.Max (Math.Abs (s.y), Math.Abs (s.z)));
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;

		internal override void Shape (out Vector3 a, out Vector3 b, out float r)
		{
			a = b = transform.TransformPoint (center);
			r = radius * MaxAbs (transform.lossyScale);
		}
	}

	// Upright along the transform's y axis; height includes both caps.
	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, height = 2f;

		internal override void Shape (out Vector3 a, out Vector3 b, out float r)
		{
			Vector3 s = transform.lossyScale;
			r = radius * Math.Max (Math.Abs (s.x), Math.Abs (s.z));
			Vector3 half = transform.rotation * Vector3.up * Math.Max (0f, height * Math.Abs (s.y) * 0.5f - r);
			Vector3 c = transform.TransformPoint (center);
			a = c - half;
			b = c + half;
		}
	}

	/// <summary>
	/// This holds only the other collider and rigidbody, while Unity's Collision also carries
	/// contact points and relative velocity.
	/// </summary>
	public class Collision
	{
		public Collider collider { get; internal set; }
		public Rigidbody rigidbody { get; internal set; }

		// the other body's object (its rigidbody's if it has one), as in Unity
		public GameObject gameObject { get { return rigidbody != null ? rigidbody.gameObject : collider.gameObject; } }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~4;
		public static Vector3 gravity = new Vector3 (0f, -9.81f, 0f);
		const float contactOffset = 0.01f;
		static HashSet<Pair> contacts = new HashSet<Pair> ();

		struct Pair : IEquatable<Pair>
		{
			public Collider a, b;

			public bool Equals (Pair o)
			{
				return ReferenceEquals (a, o.a) && ReferenceEquals (b, o.b) || ReferenceEquals (a, o.b) && ReferenceEquals (b, o.a);
			}

			public override int GetHashCode ()
			{
				return RuntimeHelpers.GetHashCode (a) ^ RuntimeHelpers.GetHashCode (b);
			}
		}

		static Physics ()
		{
			EngineHost.Resetting += delegate {
				contacts.Clear ();
			};
		}

		// Enabled colliders on active objects in the layers of the mask.
		static List<Collider> Colliders (int layerMask)
		{
			List<Collider> found = new List<Collider> ();
			foreach (GameObject go in EngineHost.Objects)
				if (go.activeInHierarchy && (layerMask & (1 << go.layer)) != 0)
					foreach (Collider c in go.GetComponents<Collider> ())
						if (c.enabled)
							found.Add (c);
			return found;
		}

		static bool Dynamic (Rigidbody rb)
		{
			return rb != null && !rb.isKinematic;
		}

		// One fixed step: move the bodies, stop them on the floor, then find the contacts, push solid bodies
		// apart and tell both sides of each new contact.
		internal static void Step (float dt)
		{
			List<Rigidbody> bodies = new List<Rigidbody> ();
			foreach (GameObject go in EngineHost.Objects) {
				Rigidbody rb = go.activeInHierarchy ? go.GetComponent<Rigidbody> () : null;
				if (rb != null)
					bodies.Add (rb);
			}
			List<Collider> all = Colliders (-1);
			Rigidbody[] attached = new Rigidbody[all.Count];
			for (int i = 0; i < all.Count; i++)
				attached[i] = all[i].attachedRigidbody;

			foreach (Rigidbody rb in bodies) {
				rb.moved = Vector3.zero;
				if (rb.isKinematic)
					continue;
				if (rb.useGravity)
					rb.velocity += gravity * dt;
				if (rb.velocity.sqrMagnitude == 0f)
					continue;
				rb.moved = rb.velocity * dt;
				rb.transform.position += rb.moved;
				float bottom = rb.transform.position.y;
				bool solid = false;
				for (int i = 0; i < all.Count; i++)
					if (ReferenceEquals (attached[i], rb) && !all[i].isTrigger) {
						Vector3 e0, e1;
						float r;
						all[i].Shape (out e0, out e1, out r);
						bottom = solid ? Math.Min (bottom, Math.Min (e0.y, e1.y) - r) : Math.Min (e0.y, e1.y) - r;
						solid = true;
					}
				if (bottom < 0f) {
					rb.transform.position += new Vector3 (0f, -bottom, 0f);
					if (rb.velocity.y < 0f)
						rb.velocity.y = 0f;
				}
			}

			// each shape: segment a-b and radius; a moving sphere also covers this step's path from its start
			Vector3[] a = new Vector3[all.Count], b = new Vector3[all.Count], start = new Vector3[all.Count], mid = new Vector3[all.Count];
			float[] radius = new float[all.Count], bound = new float[all.Count];
			for (int i = 0; i < all.Count; i++) {
				all[i].Shape (out a[i], out b[i], out radius[i]);
				start[i] = a[i] == b[i] && attached[i] != null ? a[i] - attached[i].moved : a[i];
				mid[i] = (start[i] + b[i]) * 0.5f;
				bound[i] = (b[i] - start[i]).magnitude * 0.5f + radius[i] + contactOffset;
			}
			HashSet<Pair> touching = new HashSet<Pair> ();
			List<Action> messages = new List<Action> ();
			// pairs with a rigidbody on at least one side (the first), each pair once
			for (int i = 0; i < all.Count; i++)
				for (int j = 0; j < all.Count && (object)attached[i] != null; j++) {
					Collider c1 = all[i], c2 = all[j];
					Rigidbody r1 = attached[i], r2 = attached[j];
					bool trigger = c1.isTrigger || c2.isTrigger;
					if (ReferenceEquals (r1, r2) || (object)r2 != null && j < i || !trigger && !Dynamic (r1) && !Dynamic (r2) || (mid[i] - mid[j]).sqrMagnitude >= (bound[i] + bound[j]) * (bound[i] + bound[j]))
						continue;
					Vector3 p1, p2;
					float reach = radius[i] + radius[j];
					float swept = ClosestPoints (start[i], b[i], start[j], b[j], out p1, out p2);
					float d = ClosestPoints (a[i], b[i], a[j], b[j], out p1, out p2);
					if (Math.Min (d, swept) >= reach + contactOffset)
						continue;
					Pair pair = new Pair { a = c1, b = c2 };
					touching.Add (pair);
					Vector3 v1 = r1 != null ? r1.velocity : Vector3.zero, v2 = r2 != null ? r2.velocity : Vector3.zero;
					if (!trigger && d < reach)
						PushApart (r1, r2, p1 - p2, reach - d);
					if (contacts.Contains (pair))
						continue;
					// Only Enter messages are sent here, while Unity also sends Stay messages
					// while a contact lasts and Exit messages when it ends.
					if (trigger) {
						messages.Add (delegate {
							Tell (c1, r1, "OnTriggerEnter", c2);
							Tell (c2, r2, "OnTriggerEnter", c1);
						});
					} else {
						messages.Add (delegate {
							Tell (c1, r1, "OnCollisionEnter", new Collision { collider = c2, rigidbody = r2 });
							Tell (c2, r2, "OnCollisionEnter", new Collision { collider = c1, rigidbody = r1 });
						});
					}
				}
			contacts = touching;
			foreach (Action message in messages)
				message ();
		}

		// The movable side(s) go apart along the line between the closest points, and stop closing in.
		static void PushApart (Rigidbody r1, Rigidbody r2, Vector3 apart, float depth)
		{
			Vector3 n = apart.normalized;
			if (n.sqrMagnitude == 0f)
				n = new Vector3 (1f, 0f, 0f);
			bool move1 = Dynamic (r1), move2 = Dynamic (r2);
			float share1 = !move2 ? 1f : !move1 ? 0f : r2.mass / (r1.mass + r2.mass);
			if (move1) {
				r1.transform.position += n * depth * share1;
				float closing = Vector3.Dot (r1.velocity, n);
				if (closing < 0f)
					r1.velocity -= n * closing;
			}
			if (move2) {
				r2.transform.position -= n * depth * (1f - share1);
				float closing = Vector3.Dot (r2.velocity, n);
				if (closing > 0f)
					r2.velocity -= n * closing;
			}
		}

		// To the collider's object and, if another, its rigidbody's.
		static void Tell (Collider c, Rigidbody rb, string message, object value)
		{
			c.gameObject.SendMessage (message, value, SendMessageOptions.DontRequireReceiver);
			if (rb != null && !ReferenceEquals (rb.gameObject, c.gameObject))
				rb.gameObject.SendMessage (message, value, SendMessageOptions.DontRequireReceiver);
		}

		public static Collider[] OverlapSphere (Vector3 position, float radius)
		{
			return OverlapSphere (position, radius, DefaultRaycastLayers);
		}

		public static Collider[] OverlapSphere (Vector3 position, float radius, int layerMask)
		{
			List<Collider> found = new List<Collider> ();
			foreach (Collider c in Colliders (layerMask)) {
				Vector3 a, b, p, q;
				float r;
				c.Shape (out a, out b, out r);
				if (ClosestPoints (position, position, a, b, out p, out q) <= radius + r)
					found.Add (c);
			}
			return found.ToArray ();
		}

		public static RaycastHit[] RaycastAll (Vector3 origin, Vector3 direction, float distance, int layerMask)
		{
			return SphereCastAll (origin, 0f, direction, distance, layerMask);
		}

		// Colliders the sphere already overlaps at the origin are not hit (as in Unity 4).
		public static RaycastHit[] SphereCastAll (Vector3 origin, float radius, Vector3 direction, float distance, int layerMask)
		{
			List<RaycastHit> hits = new List<RaycastHit> ();
			if (distance <= 0f || direction.sqrMagnitude == 0f)
				return hits.ToArray ();
			direction.Normalize ();
			Vector3 end = origin + direction * distance;
			foreach (Collider c in Colliders (layerMask)) {
				Vector3 a, b, p, q, o;
				float r;
				c.Shape (out a, out b, out r);
				float reach = r + radius;
				if (ClosestPoints (origin, end, a, b, out p, out q) > reach || ClosestPoints (origin, origin, a, b, out o, out q) <= reach)
					continue;
				// the distance to the shape only falls until the closest point p: halve towards the first touch
				float lo = 0f, hi = Vector3.Distance (origin, p);
				for (int i = 0; i < 30; i++) {
					float mid = (lo + hi) * 0.5f;
					p = origin + direction * mid;
					if (ClosestPoints (p, p, a, b, out o, out q) <= reach)
						hi = mid;
					else
						lo = mid;
				}
				p = origin + direction * hi;
				ClosestPoints (p, p, a, b, out o, out q);
				// Only the collider and point of a hit are set here, while Unity also gives its
				// distance and normal.
				hits.Add (new RaycastHit { collider = c, point = q + (p - q).normalized * r });
			}
			return hits.ToArray ();
		}

		// Closest points of two segments (Ericson, Real-Time Collision Detection 5.1.9) and their distance.
		static float ClosestPoints (Vector3 p1, Vector3 q1, Vector3 p2, Vector3 q2, out Vector3 c1, out Vector3 c2)
		{
			Vector3 d1 = q1 - p1, d2 = q2 - p2, w = p1 - p2;
			float a = Vector3.Dot (d1, d1), e = Vector3.Dot (d2, d2), f = Vector3.Dot (d2, w);
			float s = 0f, t = 0f;
			if (a <= 1E-12f) {
				if (e > 1E-12f)
					t = Mathf.Clamp01 (f / e);
			} else {
				float c = Vector3.Dot (d1, w);
				if (e <= 1E-12f) {
					s = Mathf.Clamp01 (-c / a);
				} else {
					float b = Vector3.Dot (d1, d2), denom = a * e - b * b;
					s = denom > 1E-12f ? Mathf.Clamp01 ((b * f - c * e) / denom) : 0f;
					t = (b * s + f) / e;
					if (t < 0f) {
						t = 0f;
						s = Mathf.Clamp01 (-c / a);
					} else if (t > 1f) {
						t = 1f;
						s = Mathf.Clamp01 ((b - c) / a);
					}
				}
			}
			c1 = p1 + d1 * s;
			c2 = p2 + d2 * t;
			return (c1 - c2).magnitude;
		}
	}
}
