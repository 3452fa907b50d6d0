// Stand-in for the Unity engine's BoxCollider: a box in its object's space, which rays hit and
// which overlaps other boxes.
using System;

namespace UnityEngine
{
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		/// <summary>
		/// Where a ray from outside the box enters it, in world units along the ray.
		/// </summary>
		internal bool Cast(Vector3 origin, Vector3 direction, out float distance)
		{
			Vector3 o = transform.InverseTransformPoint(origin);
			Vector3 d = transform.InverseTransformPoint(origin + direction.normalized) - o;
			float near = float.NegativeInfinity;
			float far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float min = (center[i] - size[i] / 2 - o[i]) / d[i];
				float max = (center[i] + size[i] / 2 - o[i]) / d[i];
				if (float.IsNaN(min) || float.IsNaN(max))
				{
					min = float.NegativeInfinity;
					max = float.PositiveInfinity;
				}
				near = Math.Max(near, Math.Min(min, max));
				far = Math.Min(far, Math.Max(min, max));
			}
			distance = near;
			return near <= far && near >= 0;
		}

		/// <summary>
		/// The world box that holds the turned box: its least and greatest corners.
		/// </summary>
		internal Vector3[] Bounds()
		{
			Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			Vector3 max = -min;
			for (int i = 0; i < 8; i++)
			{
				Vector3 corner = new Vector3(i % 2 == 0 ? -0.5f : 0.5f, i / 2 % 2 == 0 ? -0.5f : 0.5f, i / 4 == 0 ? -0.5f : 0.5f);
				Vector3 p = transform.TransformPoint(center + Vector3.Scale(corner, size));
				min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
				max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
			}
			return new Vector3[] { min, max };
		}
	}
}
