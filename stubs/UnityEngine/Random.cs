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

        public static Vector3 insideUnitSphere
        {
            get
            {
                while (true)
                {
                    Vector3 v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                    if (v.sqrMagnitude <= 1f)
                    {
                        return v;
                    }
                }
            }
        }

        public static Vector3 onUnitSphere
        {
            get
            {
                while (true)
                {
                    Vector3 v = insideUnitSphere;
                    if (v.sqrMagnitude > 1e-6f)
                    {
                        return v.normalized;
                    }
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
                    if (v.sqrMagnitude <= 1f)
                    {
                        return v;
                    }
                }
            }
        }
    }
}
