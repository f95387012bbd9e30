// Stand-in for the game engine: Random with a fixed seed, so that every run repeats.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random rng_ = new System.Random(12345);

		// max is excluded
		public static int Range(int min, int max) => max <= min ? min : rng_.Next(min, max);
		// max is included
		public static float Range(float min, float max) => min + (max - min) * value;
		public static float value => (float)rng_.Next(0, 0x1000001) / 0x1000000;
	}
}
