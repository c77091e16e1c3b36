// Stand-in for UnityEngine.Application, Screen and SystemInfo: persistentDataPath from the environment
// variable GAME_DATA_DIR (default: a "GameData" folder beside the program); OpenURL only logs; Quit sends
// OnApplicationQuit and saves PlayerPrefs.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
        LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
        Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean,
        Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
        Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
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
        public static string temporaryCachePath => Path.GetTempPath();

        public static RuntimePlatform platform
        {
            get
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) return RuntimePlatform.WindowsPlayer;
                if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX)) return RuntimePlatform.OSXPlayer;
                return RuntimePlatform.LinuxPlayer;
            }
        }

        public static bool isEditor => false;
        public static bool isMobilePlatform => platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer;
        public static bool isPlaying => true;
        public static bool isFocused => true;
        public static string version { get; set; } = "1.0.0";
        public static string unityVersion => "2019.4.0f1";
        public static string identifier { get; set; } = "com.example.motorcycle";
        public static string productName { get; set; } = "Motorcycle";
        public static string companyName { get; set; } = "Example";
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>True after Quit was called (the host ends then).</summary>
        internal static bool sQuitRequested;

        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);

        public static void Quit()
        {
            if (sQuitRequested) return;
            sQuitRequested = true;
            Engine.Broadcast("OnApplicationQuit");
            PlayerPrefs.Save();
        }

        public static void Quit(int exitCode) => Quit();
    }

    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5 }

    public struct Resolution
    {
        public int width;
        public int height;
        public int refreshRate;
    }

    /// <summary>A 1080x1920 portrait phone screen, as the game's layout assumes.</summary>
    public static class Screen
    {
        public static int width { get; internal set; } = 1080;
        public static int height { get; internal set; } = 1920;
        public static float dpi => 440f;
        public static Rect safeArea { get; set; } = new Rect(0f, 0f, 1080f, 1920f);
        public static bool fullScreen { get; set; } = true;
        public static int sleepTimeout { get; set; }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; }
        public static bool autorotateToLandscapeRight { get; set; }
        public static Resolution currentResolution => new Resolution { width = width, height = height, refreshRate = 60 };

        public static void SetResolution(int w, int h, bool fullscreen)
        {
            width = w;
            height = h;
            safeArea = new Rect(0f, 0f, w, h);
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier => "standalone-device";
        public static string deviceModel => "Standalone";
        public static string deviceName => Environment.MachineName;
        public static string operatingSystem => RuntimeInformation.OSDescription;
        public static int systemMemorySize => 4096;
        public static string graphicsDeviceName => "None";
        public static int graphicsMemorySize => 1024;
        public static int processorCount => Environment.ProcessorCount;
    }
}
