// Stand-in for Unity's physics: colliders as world-space boxes, Rigidbody integration, CharacterController,
// NavMeshAgent, Physics queries, and the contact step that sends OnCollision*/OnTrigger* messages.
// Part of the plain engine stand-in; no physics engine is rebuilt.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody> (); } }
		// The world box: the collider's own extent, scaled and placed by its transform.
		public Bounds bounds {
			get {
				// The box follows position and scale but not rotation, so a turned collider keeps
				// the box of its unturned size. In Unity the bounds enclose the rotated shape.
				Vector3 s = transform.lossyScale;
				return new Bounds (transform.TransformPoint (center), Vector3.Scale (new Vector3 (Math.Abs (s.x), Math.Abs (s.y), Math.Abs (s.z)), LocalSize));
			}
		}
		internal virtual Vector3 LocalSize { get { return Vector3.one; } }
	}
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Vector3 LocalSize { get { return size; } }
	}
	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override Vector3 LocalSize { get { return Vector3.one * radius * 2; } }
	}
	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f, height = 2;
		internal override Vector3 LocalSize { get { return new Vector3 (radius * 2, height, radius * 2); } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1, drag, angularDrag = 0.05f;
		public bool isKinematic, useGravity = true, detectCollisions = true;
		public RigidbodyConstraints constraints;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public void AddForce (Vector3 f) { AddForce (f, ForceMode.Force); }
		/// <summary>
		/// This stub changes the velocity at once, so it reads back changed right after the call;
		/// Unity applies added forces during its next physics step.
		/// </summary>
		public void AddForce (Vector3 f, ForceMode mode)
		{
			if (isKinematic) return;
			switch (mode) {
			case ForceMode.Force: velocity += f * (Time.fixedDeltaTime / mass); break;
			case ForceMode.Acceleration: velocity += f * Time.fixedDeltaTime; break;
			case ForceMode.Impulse: velocity += f / mass; break;
			default: velocity += f; break;
			}
		}
		public void AddTorque (Vector3 t) { AddTorque (t, ForceMode.Force); }
		/// <summary>
		/// Only Impulse is handled on its own here: Acceleration and VelocityChange are treated
		/// like Force, and no inertia tensor is used. Unity handles all four modes.
		/// </summary>
		public void AddTorque (Vector3 t, ForceMode mode) { if (!isKinematic) angularVelocity += mode == ForceMode.Impulse ? t / mass : t * (Time.fixedDeltaTime / mass); }
		public void MovePosition (Vector3 p) { transform.position = p; }
		public void MoveRotation (Quaternion q) { transform.rotation = q; }

		// Moves the body with its velocity; gravity and drag as Unity applies them; lands on solid colliders.
		internal override void EngineFixedStep (float dt)
		{
			if (isKinematic) return;
			if (useGravity) velocity += Physics.gravity * dt;
			velocity *= Math.Max (0, 1 - drag * dt);
			angularVelocity *= Math.Max (0, 1 - angularDrag * dt);
			Vector3 v = velocity;
			if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
			transform.position += v * dt;
			// Rotation stops only when all three rotation axes are frozen, so a single
			// FreezeRotation flag does nothing here; Unity locks each axis on its own.
			if ((constraints & RigidbodyConstraints.FreezeRotation) != RigidbodyConstraints.FreezeRotation && angularVelocity.sqrMagnitude > 0)
				transform.rotation = Quaternion.Euler (angularVelocity * dt * Mathf.Rad2Deg) * transform.rotation;
			if (velocity.y <= 0) Physics.Land (this);
		}
	}

	public class CharacterController : Collider
	{
		public float radius = 0.5f, height = 2;
		public Vector3 velocity { get; private set; }
		public bool isGrounded { get; private set; }
		internal override Vector3 LocalSize { get { return new Vector3 (radius * 2, height, radius * 2); } }
		/// <summary>
		/// Unlike Unity's Move, which slides along colliders and returns CollisionFlags, this one
		/// passes through colliders and returns nothing; only a level or downward move can be
		/// lifted onto a solid collider.
		/// </summary>
		public void Move (Vector3 motion)
		{
			transform.position += motion;
			velocity = Time.deltaTime > 0 ? motion / Time.deltaTime : Vector3.zero;
			isGrounded = motion.y <= 0 && Physics.Land (this);
		}
	}

	// Walks its transform straight to the destination at its speed while enabled.
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f, angularSpeed = 120, stoppingDistance, acceleration = 8;
		public bool isStopped, updateRotation = true;
		Vector3 dest;
		bool hasDest;
		public Vector3 destination { get { return dest; } set { SetDestination (value); } }
		public bool SetDestination (Vector3 target) { dest = target; hasDest = true; return true; }
		public void Stop () { isStopped = true; }
		public void Resume () { isStopped = false; }
		internal override void EngineFrame (float dt)
		{
			if (!hasDest || isStopped || !enabled || !gameObject.activeInHierarchy) return;
			Vector3 to = dest - transform.position;
			to.y = 0;
			if (to.magnitude <= Math.Max (stoppingDistance, 0.01f)) return;
			if (updateRotation) transform.rotation = Quaternion.LookRotation (to);
			transform.position = Vector3.MoveTowards (transform.position, new Vector3 (dest.x, transform.position.y, dest.z), speed * dt);
		}
	}

	public struct ContactPoint { public Vector3 point, normal; }
	public class Collision
	{
		public Collider collider;
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}
	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3 (0, -9.81f, 0);
		static HashSet<Tuple<Collider, Collider>> ignored = new HashSet<Tuple<Collider, Collider>> ();
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>> ();
		internal static void Reset () { ignored.Clear (); touching.Clear (); }

		static IEnumerable<Collider> Live ()
		{
			return Host.AllComponents (true).OfType<Collider> ().Where (c => c.enabled);
		}
		static Tuple<Collider, Collider> Pair (Collider a, Collider b)
		{
			return a.GetHashCode () < b.GetHashCode () ? Tuple.Create (a, b) : Tuple.Create (b, a);
		}
		public static void IgnoreCollision (Collider a, Collider b) { IgnoreCollision (a, b, true); }
		public static void IgnoreCollision (Collider a, Collider b, bool ignore)
		{
			if (a == null || b == null) return;
			if (ignore) ignored.Add (Pair (a, b)); else ignored.Remove (Pair (a, b));
		}

		public static Collider[] OverlapSphere (Vector3 p, float radius)
		{
			return Live ().Where (c => (c.bounds.ClosestPoint (p) - p).magnitude <= radius).ToArray ();
		}
		public static bool SphereCast (Vector3 origin, float radius, Vector3 direction, out RaycastHit hit, float maxDistance = float.PositiveInfinity)
		{
			direction = direction.normalized;
			// The cast tests points a fixed step apart, at most 1000 along, so the distance is a
			// multiple of the step and thin colliders can be missed; Unity sweeps the sphere
			// continuously.
			float max = Math.Min (maxDistance, 1000), stepLength = Math.Max (0.1f, radius * 0.5f);
			// As in Unity, triggers are hit and colliders the sphere overlaps at the start are not.
			var all = Live ().Except (OverlapSphere (origin, radius)).ToArray ();
			for (float d = 0; d <= max; d += stepLength) {
				Vector3 p = origin + direction * d;
				foreach (var c in all)
					if ((c.bounds.ClosestPoint (p) - p).magnitude <= radius) {
						hit = new RaycastHit { collider = c, distance = d, point = c.bounds.ClosestPoint (p), normal = -direction };
						return true;
					}
			}
			hit = default (RaycastHit);
			return false;
		}

		static bool Solid (Collider c) { var rb = c.attachedRigidbody; return !c.isTrigger && (rb == null || rb.isKinematic) && !(c is CharacterController); }
		// Puts a falling body on top of a solid collider it sank into; true when it stands on one.
		internal static bool Land (Component body)
		{
			Collider own = body as Collider ?? body.GetComponent<Collider> ();
			if (own == null || own.isTrigger) return false;
			Bounds b = own.bounds;
			foreach (var c in Live ()) {
				if (c.gameObject == body.gameObject || c.transform.IsChildOf (body.transform) || !Solid (c) || ignored.Contains (Pair (own, c))) continue;
				Bounds o = c.bounds;
				if (!b.Intersects (o) || b.center.y < o.max.y) continue;
				body.transform.position += new Vector3 (0, o.max.y - b.min.y, 0);
				var rb = body as Rigidbody;
				if (rb != null) rb.velocity = new Vector3 (rb.velocity.x, 0, rb.velocity.z);
				return true;
			}
			return false;
		}

		// The contact step: compares this step's overlapping pairs with the last step's.
		internal static void Contacts ()
		{
			var cols = Live ().ToArray ();
			var now = new HashSet<Tuple<Collider, Collider>> ();
			var boxes = cols.Select (c => c.bounds).ToArray ();
			for (int i = 0; i < cols.Length; i++)
				for (int j = i + 1; j < cols.Length; j++) {
					Collider a = cols [i], b = cols [j];
					if (!boxes [i].Intersects (boxes [j])) continue;
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if (ra != null && ra == rb) continue;
					bool moving = a is CharacterController || b is CharacterController || (ra != null && (a.isTrigger || b.isTrigger || !ra.isKinematic)) || (rb != null && (a.isTrigger || b.isTrigger || !rb.isKinematic));
					var p = Pair (a, b);
					if (moving && !ignored.Contains (p)) now.Add (p);
				}
			foreach (var p in now)
				Send (p, touching.Contains (p) ? "Stay" : "Enter");
			foreach (var p in touching.ToArray ())
				if (!now.Contains (p) && !p.Item1.destroyed && !p.Item2.destroyed) Send (p, "Exit");
			touching = now;
		}
		static void Send (Tuple<Collider, Collider> p, string phase)
		{
			bool trigger = p.Item1.isTrigger || p.Item2.isTrigger;
			Deliver (p.Item1, p.Item2, trigger, phase);
			Deliver (p.Item2, p.Item1, trigger, phase);
		}
		static void Deliver (Collider self, Collider other, bool trigger, string phase)
		{
			if (self.destroyed || other.destroyed) return;
			object arg = other;
			if (!trigger) {
				Rigidbody ra = self.attachedRigidbody, rb = other.attachedRigidbody;
				Vector3 rel = (rb != null ? rb.velocity : Vector3.zero) - (ra != null ? ra.velocity : Vector3.zero);
				// The normal is always world up in this stub, while Unity reports the normal of
				// the actual contact.
				arg = new Collision { collider = other, relativeVelocity = rel, contacts = new [] { new ContactPoint { point = self.bounds.ClosestPoint (other.bounds.center), normal = Vector3.up } } };
			}
			string message = (trigger ? "OnTrigger" : "OnCollision") + phase;
			var targets = new List<GameObject> { self.gameObject };
			var body = self.attachedRigidbody;
			if (body != null && body.gameObject != self.gameObject) targets.Add (body.gameObject);
			foreach (var go in targets)
				foreach (var mb in go.GetComponents<MonoBehaviour> ())
					if (go.activeInHierarchy) Host.Call (mb, message, arg);
		}
	}
}
