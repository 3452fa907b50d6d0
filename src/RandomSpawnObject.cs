/*
 * Destroys its first child if the transform has changed, then adds a random prefab at its position
 * with a GridObject so it occupies a grid cell.
 */
using UnityEngine;

namespace Sybetro
{
	public class RandomSpawnObject : MonoBehaviour
	{
		public Transform[] Prefabs;

		void Start()
		{
			if(transform.hasChanged)
			{
				Destroy(transform.GetChild(0).gameObject);
			}

			Transform tr = Instantiate(Prefabs[Random.Range(0, Prefabs.Length)]) as Transform;
			tr.position = transform.position;
			tr.parent = transform;
			tr.gameObject.AddComponent<GridObject>();
		}
	}
}
