// Stand-in for the Unity engine's Physics: rays against the boxes of the masked layers, and
// OnTriggerEnter when a box starts to overlap a trigger.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static HashSet<long> touching = new HashSet<long>();

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			foreach (BoxCollider box in Engine.All<BoxCollider>())
			{
				float distance;
				if (box.enabled && (layerMask & 1 << box.gameObject.layer) != 0 && box.Cast(origin, direction, out distance)
					&& distance <= maxDistance && (hitInfo.collider == null || distance < hitInfo.distance))
				{
					hitInfo.collider = box;
					hitInfo.distance = distance;
				}
			}
			return hitInfo.collider != null;
		}

		/// <summary>
		/// Boxes whose faces only touch do not overlap.
		/// </summary>
		internal static void Step()
		{
			List<BoxCollider> boxes = Engine.All<BoxCollider>().FindAll(b => b.enabled);
			List<Vector3[]> bounds = boxes.ConvertAll(b => b.Bounds());
			HashSet<long> now = new HashSet<long>();
			List<BoxCollider> entered = new List<BoxCollider>();
			for (int i = 0; i < boxes.Count; i++)
			{
				for (int j = i + 1; j < boxes.Count; j++)
				{
					if ((boxes[i].isTrigger || boxes[j].isTrigger) && Overlap(bounds[i], bounds[j]))
					{
						BoxCollider a = boxes[i].id < boxes[j].id ? boxes[i] : boxes[j];
						BoxCollider b = a == boxes[i] ? boxes[j] : boxes[i];
						long key = (long)a.id << 32 | (uint)b.id;
						now.Add(key);
						if (!touching.Contains(key))
						{
							entered.Add(a);
							entered.Add(b);
						}
					}
				}
			}
			touching = now;
			for (int i = 0; i < entered.Count; i += 2)
			{
				entered[i].gameObject.SendMessage("OnTriggerEnter", entered[i + 1], SendMessageOptions.DontRequireReceiver);
				entered[i + 1].gameObject.SendMessage("OnTriggerEnter", entered[i], SendMessageOptions.DontRequireReceiver);
			}
		}

		static bool Overlap(Vector3[] a, Vector3[] b)
		{
			const float skin = 0.001f;
			for (int i = 0; i < 3; i++)
			{
				if (a[0][i] + skin >= b[1][i] || b[0][i] + skin >= a[1][i])
				{
					return false;
				}
			}
			return true;
		}
	}
}
