// Stand-in for Unity's UnityEngine.Time: simulated clock advanced a fixed step (1/30 s) per stand-in frame; realtime is the unscaled simulated clock.
namespace UnityEngine
{
    public static class Time
    {
        public const float Step = 1f / 30f;
        static double s_time, s_unscaledTime, s_levelLoad;
        static int s_frameCount;
        static float s_timeScale = 1f;

        public static float time { get { return (float)s_time; } }

        public static float deltaTime { get { return Step * s_timeScale; } }

        public static float unscaledTime { get { return (float)s_unscaledTime; } }

        public static float unscaledDeltaTime { get { return Step; } }

        public static float smoothDeltaTime { get { return deltaTime; } }

        public static float realtimeSinceStartup { get { return (float)s_unscaledTime; } }

        public static float timeSinceLevelLoad { get { return (float)(s_time - s_levelLoad); } }

        /// <summary>
        /// Unlike Unity, fixedTime follows the frame clock here, and fixedDeltaTime,
        /// maximumDeltaTime and captureFramerate change no clock.
        /// </summary>
        public static float fixedTime { get { return (float)s_time; } }

        public static float fixedDeltaTime { get; set; } = 0.02f;

        public static float maximumDeltaTime { get; set; } = 0.3333333f;

        public static int frameCount { get { return s_frameCount; } }

        public static int captureFramerate { get; set; }

        public static float timeScale
        {
            get { return s_timeScale; }
            set { s_timeScale = value < 0f ? 0f : value; }
        }

        internal static void BeginFrame() { }

        internal static void EndFrame()
        {
            s_time += (double)Step * s_timeScale;
            s_unscaledTime += Step;
            s_frameCount++;
        }

        internal static void LevelLoaded() { s_levelLoad = s_time; }

        internal static void ResetTime()
        {
            s_time = 0; s_unscaledTime = 0; s_levelLoad = 0; s_frameCount = 0; s_timeScale = 1f;
            fixedDeltaTime = 0.02f;
        }
    }
}
