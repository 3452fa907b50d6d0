/*
 * Keeps the main camera easing after the player once the run has ended, using the offset handed
 * over from CameraFollow.
 */
using UnityEngine;

namespace Sybetro
{
	public class CameraDeadFX : MonoBehaviour 
	{
		private float smoothTime = 0.3f;
		private Vector3 velosity = Vector3.zero;
		
		public Vector3 cameraOffset;
		
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () 
		{
			Transform camera = Camera.main.transform;
			Vector3 pos = transform.position;
			
			// Target x is held between 0 and eight cells and z at one cell or more; the camera
			// keeps its own height.
			pos.x = Mathf.Clamp(pos.x, 0, 8 * Grid.CELL_SIZE);
			pos.z = Mathf.Max(pos.z, Grid.CELL_SIZE);
			
			float oldY = camera.position.y;
			
			Vector3 newPos = Vector3.SmoothDamp(camera.position, pos + cameraOffset, ref velosity, smoothTime);
			newPos.y = oldY;
			
			camera.position = newPos;
		}
	}
}
