// Stand-in for the Unity engine's Input, fed by the start: the keys let go this frame and the
// pointer's place.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		internal static List<KeyCode> keysUp = new List<KeyCode>();

		public static Vector3 mousePosition { get; set; }

		public static bool GetKeyUp(KeyCode key)
		{
			return keysUp.Contains(key);
		}
	}
}
