// Stand-in for the Unity engine's Time, advanced by the frame loop in scaled time.
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float maximumDeltaTime = 1f / 3;
		public static float timeScale = 1;
	}
}
