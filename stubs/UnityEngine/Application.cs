// Stand-in for UnityEngine.Application and Screen: persistentDataPath from the environment
// variable GAME_DATA_DIR (default: a "GameData" folder beside the program); OpenURL only logs; Quit sends
// OnApplicationQuit and saves PlayerPrefs.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public enum SystemLanguage
    {
        Chinese, English, ChineseSimplified, ChineseTraditional
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        internal static void RaiseLog(string text, string stack, LogType type) => logMessageReceived?.Invoke(text, stack, type);

        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                if (string.IsNullOrEmpty(dir)) dir = Path.Combine(AppContext.BaseDirectory, "GameData");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        public static string dataPath => AppContext.BaseDirectory.TrimEnd('/', '\\');
        public static string streamingAssetsPath => Path.Combine(dataPath, "StreamingAssets");
        public static string version => "1.0.0";

        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);

        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;

        /// <summary>True after Quit was called (the host ends then).</summary>
        internal static bool sQuitRequested;

        public static void Quit()
        {
            if (sQuitRequested) return;
            sQuitRequested = true;
            Engine.Broadcast("OnApplicationQuit");
            PlayerPrefs.Save();
        }
    }

    /// <summary>A 1080x1920 portrait phone screen, as the game's layout assumes.</summary>
    public static class Screen
    {
        public static int width { get; internal set; } = 1080;
        public static int height { get; internal set; } = 1920;
        public static Rect safeArea { get; set; } = new Rect(0f, 0f, 1080f, 1920f);

        public static void SetResolution(int w, int h, bool fullscreen)
        {
            width = w;
            height = h;
            safeArea = new Rect(0f, 0f, w, h);
        }
    }
}
