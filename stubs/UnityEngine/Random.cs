// Stand-in for Unity's Random: seedable pseudo-random numbers (Range max-exclusive for ints, inclusive for floats).
using System;

namespace UnityEngine
{
	public static class Random
	{
		static System.Random rng = new System.Random();
		static int currentSeed;

		public static int seed
		{
			get { return currentSeed; }
			set { currentSeed = value; rng = new System.Random(value); }
		}

		public static float value { get { return (float)rng.NextDouble(); } }

		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }

		public static int Range(int min, int max)
		{
			if (max <= min)
				return min;
			return rng.Next(min, max);
		}
	}
}
