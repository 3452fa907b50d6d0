using UnityEngine;

namespace Sybetro
{
	/// <summary>
	/// Makes and removes the moving objects of the traffic lanes.
	/// </summary>
	public static class Spawner
	{
		public static GameObject Spawn(GameObject prefab)
		{
			if (prefab == null)
			{
				return null;
			}
			return Object.Instantiate(prefab) as GameObject;
		}

		public static void Destroy(GameObject obj)
		{
			Object.Destroy(obj);
		}
	}
}
