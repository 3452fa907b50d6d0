/*
 * Destroys this object in LateUpdate once it has no children left.
 */
using UnityEngine;

namespace Sybetro 
{
	public class GridBlockRemoved : MonoBehaviour
	{
		void LateUpdate()
		{
			if(transform.childCount == 0)
				Destroy(gameObject);
		}
	}
}
