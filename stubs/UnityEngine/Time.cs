// Stand-in for UnityEngine.Time: game time advanced by Host.Step (scaled by timeScale; unscaled too).
namespace UnityEngine
{
    public static class Time
    {
        internal static double sTime;
        internal static double sUnscaledTime;

        public static float time => (float)sTime;
        public static float unscaledTime => (float)sUnscaledTime;
        public static float realtimeSinceStartup => (float)sUnscaledTime;
        public static double realtimeSinceStartupAsDouble => sUnscaledTime;
        public static double timeAsDouble => sTime;
        public static float timeSinceLevelLoad => (float)(sTime - sLevelLoadTime);
        internal static double sLevelLoadTime;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float smoothDeltaTime => deltaTime;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float fixedTime => (float)sTime;
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; internal set; }

        internal static void Reset()
        {
            sTime = sUnscaledTime = sLevelLoadTime = 0;
            deltaTime = unscaledDeltaTime = 0f;
            timeScale = 1f;
            frameCount = 0;
        }
    }
}
