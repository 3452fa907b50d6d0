/*
 * Holds the effect prefabs and exposes the live instance through a static reference, set on Awake
 * and cleared on disable.
 */
using UnityEngine;

namespace Sybetro
{
	public class FXPrefabs : MonoBehaviour {

		public static FXPrefabs inst
		{
			private set;
			get;
		}
		
		public void Awake()
		{
			inst = this;
		}
		
		void OnDisable()
		{
			inst = null;
		}
		
		//water splashing
		public Transform WaterSplashing;
		//water fall
		public Transform Waterfall;
		//gold splashing
		public Transform GoldSplashing;
	}
}
