// Stand-in for UnityEngine.Collider, BoxCollider, Physics, Ray, RaycastHit and LayerMask: axis-aligned boxes hit by rays along +z.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public abstract class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }

		internal abstract void WorldBox(out Vector3 min, out Vector3 max);
	}

	// World box: centred on the position plus the (scaled) center, size times the world scale; never turned.
	public sealed class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = Vector3.one;
		public Vector3 center { get; set; } = Vector3.zero;

		internal override void WorldBox(out Vector3 min, out Vector3 max)
		{
			Vector3 scale = transform.lossyScale;
			Vector3 mid = transform.position + Vector3.Scale(center, scale);
			Vector3 half = Vector3.Scale(size, scale) / 2f;
			half = new Vector3(Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z));
			min = mid - half;
			max = mid + half;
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
		internal Collider hitCollider;

		public Collider collider { get { return hitCollider; } }
		public Transform transform { get { return hitCollider == null ? null : hitCollider.transform; } }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
	}

	public struct LayerMask
	{
		public int value;
	}

	public static class Physics
	{
		public static RaycastHit[] RaycastAll(Ray ray)
		{
			return RaycastAll(ray, Mathf.Infinity);
		}

		// Every enabled collider of an active scene object whose x/y box holds the ray's x,y and which lies at or in front
		// of the ray's origin, nearest first.
		public static RaycastHit[] RaycastAll(Ray ray, float distance)
		{
			var hits = new List<RaycastHit>();
			foreach (Collider c in Engine.LiveColliders())
			{
				c.WorldBox(out Vector3 min, out Vector3 max);
				Vector3 o = ray.origin;
				if (o.x < min.x || o.x > max.x || o.y < min.y || o.y > max.y || max.z < o.z)
					continue;
				float d = Math.Max(0f, min.z - o.z);
				if (d > distance)
					continue;
				hits.Add(new RaycastHit { hitCollider = c, point = new Vector3(o.x, o.y, o.z + d), distance = d });
			}
			return hits.OrderBy(h => h.distance).ToArray();
		}
	}
}
