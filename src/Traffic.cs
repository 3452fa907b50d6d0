/*
 * Holds an end point and a speed, with no behaviour of its own.
 */
using UnityEngine;

namespace Sybetro
{
	public class Traffic : MonoBehaviour
	{
		public Vector3 end = Vector3.zero;
		public float speed = 10;
	}
}
