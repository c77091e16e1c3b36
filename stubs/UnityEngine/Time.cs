// Stand-in for UnityEngine.Time: game time advanced by Host.Step (scaled by timeScale; unscaled too).
namespace UnityEngine
{
    public static class Time
    {
        internal static double sTime;
        internal static double sUnscaledTime;

        public static float time => (float)sTime;
        public static float unscaledTime => (float)sUnscaledTime;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; internal set; }

        internal static void Reset()
        {
            sTime = sUnscaledTime = 0;
            deltaTime = unscaledDeltaTime = 0f;
            timeScale = 1f;
            frameCount = 0;
        }
    }
}
