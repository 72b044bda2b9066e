// Stand-in of the Unity engine: box colliders, rays and trigger/collision messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>Every collider is a box: center and size in local space, axis-aligned in the world.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal Vector3 Min { get { return transform.TransformPoint(center) - Half; } }
		internal Vector3 Max { get { return transform.TransformPoint(center) + Half; } }
		Vector3 Half { get { Vector3 s = Vector3.Scale(size, transform.lossyScale) * 0.5f; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)); } }
	}
	public class BoxCollider : Collider { }

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Vector3 point;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static IEnumerable<Collider> Colliders()
		{
			return Host.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled).ToList();
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
		{
			RaycastHit[] hits = RaycastAll(origin, direction, maxDistance);
			hitInfo = hits.OrderBy(h => h.distance).FirstOrDefault();
			return hits.Length > 0;
		}
		/// <summary>Boxes that the ray enters within the distance; a box around the origin is not hit, as in Unity.</summary>
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity)
		{
			direction = direction.normalized;
			var hits = new List<RaycastHit>();
			foreach (Collider c in Colliders())
			{
				Vector3 min = c.Min, max = c.Max;
				float near = 0, far = maxDistance;
				bool miss = false;
				for (int axis = 0; axis < 3 && !miss; axis++)
				{
					float o = Axis(origin, axis), d = Axis(direction, axis), lo = Axis(min, axis), hi = Axis(max, axis);
					if (Math.Abs(d) < 1e-8f) { miss = o < lo || o > hi; continue; }
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
					miss = near > far;
				}
				bool inside = Inside(origin, min, max);
				if (!miss && !inside) hits.Add(new RaycastHit { collider = c, distance = near, point = origin + direction * near });
			}
			return hits.ToArray();
		}
		static float Axis(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }
		static bool Inside(Vector3 p, Vector3 min, Vector3 max) { return p.x > min.x && p.x < max.x && p.y > min.y && p.y < max.y && p.z > min.z && p.z < max.z; }
		static bool Overlap(Collider a, Collider b)
		{
			Vector3 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
			return amin.x <= bmax.x && amax.x >= bmin.x && amin.y <= bmax.y && amax.y >= bmin.y && amin.z <= bmax.z && amax.z >= bmin.z;
		}

		/// <summary>The fixed step: each new overlap sends OnTriggerEnter (or OnCollisionEnter between solid boxes) to both objects; an ended one with a trigger sends OnTriggerExit.</summary>
		internal static void Step()
		{
			List<Collider> all = Colliders().ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if (all[i].gameObject != all[j].gameObject && Overlap(all[i], all[j])) now.Add((all[i], all[j]));
			foreach ((Collider a, Collider b) in now.Where(p => !touching.Contains(p)).ToList())
				if (a.isTrigger || b.isTrigger) { Send(a, "OnTriggerEnter", b); Send(b, "OnTriggerEnter", a); }
				else { Send(a, "OnCollisionEnter", new Collision { collider = b }); Send(b, "OnCollisionEnter", new Collision { collider = a }); }
			foreach ((Collider a, Collider b) in touching.Where(p => !now.Contains(p) && (p.Item1.isTrigger || p.Item2.isTrigger)).ToList())
				if (a && b) { Send(a, "OnTriggerExit", b); Send(b, "OnTriggerExit", a); }
			touching = now;
		}
		static void Send(Collider to, string message, object other) { if (to) to.SendMessage(message, other); }
	}
}
