// Stand-in for Unity's UnityEngine.Random: a process-wide pseudo-random source with Unity's range rules.
using System;

namespace UnityEngine
{
    public static class Random
    {
        static System.Random s_Random = new System.Random();

        public static void InitState(int seed) { s_Random = new System.Random(seed); }

        // Integers: min inclusive, max exclusive (max when min == max or the range is reversed as Unity does).
        public static int Range(int minInclusive, int maxExclusive)
        {
            if (minInclusive == maxExclusive) return minInclusive;
            if (minInclusive < maxExclusive) return s_Random.Next(minInclusive, maxExclusive);
            return maxExclusive + 1 + s_Random.Next(0, minInclusive - maxExclusive);
        }

        // Floats: both ends inclusive.
        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (maxInclusive - minInclusive) * value;
        }

        public static float value
        {
            get { return (float)(s_Random.Next(0, 16777217) / 16777216.0); }
        }

        public static Vector3 insideUnitSphere
        {
            get
            {
                while (true)
                {
                    Vector3 v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                    if (v.sqrMagnitude <= 1f) return v;
                }
            }
        }

        public static Vector2 insideUnitCircle
        {
            get
            {
                while (true)
                {
                    Vector2 v = new Vector2(Range(-1f, 1f), Range(-1f, 1f));
                    if (v.sqrMagnitude <= 1f) return v;
                }
            }
        }
    }
}
