/*
 * Ends the run through PlayerMovent.LeftBorder when the object's x goes outside left to right.
 */
using UnityEngine;

namespace Sybetro
{
	public class CheckBordersGame : MonoBehaviour {
		public float left    = -5;
		public float right   = 77;
		
		void Update () 
		{
			if (transform.position.x < left || transform.position.x > right)
			{
				GetComponent<PlayerMovent>().LeftBorder();
			}
		}
	}
}
