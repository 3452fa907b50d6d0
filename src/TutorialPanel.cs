/*
 * Visibility is the panel object's own active flag, so hiding it deactivates its children too.
 */
using UnityEngine;

public class TutorialPanel : MonoBehaviour
{
	public bool Visible
	{
		get
		{
			return gameObject.activeSelf;
		}
		set
		{
			gameObject.SetActive(value);
		}
	}
}
