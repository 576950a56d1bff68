// Stand-in for UnityEngine.Random: Range over a System.Random (seed from EPM_RANDOM_SEED when set).
using System;

namespace UnityEngine
{
    public static class Random
    {
        static readonly System.Random rng = int.TryParse(Environment.GetEnvironmentVariable("EPM_RANDOM_SEED"), out var seed) ? new System.Random(seed) : new System.Random();

        // min inclusive, max exclusive (max when min >= max)
        public static int Range(int min, int max) => min >= max ? min : rng.Next(min, max);
        // min and max inclusive
        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
    }
}
