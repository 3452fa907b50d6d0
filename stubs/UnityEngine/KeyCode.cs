// Stand-in for the Unity engine's KeyCode: the keys that the scripts read.
namespace UnityEngine
{
	public enum KeyCode
	{
		A,
		D,
		S,
		W,
		UpArrow,
		DownArrow,
		RightArrow,
		LeftArrow
	}
}
