// Stand-in for the Unity engine's Random, seeded at start and by InitState.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random random = new System.Random();

		public static void InitState(int seed)
		{
			random = new System.Random(seed);
		}

		public static float value { get { return (float)random.NextDouble(); } }

		public static Quaternion rotation
		{
			get { return Quaternion.Euler(value * 360, value * 360, value * 360); }
		}

		public static int Range(int min, int max)
		{
			return max <= min ? min : random.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (max - min) * value;
		}
	}
}
