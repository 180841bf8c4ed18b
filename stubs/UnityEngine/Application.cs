// Stand-in for Unity's engine: UnityEngine.Application, Screen, SleepTimeout and the platform enums.
// Paths come from Engine.Reset; scene loading only clears the old scene (scenes are not written).
using System;

namespace UnityEngine
{
    public static class Application
    {
        private static string streamingAssets = "";
        private static string persistentData = "";
        private static int frameRate = -1;

        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        internal static void Reset(string streamingAssetsPath, string persistentDataPath)
        {
            streamingAssets = streamingAssetsPath ?? "";
            persistentData = persistentDataPath ?? "";
            frameRate = -1;
            loadedLevelName = "";
        }

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            LogCallback handler = logMessageReceived;
            if (handler != null)
                handler(condition, stackTrace, type);
        }

        public static string streamingAssetsPath => streamingAssets;
        public static string persistentDataPath => persistentData;

        // The folder above StreamingAssets, as Assets is above it in a Unity player.
        public static string dataPath
        {
            get
            {
                string dir = System.IO.Path.GetDirectoryName(streamingAssets.TrimEnd('/', '\\'));
                return dir ?? "";
            }
        }

        public static int targetFrameRate
        {
            get { return frameRate; }
            set { frameRate = value; }
        }

        /// <summary>
        /// These values are fixed in this stub, unlike Unity, which reports the running platform.
        /// </summary>
        public static bool isMobilePlatform => false;
        public static bool isPlaying => true;
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static string productName => "Game";
        public static string loadedLevelName { get; private set; } = "";

        public static NetworkReachability internetReachability => Engine.InternetReachability;

        public static void OpenURL(string url)
        {
            Engine.LastOpenedURL = url;
            Debug.Log("OpenURL: " + url);
        }

        public static void Quit()
        {
            Engine.QuitRequested = true;
        }

        public static void LoadLevel(string name)
        {
            Engine.LoadScene(name, false);
            loadedLevelName = name;
        }

        /// <summary>
        /// This stub loads the scene before returning, unlike Unity, which loads it over later
        /// frames.
        /// </summary>
        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            LoadLevel(levelName);
            return new AsyncOperation();
        }

        public static AsyncOperation LoadLevelAdditiveAsync(string levelName)
        {
            Engine.LoadScene(levelName, true);
            return new AsyncOperation();
        }
    }

    public static class Screen
    {
        private static int screenWidth;
        private static int screenHeight;

        internal static void Reset()
        {
            screenWidth = 1280;
            screenHeight = 720;
            fullScreen = true;
            sleepTimeout = SleepTimeout.SystemSetting;
        }

        static Screen()
        {
            Reset();
        }

        public static int width => screenWidth;
        public static int height => screenHeight;
        public static bool fullScreen { get; set; }
        public static int sleepTimeout { get; set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            screenWidth = width;
            screenHeight = height;
            fullScreen = fullscreen;
        }

        /// <summary>
        /// The refresh rate is ignored in this stub, unlike Unity.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
        {
            SetResolution(width, height, fullscreen);
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16
    }
}
