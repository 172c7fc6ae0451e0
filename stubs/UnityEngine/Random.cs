// Stand-in for UnityEngine's Random: a seedable System.Random behind Unity's API (float Range inclusive, int Range max exclusive).
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        // Uniform in [0, 1], both ends included like Unity.
        public static float value => generator.Next(0, 16777217) / 16777216f;

        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * value;

        public static int Range(int minInclusive, int maxExclusive)
        {
            if (minInclusive < maxExclusive)
            {
                return generator.Next(minInclusive, maxExclusive);
            }
            if (minInclusive == maxExclusive)
            {
                return minInclusive;
            }
            // Reversed bounds: Unity returns a value in (maxExclusive, minInclusive].
            return generator.Next(maxExclusive + 1, minInclusive + 1);
        }
    }
}
