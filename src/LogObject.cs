/*
 * Treats a log as size cells laid out backward from its position along its facing. Atach parents
 * the player to the log at the nearest of those cells and plays a Sink animation if an Animator
 * exists.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Sybetro 
{
	public class LogObject : MonoBehaviour
	{
		Animator animator;
		public int size = 2;

		// Use this for initialization
		void Start()
		{
			animator = GetComponent<Animator>();
			if(gameObject.name.IndexOf("Lily") >= 0) {
				transform.rotation = Quaternion.Euler(0, Random.Range(-30.0f, 30.0f), 0);
			}
		}

		public void Atach(Transform player)
		{

			Vector3 pos = GetValidPosition(player.position);
			player.transform.parent = transform;
			player.transform.position = pos;

			if(animator != null)
			{
				animator.Play("Sink");
			}
		}

		List<Vector3> GetPoints()
		{
			List<Vector3> result = new List<Vector3>();
			for(int i = 0; i < size; i++)
			{
				// A size of 2 gives the origin and a point one cell behind it.
				result.Add(transform.position - transform.forward * Grid.CELL_SIZE * i);
			}
			return result;
		}

		public Vector3 GetRandomValidPoint()
		{
			List<Vector3> points = GetPoints();
			return points[Random.Range(0, points.Count)];
		}

		public Vector3 GetValidPosition(Vector3 pos)
		{
			List<Vector3> points = GetPoints();
			// Needs size of at least 1. Ties keep the earlier point, and the height then comes
			// from the ground raycast.
			Vector3 min = points[0];

			float disMin = Vector3.Distance(pos, min);
			for(int i = 1;i < size; i++)
			{
				float dis = Vector3.Distance(pos, points[i]);
				if(dis < disMin)
				{
					disMin = dis;
					min = points[i];
				}
			}
			min.y = Grid.GetValidHeight(min);
			return min;
		}
	}
}
