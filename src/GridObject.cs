/*
 * Adds itself to the grid when enabled and removes itself when disabled, so the grid map holds
 * only active objects.
 */
using UnityEngine;

namespace Sybetro
{
	public class GridObject : MonoBehaviour
	{
		public enum Type
		{
			Static,
			Dynamic,
			Log,
			Water,
			Player
		}

		public Type type;
		public int cells = 1;

		void OnDisable()
		{
			if(Grid.inst != null) 
				Grid.inst.UnregisterObject(this);
		}

		void OnEnable()
		{
			if(Grid.inst != null) 
				Grid.inst.RegisterObject(this);
		}

	}
}
