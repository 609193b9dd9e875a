// Stand-in for the Unity engine: bodies, colliders and joints. No simulation: forces change
// velocities, and nothing moves, falls, collides or breaks by itself.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component {
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1;
		public bool isKinematic;
		public bool useGravity = true;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

		/// <summary>
		/// A force acts over one physics step and is divided by the mass; an impulse is not spread
		/// over the step; the Acceleration and VelocityChange modes ignore the mass.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) {
			if (isKinematic) return;
			if (mode == ForceMode.Force || mode == ForceMode.Impulse) force = force / mass;
			if (mode == ForceMode.Force || mode == ForceMode.Acceleration) force = force * Time.fixedDeltaTime;
			velocity = velocity + force;
		}

		// The mass stands in for the inertia.
		public void AddTorque(Vector3 torque) {
			if (!isKinematic) angularVelocity = angularVelocity + torque / mass * Time.fixedDeltaTime;
		}

		/// <summary>
		/// Pushes away from a centre lowered by upwardsModifier, falling off linearly to nothing at radius.
		/// </summary>
		public void AddExplosionForce(float force, Vector3 center, float radius, float upwardsModifier) {
			float d = (position - center).magnitude;
			if (d > radius) return;
			Vector3 dir = (position - (center - Vector3.up * upwardsModifier)).normalized;
			AddForce(dir * (force * (1 - d / radius)));
		}

		// Bodies never sleep here, so there is nothing to wake.
		public void WakeUp() {}
	}

	public class PhysicMaterial : Object {
		public PhysicMaterial(string name) { this.name = name; }
	}

	public class Collider : Component {
		public bool isTrigger;
		public PhysicMaterial material;

		public Rigidbody attachedRigidbody {
			get {
				for (Transform t = transform; t != null; t = t.parent) if (t.gameObject.rigidbody) return t.gameObject.rigidbody;
				return null;
			}
		}
	}

	/// <summary>
	/// The other side of a contact.
	/// </summary>
	public class Collision {
		public GameObject gameObject;
		public Rigidbody rigidbody;
		public Collision(Collider other) { gameObject = other.gameObject; rigidbody = other.attachedRigidbody; }
	}

	public struct JointSpring { public float spring, damper, targetPosition; }
	public struct JointLimits { public float min, max; }
	public struct JointMotor { public float targetVelocity, force; public bool freeSpin; }
	public struct SoftJointLimit { public float limit; }

	public class Joint : Component {
		public Rigidbody connectedBody;
		public Vector3 anchor;
		public Vector3 axis = Vector3.right;
		public float breakForce = float.PositiveInfinity;
	}

	public class HingeJoint : Joint {
		public JointSpring spring;
		public bool useSpring;
		public JointLimits limits;
		public bool useLimits;
		public JointMotor motor;
		public bool useMotor;
	}

	public class SpringJoint : Joint {
		public float spring;
		public float maxDistance;
	}

	public class ConfigurableJoint : Joint {
		public SoftJointLimit linearLimit;
	}

	public static class Physics {
		/// <summary>
		/// Colliders of active objects whose box, position plus or minus half the scale, reaches into the sphere.
		/// </summary>
		public static Collider[] OverlapSphere(Vector3 center, float radius) {
			List<Collider> found = new List<Collider>();
			foreach (GameObject g in Engine.objects) {
				if (!g.activeInHierarchy) continue;
				Vector3 p = g.transform.position, h = g.transform.localScale * 0.5f;
				float d = Gap(center.x, p.x, h.x) + Gap(center.y, p.y, h.y) + Gap(center.z, p.z, h.z);
				if (d > radius * radius) continue;
				foreach (Component c in g.components) if (c is Collider) found.Add((Collider)c);
			}
			return found.ToArray();
		}
		static float Gap(float c, float p, float h) {
			float e = Math.Abs(c - p) - Math.Abs(h);
			return e > 0 ? e * e : 0;
		}
	}
}
