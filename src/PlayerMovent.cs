/*
 * Moves the player through a list of CharActions (rotate, scale, jump, move) that Update advances
 * each frame. It also handles the ways a run ends. Border exits, sinking and hits go through
 * Release, which sends OnDead and switches the camera to CameraDeadFX. Release then strips the
 * control components, shows the summary and schedules a screenshot. PreDead waits for a running
 * jump to land before dropping the anvil.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Sybetro
{
	public class PlayerMovent : MonoBehaviour 
	{
		public bool isFX
		{
			get
			{
				// PlayerController skips swipe turning while this is true.
				return actions.Count > 0;
			}
		}
		private List<CharAction> actions = new List<CharAction>();
		private const float timeFX = 0.15f;
		private Texture2D texure;
		private Texture2D texPanel;
		
		void Start()
		{
		}

		public void Jump(Vector3 dir)
		{
			// CameraFollow, with its growing offset and death check, is added on the first jump if
			// missing.
			if (GetComponent<CameraFollow>() == null)
			{
				gameObject.AddComponent<CameraFollow>();
			}
			// Queued as rotate, squash to 0.9, jump, restore to 1.0; the final Scale(1.0) is held
			// back until the jump, which is not nested, completes.
			Rotate(dir);
			Scale(0.9f);
			JumpAction action = new JumpAction(transform, timeFX, dir);
			actions.Add(action);
			Scale(1.0f);
			
			Sounds.Play(Sounds.jump);
		}
		
		public void Rotate(Vector3 dir)
		{
			RotateAction action = new RotateAction(transform, timeFX, dir);
			actions.Add(action);
		}
		
		public void Scale(float end)
		{
			ScaleAction action = new ScaleAction(transform, timeFX, end);
			actions.Add(action);
		}
		
		public void ClearActions()
		{
			actions.Clear();
		}
		
		public void LeftBorder()
		{
			Release();
		}
		
		public void Sink()
		{
			Release();
			
			// Added after Release has cleared the queue, so the two-cell drop over 0.3 s still
			// runs.
			actions.Add(new MoveAction(transform, 0.3f, Vector3.down * Grid.CELL_SIZE *2.0f));
			Transform t = Instantiate(FXPrefabs.inst.WaterSplashing) as Transform;
			t.position = transform.position;
			
			Sounds.Play(Sounds.water);
		}
		
		public void Release()
		{
			// Lets PlayerController pass its coin count to the summary before its component is
			// destroyed below.
			SendMessage("OnDead", SendMessageOptions.DontRequireReceiver);
			if (GetComponent<CameraFollow>())
			{
				// The death camera takes over the same offset so the view does not jump.
				gameObject.AddComponent<CameraDeadFX>().cameraOffset = GetComponent<CameraFollow>().cameraOffset;
				Destroy(GetComponent<CameraFollow>());
			}
			ClearActions();
			Destroy(GetComponent<CheckBordersGame>());
			Destroy(GetComponent<PlayerController>());
			Destroy(GetComponent<GridObject>());
			Destroy(GetComponent<BoxCollider>());
			
			UIGame.inst.ShowSummary();
			
			Invoke("Screenshot", 0.25f);

		}
		
		public void PreDead()
		{
			gameObject.AddComponent<CameraDeadFX>().cameraOffset = GetComponent<CameraFollow>().cameraOffset;
			Destroy(GetComponent<CameraFollow>());
			// Disabled, not destroyed, so the OnDead of the death that follows still brings its
			// coin count to the summary.
			GetComponent<PlayerController>().enabled = false;
			
			// If a jump is queued it is flagged instead, and JumpAction.OnComplete shows the anvil
			// on landing unless the jump ends on a log or in water.
			if (actions.Count > 0)
			{
				
				for (int i=0; i < actions.Count; i++)
				{
					CharAction a = actions[i];
					if (a is JumpAction)
					{
						(a as JumpAction).isDead = true;
						return;
					}
				}
			}
			
			ShowAnvil();
		}
		
		public void ShowAnvil()
		{
			ClearActions();
			GameObject kuvalda = Instantiate(GameLogic.inst.DeadPrefabs[Random.Range(0, GameLogic.inst.DeadPrefabs.Length)]) as GameObject;
			kuvalda.transform.position = transform.position;
			// Parented like the player so it moves with whatever the player is attached to.
			kuvalda.transform.parent = transform.parent;
		}
		
		public void Dead()
		{
			Release();
			
			// Queued after Release clears the queue: the player flattens to 0.1 height, drops to
			// grid height and twists up to 45 degrees either way.
			Scale(0.1f);
			Vector3 pos = transform.position;
			
			pos.y = Grid.GetValidHeight(pos);
			
			transform.position = pos;
			
			transform.rotation = Quaternion.Euler(0, Random.Range(-45f, 45f) + transform.eulerAngles.y, 0);
			
			Sounds.Play(Sounds.impact);
		}
		

		
		void Update()
		{

			// An action that completes is removed, and the index stepped back, before its
			// OnComplete runs, so OnComplete can clear or add actions. The loop stops after the
			// first action whose isNest is false.
			for (int i=0; i < actions.Count; i++)
			{
				CharAction action = actions[i];
				if (action.Update(Time.deltaTime))
				{
					actions.RemoveAt(i);
					--i;
					action.OnComplete();
				}
				
				if (!action.isNest)
				{
					break;
				}
			}

		}
		
		public void OnTriggerEnter(Collider other)
		{
			if (other.tag == "Gold")
			{
				SendMessage("OnCollectedMoney", SendMessageOptions.DontRequireReceiver);
				Destroy(other.gameObject);
				
				Instantiate(FXPrefabs.inst.GoldSplashing, transform.position, Random.rotation);
				
				Sounds.Play(Sounds.coins);
				return;
			}
			
			// Road, water and log triggers are harmless here; water and logs are handled when a
			// jump lands.
			if (other.tag == "Road" || other.tag == "Water" || other.tag == "Log")
			{
				return;
			}
			else
			{
				Dead();
				// A hit from something more than 3 units away along z leaves the player flattened
				// onto that object and moving with it.
				if (Mathf.Abs(other.transform.position.z - transform.position.z) > 3.0f)
				{
					ClearActions();
					transform.parent = other.transform;
					transform.localScale = new Vector3(1, 1, 0.1f);
					transform.rotation = Quaternion.Euler(0,0,Random.Range(-45, 45));
				}
			}
		}
		
		public void Screenshot()
		{
			// Uses the main camera's first child camera, enabled only for this render.
			Camera cam = Camera.main.transform.GetChild(0).GetComponent<Camera>();
			cam.enabled = true;
			
			Vector3 pos = cam.transform.localPosition;
			if (Screen.height > Screen.width)
			{
				pos.x = -3;
				pos.y = -40;
				cam.orthographicSize = 30;
			}
			else
			{
				pos.x = 0;
				pos.y = -22;
				cam.orthographicSize = 30;
			}
			cam.transform.localPosition = pos;
			
			int W = Screen.width;
			int H = Screen.height;
			int size;
			// The capture square is half the shorter side, read from the centre; e.g. 1920x1080
			// gives 540 at (690, 270).
			if (Screen.width > Screen.height)
			{
				size = Screen.height / 2;
			}
			else
			{
				size = Screen.width / 2;
			}
			
	
			
			texPanel = new Texture2D(size, size, TextureFormat.ARGB32, false);
			RenderTexture targetTexture = RenderTexture.GetTemporary(W, H, 24);
			RenderTexture.active = targetTexture;
			cam.targetTexture = targetTexture;
			cam.Render();
			texPanel.ReadPixels(new Rect((W-size)/2, (H-size)/2, size, size), 0, 0, false);
			texPanel.Apply();
			// The target texture is unset and the temporary texture released, so later frames draw
			// to the screen again.
			cam.targetTexture = null;
			RenderTexture.active = null;
			RenderTexture.ReleaseTemporary(targetTexture);
			cam.enabled = false;
			
			Ngui.inst.SummaryPanel.ScreenshotTexture = texPanel;
			
		}
	}
}
