// Stand-in for the Unity engine (UnityEngine): Random, seeded by EngineHost.Reset so runs repeat.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random generator = new System.Random (0);

		public static float value { get { return (float)generator.NextDouble (); } }

		public static float Range (float min, float max)
		{
			return min + (float)generator.NextDouble () * (max - min);
		}

		// The upper bound is exclusive.
		public static int Range (int min, int max)
		{
			return max > min ? generator.Next (min, max) : min;
		}

		internal static void Reset (int seed)
		{
			generator = new System.Random (seed);
		}
	}
}
