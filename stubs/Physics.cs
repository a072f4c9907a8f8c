// Part of the plain stand-in for the Unity engine (see README.md): rigidbodies moving without
// gravity, sphere colliders sending OnCollisionEnter / OnTriggerEnter when they start to overlap,
// and raycasts against the spheres.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public float mass = 1;
		/// <summary>
		/// angularVelocity is never damped here, unlike Unity, whose default angular drag of 0.05
		/// slows a spinning body each step.
		/// </summary>
		public Vector3 velocity, angularVelocity;
		// Unity applies a ForceMode.Force push over one physics step of 0.02 s.
		public void AddForce(Vector3 force) => velocity += force * (0.02f / mass);
		/// <summary>
		/// Torque is divided by mass here, unlike Unity, which turns torque into angular
		/// acceleration through the body's inertia tensor.
		/// </summary>
		public void AddTorque(Vector3 torque) => angularVelocity += torque * (0.02f / mass);
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal Vector3 worldCenter => transform.TransformPoint(center);
		internal float worldRadius
		{
			get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct RaycastHit
	{
		public Transform transform;
		public Vector3 point;
	}

	public static class Physics
	{
		static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		public static void IgnoreCollision(Collider collider1, Collider collider2)
		{
			ignored.Add((collider1, collider2));
			ignored.Add((collider2, collider1));
		}

		internal static void Reset()
		{
			ignored.Clear();
			contacts.Clear();
		}

		static List<SphereCollider> Colliders()
		{
			var all = new List<SphereCollider>();
			foreach (GameObject o in Engine.objects)
				if (o.live)
					foreach (SphereCollider c in o.GetComponents<SphereCollider>())
						if (c.enabled) all.Add(c);
			return all;
		}

		static bool HasBody(Transform t)
		{
			for (; t != null; t = t.parent) if (t.GetComponent<Rigidbody>() != null) return true;
			return false;
		}

		/// <summary>Moves the bodies by one frame, then sends the contacts that began.</summary>
		internal static void Simulate(float dt)
		{
			foreach (GameObject o in Engine.objects.ToArray())
			{
				Rigidbody body = o.GetComponent<Rigidbody>();
				if (body == null || !o.live) continue;
				o.transform.position += body.velocity * dt;
				if (body.angularVelocity != Vector3.zero)
					o.transform.rotation = Quaternion.Euler(body.angularVelocity * (dt * Mathf.Rad2Deg)) * o.transform.rotation;
			}
			List<SphereCollider> all = Colliders();
			// Each collider's world sphere and body are worked out once, not once per pair.
			Vector3[] centres = all.ConvertAll(c => c.worldCenter).ToArray();
			float[] radii = all.ConvertAll(c => c.worldRadius).ToArray();
			bool[] bodies = all.ConvertAll(c => HasBody(c.transform)).ToArray();
			var now = new HashSet<(Collider, Collider)>();
			var began = new List<(SphereCollider, SphereCollider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					SphereCollider a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || ignored.Contains((a, b)) || !(bodies[i] || bodies[j])) continue;
					if (Vector3.Distance(centres[i], centres[j]) >= radii[i] + radii[j]) continue;
					now.Add((a, b));
					if (!contacts.Contains((a, b))) began.Add((a, b));
				}
			contacts = now;
			// Overlapping non-trigger colliders are only reported and go on moving through each
			// other, unlike Unity, which pushes them apart and changes their velocities; no Stay
			// or Exit messages are sent either.
			foreach (var (a, b) in began)
			{
				if (a.destroyed || b.destroyed) continue;
				if (a.isTrigger || b.isTrigger)
				{
					a.gameObject.SendMessage("OnTriggerEnter", b);
					b.gameObject.SendMessage("OnTriggerEnter", a);
				}
				else
				{
					a.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = b.gameObject });
					b.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = a.gameObject });
				}
			}
		}

		/// <summary>The nearest enabled collider the ray enters from outside, triggers included.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = default;
			Vector3 d = direction.normalized;
			float best = float.MaxValue;
			foreach (SphereCollider c in Colliders())
			{
				Vector3 oc = origin - c.worldCenter;
				float r = c.worldRadius, b = Vector3.Dot(oc, d), k = Vector3.Dot(oc, oc) - r * r, disc = b * b - k;
				if (k <= 0 || disc < 0) continue;
				float t = -b - MathF.Sqrt(disc);
				if (t < 0 || t >= best) continue;
				best = t;
				hitInfo = new RaycastHit { transform = c.transform, point = origin + d * t };
			}
			return best < float.MaxValue;
		}
	}
}
