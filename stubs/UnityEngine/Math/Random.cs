// Stand-in for the Unity engine: Random.
using System;

namespace UnityEngine
{
    /// <summary>The engine's shared random number source.</summary>
    public static class Random
    {
        private const int FloatSteps = 1 << 24;

        private static System.Random generator = new System.Random();

        /// <summary>Reseeds the generator so the same seed gives the same sequence.</summary>
        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        /// <summary>A float in [0, 1], both ends included.</summary>
        public static float value
        {
            get { return (float)generator.Next(0, FloatSteps + 1) / FloatSteps; }
        }

        /// <summary>An int in [min, max), or min when max &lt;= min.</summary>
        public static int Range(int min, int max)
        {
            if (max <= min)
            {
                return min;
            }
            return generator.Next(min, max);
        }

        /// <summary>A float in [min, max], both ends included.</summary>
        public static float Range(float min, float max)
        {
            float t = value;
            if (t >= 1f)
            {
                return max;
            }
            return min + (max - min) * t;
        }
    }
}
