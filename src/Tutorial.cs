using UnityEngine;

namespace Sybetro
{
	/// <summary>
	/// Sits on the tutorial level: it shows the tutorial panel, and the player's jumps hide it.
	/// </summary>
	public class Tutorial : MonoBehaviour
	{
		void Start()
		{
			Ngui.inst.TutorialPanel.Visible = true;
		}

		public static void OnJump(Vector3 dir)
		{
			Ngui.inst.TutorialPanel.Visible = false;
		}
	}
}
