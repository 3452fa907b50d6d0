/*
 * Lifts the object 100 units on start and drops it with growing speed until it reaches the spot it
 * was placed at.
 */
using UnityEngine;

namespace Sybetro
{
	public class AnvilFall : MonoBehaviour {

		private Vector3 end = Vector3.zero;
		private Vector3 force = Vector3.zero;
		
		void Start () 
		{
			end = transform.position;
			transform.position = transform.position + Vector3.up*100;
		}
		
		void Update () 
		{
			Vector3 pos = transform.position;
			
			// force is added to the position each frame, so the fall speeds up frame after frame.
			force += Physics.gravity * Time.deltaTime;
			pos += force;
			pos.y = Mathf.Max(pos.y, end.y);
			
			transform.position = pos;
		}
	}
}
