// Stand-in for Unity's physics and camera: axis-aligned box triggers, raycasts, falling rigidbodies, the camera's ray.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode
	{
		Force, Acceleration, Impulse, VelocityChange
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		/// <summary>
		/// The box ignores rotation and stays axis-aligned, unlike Unity, where a BoxCollider turns
		/// with its transform.
		/// </summary>
		internal void GetBox(out Vector3 min, out Vector3 max)
		{
			Vector3 middle = transform.TransformPoint(center);
			Vector3 scale = transform.lossyScale;
			Vector3 half = new Vector3(Mathf.Abs(scale.x * size.x), Mathf.Abs(scale.y * size.y), Mathf.Abs(scale.z * size.z)) / 2f;
			min = middle - half;
			max = middle + half;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool isKinematic;
		public bool useGravity = true;
		public float mass = 1;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			// Velocity changes at once here, unlike Unity, which applies added forces at the next
			// physics step.
			velocity += Change(force, mode);
		}

		public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force)
		{
			AddForce(new Vector3(x, y, z), mode);
		}

		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
		{
			angularVelocity += Change(torque, mode);
		}

		private Vector3 Change(Vector3 force, ForceMode mode)
		{
			switch (mode)
			{
				case ForceMode.Force:
					return force * (Time.fixedDeltaTime / mass);
				case ForceMode.Acceleration:
					return force * Time.fixedDeltaTime;
				case ForceMode.Impulse:
					return force / mass;
				default:
					return force;
			}
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Transform transform;
		public Collider collider;
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		public Ray ScreenPointToRay(Vector3 point)
		{
			// The screen x and y are used directly as world coordinates, with no projection, and
			// the ray runs along the camera's forward, unlike Unity.
			return new Ray(new Vector3(point.x, point.y, transform.position.z), transform.forward);
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static List<(BoxCollider, BoxCollider)> touching = new List<(BoxCollider, BoxCollider)>();

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			Vector3 d = direction.normalized;
			foreach (BoxCollider box in ActiveBoxes())
			{
				if ((1 << box.gameObject.layer & layerMask) == 0)
					continue;
				box.GetBox(out Vector3 min, out Vector3 max);
				if (Hit(origin, d, min, max, out float distance) && distance <= maxDistance && (!found || distance < hitInfo.distance))
				{
					found = true;
					hitInfo = new RaycastHit { point = origin + d * distance, distance = distance, transform = box.transform, collider = box };
				}
			}
			return found;
		}

		private static bool Hit(Vector3 origin, Vector3 d, Vector3 min, Vector3 max, out float distance)
		{
			float near = 0, far = float.MaxValue;
			for (int axis = 0; axis < 3; axis++)
			{
				float o = axis == 0 ? origin.x : axis == 1 ? origin.y : origin.z;
				float v = axis == 0 ? d.x : axis == 1 ? d.y : d.z;
				float low = axis == 0 ? min.x : axis == 1 ? min.y : min.z;
				float high = axis == 0 ? max.x : axis == 1 ? max.y : max.z;
				if (Mathf.Abs(v) < 1e-6f)
				{
					if (o < low || o > high)
					{
						distance = 0;
						return false;
					}
					continue;
				}
				float t1 = (low - o) / v, t2 = (high - o) / v;
				near = Mathf.Max(near, Mathf.Min(t1, t2));
				far = Mathf.Min(far, Mathf.Max(t1, t2));
			}
			// A ray that starts inside a box hits it at distance 0 here, whereas Unity does not
			// detect colliders that contain the origin.
			distance = near;
			return near <= far;
		}

		private static List<BoxCollider> ActiveBoxes()
		{
			return Engine.ActiveComponents<BoxCollider>().FindAll(box => box.enabled);
		}

		internal static void Step()
		{
			foreach (Rigidbody body in Engine.ActiveComponents<Rigidbody>())
			{
				if (body.isKinematic)
					continue;
				if (body.useGravity)
					body.velocity += gravity * Time.deltaTime;
				// Bodies move by velocity alone and never stop on colliders, and angularVelocity
				// is never applied, unlike Unity.
				body.transform.position += body.velocity * Time.deltaTime;
			}
			List<BoxCollider> boxes = ActiveBoxes();
			Vector3[] mins = new Vector3[boxes.Count], maxs = new Vector3[boxes.Count];
			for (int i = 0; i < boxes.Count; i++)
				boxes[i].GetBox(out mins[i], out maxs[i]);
			int[] order = new int[boxes.Count];
			for (int i = 0; i < order.Length; i++)
				order[i] = i;
			System.Array.Sort(order, (a, b) => mins[a].z.CompareTo(mins[b].z));
			List<(BoxCollider, BoxCollider)> now = new List<(BoxCollider, BoxCollider)>();
			HashSet<(BoxCollider, BoxCollider)> nowSet = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < order.Length; i++)
			{
				int a = order[i];
				for (int j = i + 1; j < order.Length && mins[order[j]].z <= maxs[a].z; j++)
				{
					int b = order[j];
					// Any two overlapping boxes on different objects count here, even with
					// isTrigger false and no Rigidbody, whereas Unity needs a trigger and a
					// Rigidbody.
					if (boxes[a].gameObject != boxes[b].gameObject && mins[a].x <= maxs[b].x && mins[b].x <= maxs[a].x && mins[a].y <= maxs[b].y && mins[b].y <= maxs[a].y)
					{
						now.Add((boxes[a], boxes[b]));
						nowSet.Add((boxes[a], boxes[b]));
						nowSet.Add((boxes[b], boxes[a]));
					}
				}
			}
			HashSet<(BoxCollider, BoxCollider)> before = new HashSet<(BoxCollider, BoxCollider)>(touching);
			foreach ((BoxCollider a, BoxCollider b) in now)
			{
				string message = before.Contains((a, b)) || before.Contains((b, a)) ? "OnTriggerStay" : "OnTriggerEnter";
				Send(a, b, message);
			}
			foreach ((BoxCollider a, BoxCollider b) in touching)
			{
				if (!nowSet.Contains((a, b)) && a.enabled && b.enabled)
					Send(a, b, "OnTriggerExit");
			}
			touching = now;
		}

		private static void Send(Collider a, Collider b, string message)
		{
			Send(a.gameObject, b, message);
			Send(b.gameObject, a, message);
		}

		private static void Send(GameObject go, Collider other, string message)
		{
			if (!go.activeInHierarchy || !other.gameObject.activeInHierarchy)
				return;
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour && c.awoken && !c.destroyed)
					Engine.Call(c, message, other);
			}
		}
	}
}
