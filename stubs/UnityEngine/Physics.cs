// Stand-in for the Unity engine (UnityEngine): colliders, rigid bodies, wheels and raycasts, plainly,
// with no physics engine. Each fixed step a non-kinematic body moves by its velocity and turns by its
// angular velocity (no gravity); its grounded wheels push it forward while they have motor torque and
// no brake torque, and slow it to rest under brake torque. Triggers and collisions are delivered by the
// host. Not the engine itself.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public struct WheelHit
	{
	}

	public class WheelCollider : Collider
	{
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;
		public float radius = 0.5f;

		public float rpm { get; internal set; }

		/// <summary>Whether the wheel touches the ground; the host sets it.</summary>
		public bool isGrounded { get; set; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public Vector3 centerOfMass;
		public bool isKinematic;
		public float mass = 1f;
	}

	public struct RaycastHit
	{
		public float distance;
		public Collider collider;
	}

	public struct ContactPoint
	{
		public Collider thisCollider;
		public Collider otherCollider;
	}

	/// <summary>What the host hands to OnCollisionEnter.</summary>
	public class Collision
	{
		public ContactPoint[] contacts;

		public Collision(Collider thisCollider, Collider otherCollider)
		{
			contacts = new ContactPoint[] { new ContactPoint { thisCollider = thisCollider, otherCollider = otherCollider } };
		}

		public Collider collider { get { return contacts[0].otherCollider; } }
	}

	public static class Physics
	{
		/// <summary>The nearest box collider on the mask's layers that the ray meets within the distance.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float best = distance;
			bool found = false;
			Vector3 dir = direction.normalized;
			foreach (BoxCollider box in PlayerLoop.ActiveComponents<BoxCollider>())
			{
				if (!box.enabled || (layerMask & (1 << box.gameObject.layer)) == 0)
					continue;
				Vector3 centre = box.transform.TransformPoint(box.center);
				Vector3 half = Vector3.Scale(box.size, box.transform.lossyScale) / 2f;
				if (Enter(origin, dir, centre - half, centre + half, out float t) && t <= best)
				{
					best = t;
					found = true;
					hitInfo = new RaycastHit { distance = t, collider = box };
				}
			}
			return found;
		}

		static bool Enter(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float t)
		{
			float near = 0f, far = float.PositiveInfinity;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (System.Math.Abs(ds[i]) < 1e-9f)
				{
					if (os[i] < mins[i] || os[i] > maxs[i])
					{
						t = 0;
						return false;
					}
					continue;
				}
				float a = (mins[i] - os[i]) / ds[i], b = (maxs[i] - os[i]) / ds[i];
				near = Mathf.Max(near, Mathf.Min(a, b));
				far = Mathf.Min(far, Mathf.Max(a, b));
			}
			t = near;
			return near <= far;
		}

		internal static void Step(List<GameObject> objects, float dt)
		{
			foreach (GameObject go in objects.ToArray())
			{
				Rigidbody body = go.GetComponent<Rigidbody>();
				if (body == null || body.isKinematic || !go.activeInHierarchy)
					continue;
				WheelCollider[] wheels = go.GetComponentsInChildren<WheelCollider>();
				foreach (WheelCollider w in wheels)
				{
					if (!w.isGrounded)
						continue;
					if (w.brakeTorque > 0)
						body.velocity.x = Mathf.MoveTowards(body.velocity.x, 0, w.brakeTorque / w.radius / body.mass * dt);
					else
						body.velocity.x += w.motorTorque / w.radius / body.mass * dt;
				}
				go.transform.position = go.transform.position + body.velocity * dt;
				float turn = body.angularVelocity.magnitude * dt * Mathf.Rad2Deg;
				if (turn > 0)
					go.transform.rotation = Quaternion.AngleAxis(turn, body.angularVelocity) * go.transform.rotation;
				foreach (WheelCollider w in wheels)
				{
					if (w.isGrounded)
						w.rpm = body.velocity.x / (2 * Mathf.PI * w.radius) * 60f;
				}
			}
		}
	}
}
