// Stand-in for the Unity engine: plain physics. Colliders are axis-aligned boxes at the object's
// position; rigid bodies move by velocity and gravity; the character controller stands on boxes and
// reports what it touches; the nav agent walks straight to its destination.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
		internal Vector3 Min { get { return transform.position + center - size * 0.5f; } }
		internal Vector3 Max { get { return transform.position + center + size * 0.5f; } }

		internal bool Holds(Vector3 p)
		{
			Vector3 a = Min, b = Max;
			return a.x <= p.x && p.x <= b.x && a.y <= p.y && p.y <= b.y && a.z <= p.z && p.z <= b.z;
		}

		internal bool Overlaps(Vector3 min, Vector3 max)
		{
			Vector3 a = Min, b = Max;
			return a.x < max.x && b.x > min.x && a.y < max.y && b.y > min.y && a.z < max.z && b.z > min.z;
		}
	}

	public class BoxCollider : Collider { }

	public class ControllerColliderHit
	{
		public Collider collider { get; internal set; }
	}

	public class CharacterController : Collider
	{
		const float skin = 0.01f;
		public Vector3 velocity { get; private set; }

		/// <summary>Moves sideways unless a solid box is in the way, then up or down onto the top of what is below.</summary>
		public CollisionFlags Move(Vector3 motion)
		{
			CollisionFlags flags = CollisionFlags.None;
			Vector3 start = transform.position, off = center - size * 0.5f;
			List<Collider> solids = Host.All<Collider>().Where(c => c.enabled && !c.isTrigger && c != this).ToList();
			List<Collider> touched = new List<Collider>();

			Vector3 p = start + new Vector3(motion.x, 0, motion.z);
			foreach (Collider c in solids)
				if (c.Overlaps(p + off + Vector3.up * skin, p + off + size))
				{
					touched.Add(c);
					p = start;
					flags |= CollisionFlags.Sides;
				}
			Vector3 q = p + new Vector3(0, motion.y, 0);
			foreach (Collider c in solids)
				if (c.Overlaps(q + off - Vector3.up * skin, q + off + size))
				{
					if (!touched.Contains(c)) touched.Add(c);
					if (motion.y <= 0 && c.Max.y <= p.y + off.y + skin)
					{
						q.y = c.Max.y - off.y;
						flags |= CollisionFlags.CollidedBelow;
					}
					else if (motion.y > 0) { q.y = p.y; flags |= CollisionFlags.Above; }
				}
			transform.position = q;
			velocity = Time.deltaTime > 0 ? (q - start) * (1 / Time.deltaTime) : Vector3.zero;
			foreach (Collider c in touched)
				gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit { collider = c }, SendMessageOptions.DontRequireReceiver);
			return flags;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public bool useGravity = true;
		public Vector3 velocity;
		public Vector3 angularVelocity;

		/// <summary>A kinematic body ignores forces; mass is 1.</summary>
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			// Any mode but Impulse is scaled by deltaTime here, so VelocityChange acts like Force;
			// in Unity, VelocityChange changes the velocity at once.
			if (!isKinematic) velocity += mode == ForceMode.Impulse ? force : force * Time.deltaTime;
		}

		public void AddTorque(Vector3 torque, ForceMode mode)
		{
			if (!isKinematic) angularVelocity += mode == ForceMode.Impulse ? torque : torque * Time.deltaTime;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		/// <summary>The nearest enabled collider along the ray within the distance, skipping those that hold the origin.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			Vector3 d = direction.normalized;
			foreach (Collider c in Host.All<Collider>().Where(c => c.enabled && !c.Holds(origin)))
			{
				float near = 0, far = distance;
				float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z };
				float[] lo = { c.Min.x, c.Min.y, c.Min.z }, hi = { c.Max.x, c.Max.y, c.Max.z };
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (dir[i] == 0) { if (o[i] < lo[i] || o[i] > hi[i]) near = far + 1; continue; }
					float t1 = (lo[i] - o[i]) / dir[i], t2 = (hi[i] - o[i]) / dir[i];
					near = Mathf.Max(near, Mathf.Min(t1, t2));
					far = Mathf.Min(far, Mathf.Max(t1, t2));
				}
				if (near <= far && near < hitInfo.distance) hitInfo = new RaycastHit { collider = c, distance = near };
			}
			return hitInfo.collider != null;
		}

		internal static void Simulate(float dt)
		{
			// In this stub bodies never turn: angularVelocity is stored but never applied, and
			// nothing stops a body at a collider; Unity does both.
			foreach (Rigidbody b in Host.All<Rigidbody>().Where(b => !b.isKinematic))
			{
				if (b.useGravity) b.velocity += gravity * dt;
				b.transform.position += b.velocity * dt;
			}
			foreach (NavMeshAgent a in Host.All<NavMeshAgent>().Where(a => a.enabled && a.hasPath))
			{
				Vector3 to = a.destination - a.transform.position;
				to.y = 0;
				if (to.sqrMagnitude > 1e-6f) a.transform.rotation = Quaternion.LookRotation(to);
				a.transform.position = Vector3.MoveTowards(a.transform.position, a.transform.position + to, a.speed * dt);
			}
		}
	}

	/// <summary>Walks straight towards its destination, once it has one, at speed while enabled.</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		/// <summary>
		/// Nothing in this stub reads this, so agents move at full speed at once; Unity's agent
		/// speeds up by it.
		/// </summary>
		public float acceleration = 8;
		Vector3 target;
		internal bool hasPath;
		public Vector3 destination { get { return target; } set { target = value; hasPath = true; } }
		public bool SetDestination(Vector3 target) { destination = target; return true; }
	}
}
