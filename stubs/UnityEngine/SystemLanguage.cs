// Stand-in for the Unity engine's SystemLanguage: the languages that the scripts tell apart.
namespace UnityEngine
{
	public enum SystemLanguage
	{
		English,
		Russian,
		Unknown
	}
}
