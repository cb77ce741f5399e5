// Stand-in for the Unity engine: box colliders, their contacts, raycasts and the orthographic camera.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// A box at its transform's position, size times the lossy scale, turned with nothing.
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public Vector3 size { get; set; } = Vector3.one;

		internal bool Live => enabled && !destroyed && gameObject.activeInHierarchy;

		internal Vector3 Min => transform.position - Extent;
		internal Vector3 Max => transform.position + Extent;

		private Vector3 Extent
		{
			get
			{
				Vector3 s = Vector3.Scale(size, transform.lossyScale);
				return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2;
			}
		}
	}

	public class CharacterController : Collider
	{
		public void Move(Vector3 motion)
		{
			transform.position += motion;
		}
	}

	public struct RaycastHit
	{
		public float distance;
		public Vector3 point;
		public Collider collider;
		public Transform transform => collider.transform;
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);

		// Pairs that overlapped at the last contacts pass, and whether either was a trigger.
		internal static readonly Dictionary<(Collider, Collider), bool> contacts = new Dictionary<(Collider, Collider), bool>();

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, DefaultRaycastLayers);
		}

		// The nearest box hit along the ray, skipping a box that holds the origin.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default;
			Vector3 d = direction.normalized;
			float best = float.MaxValue;
			foreach (Collider c in Colliders().Where(c => (layerMask & 1 << c.gameObject.layer) != 0))
			{
				float near = Entry(origin, d, c.Min, c.Max);
				if (near > 0 && near <= maxDistance && near < best)
				{
					best = near;
					hitInfo = new RaycastHit { distance = near, point = origin + d * near, collider = c };
				}
			}
			return hitInfo.collider != null;
		}

		// Distance along the ray to where it enters the box; -1 when it misses or starts inside.
		private static float Entry(Vector3 o, Vector3 d, Vector3 min, Vector3 max)
		{
			float near = float.MinValue, far = float.MaxValue;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-9f)
				{
					if (os[i] < mins[i] || os[i] > maxs[i])
					{
						return -1;
					}
					continue;
				}
				float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far && near > 0 ? near : -1;
		}

		private static List<Collider> Colliders()
		{
			return Engine.objects.ToArray().SelectMany(o => o.components.OfType<Collider>()).Where(c => c.Live).ToList();
		}

		private static bool Overlap(Collider a, Collider b)
		{
			Vector3 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
			return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
		}

		// Sends OnTriggerEnter or OnCollisionEnter for pairs that start to overlap, and
		// OnTriggerExit for trigger pairs that stop, or whose collider or object went off.
		internal static void Contacts()
		{
			List<Collider> live = Colliders();
			Dictionary<(Collider, Collider), bool> now = new Dictionary<(Collider, Collider), bool>();
			for (int i = 0; i < live.Count; i++)
			{
				for (int j = i + 1; j < live.Count; j++)
				{
					if (live[i].gameObject != live[j].gameObject && Overlap(live[i], live[j]))
					{
						now[(live[i], live[j])] = live[i].isTrigger || live[j].isTrigger;
					}
				}
			}
			foreach (KeyValuePair<(Collider, Collider), bool> pair in contacts.ToArray())
			{
				if (!now.ContainsKey(pair.Key) && pair.Value)
				{
					Tell(pair.Key.Item1, pair.Key.Item2, "OnTriggerExit");
				}
			}
			foreach (KeyValuePair<(Collider, Collider), bool> pair in now)
			{
				if (!contacts.ContainsKey(pair.Key))
				{
					Tell(pair.Key.Item1, pair.Key.Item2, pair.Value ? "OnTriggerEnter" : "OnCollisionEnter");
				}
			}
			contacts.Clear();
			foreach (KeyValuePair<(Collider, Collider), bool> pair in now)
			{
				contacts[pair.Key] = pair.Value;
			}
		}

		// Every MonoBehaviour of both objects, enabled or not, hears of the other collider.
		private static void Tell(Collider a, Collider b, string message)
		{
			foreach ((Collider self, Collider other) in new[] { (a, b), (b, a) })
			{
				object argument = message == "OnCollisionEnter" ? new Collision { collider = other } : other;
				foreach (MonoBehaviour m in self.gameObject.GetComponents<MonoBehaviour>())
				{
					Engine.Send(m, message, argument);
				}
			}
		}
	}

	// Orthographic: a pixel is 2 * orthographicSize / Screen.height world units.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		private float UnitsPerPixel => 2 * orthographicSize / Screen.height;

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 offset = transform.right * (position.x - Screen.width / 2f) + transform.up * (position.y - Screen.height / 2f);
			return new Ray(transform.position + offset * UnitsPerPixel, transform.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			return new Vector3(Vector3.Dot(d, transform.right) / UnitsPerPixel + Screen.width / 2f,
				Vector3.Dot(d, transform.up) / UnitsPerPixel + Screen.height / 2f, Vector3.Dot(d, transform.forward));
		}
	}
}
