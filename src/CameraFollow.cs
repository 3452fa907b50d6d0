/*
 * Moves the main camera after the player along z and pushes it forward by a growing offset. curZ
 * only moves forward, so stepping back does not pull the camera back. A new row reached through
 * OnJumpForward takes 5 off the offset, while time adds 4 per second, up to 30. The player dies
 * once the camera gets too far ahead.
 */
using UnityEngine;

namespace Sybetro
{
	public class CameraFollow : MonoBehaviour 
	{
		
		float smoothTime = 0.5f;
		public float offset = 0;
		
		private float speed = 4;
		private float distance = 30.0f;
		
		private float curZ = 0.0f;
		private float difOffset = 5.0f;
		
		private Vector3 velosity = Vector3.zero;
		
		[HideInInspector]
		public Vector3 cameraOffset;
		private Vector3 startPos;
		
		
		void Start()
		{
			startPos = Camera.main.transform.position;
			cameraOffset = startPos - transform.position;
			
			curZ = transform.position.z;
		}
		
		// Update is called once per frame
		void Update () {

			Transform camera = Camera.main.transform;
			Transform target = transform;
			
			Vector3 pos = target.position;
			// The followed z never drops below the furthest row reached.
			if (pos.z < curZ)
			{
				pos.z = curZ;
			}
			
			float oldY = camera.position.y;
			
			Vector3 newPos = Vector3.SmoothDamp(camera.position, pos + cameraOffset + Vector3.forward * offset, ref velosity, smoothTime);
			newPos.y = oldY;
			
			camera.position = newPos;
			
			// While the tutorial panel shows, the offset stops growing and the death check is
			// skipped.
			if (Ngui.inst.TutorialPanel.Visible)
			{
				return;
			}
			
			offset += Time.deltaTime * speed; 
			offset = Mathf.Clamp(offset, 0, distance);
			
			// Once the camera has settled, ch is about minus the offset, so death comes at an
			// offset of 29 or more. That takes about 7 seconds from 0 without a forward jump.
			float ch = target.position.z - newPos.z + cameraOffset.z; 
			if (ch < 0 && Mathf.Abs(ch) >= distance-1)
			{
				GetComponent<PlayerMovent>().PreDead();
			}
		}
		public void OnJumpForward()
		{
			if (curZ < transform.position.z)
			{
				curZ = transform.position.z;
				offset -= difOffset;
				offset = Mathf.Clamp(offset, 0.0f, distance);
			}

		}
		
		
	}
}
