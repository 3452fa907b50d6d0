/*
 * Darkens every second instance to a grey at 95% of its red channel; the static counter is shared
 * by all instances.
 */
using UnityEngine;

namespace Sybetro
{
	public class BlockRenderFX : MonoBehaviour {

		static int count = 0;
		
		void Awake () 
		{
			if (count++ % 2 == 0)
			{
				return;
			}
			
			float val = GetComponent<Renderer>().material.color.r * 0.95f;
			GetComponent<Renderer>().material.color = new Color(val, val, val);
		}
	}
}
