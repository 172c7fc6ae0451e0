// Stand-in for UnityEngine.Time: a simulated clock that Engine advances frame by frame.
namespace UnityEngine
{
    public static class Time
    {
        internal static float frameTime;
        internal static float frameDelta;
        internal static bool inFixedStep;
        private static float scale = 1f;

        public static float time
        {
            get { return inFixedStep ? fixedTime : frameTime; }
        }

        public static float deltaTime
        {
            get { return inFixedStep ? fixedDeltaTime : frameDelta; }
        }

        public static float unscaledTime { get; internal set; }

        public static float realtimeSinceStartup
        {
            // Returns the simulated unscaledTime; in Unity this is read from the real clock and
            // can change within a frame.
            get { return unscaledTime; }
        }

        public static float fixedTime { get; internal set; }

        public static float fixedDeltaTime { get; set; } = 0.02f;

        public static int frameCount { get; internal set; }

        public static float timeScale
        {
            get { return scale; }
            set { scale = Mathf.Max(0f, value); }
        }

        internal static void Reset()
        {
            frameTime = frameDelta = 0f;
            inFixedStep = false;
            scale = 1f;
            unscaledTime = 0f;
            fixedTime = 0f;
            fixedDeltaTime = 0.02f;
            frameCount = 0;
        }
    }
}
