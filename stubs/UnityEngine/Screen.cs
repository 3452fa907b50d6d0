// Stand-in for the Unity engine's Screen: a phone held upright unless the start sets another size.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; private set; }
		public static int height { get; private set; }

		static Screen()
		{
			SetResolution(1080, 1920, true);
		}

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}
}
