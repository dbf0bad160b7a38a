// Stand-in for Unity's Application, Screen, Time, Debug, Input, SystemInfo and their enums, as a desktop
// player on this machine sees them, or as the device that GAME_PLATFORM names.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor }
    public enum SystemLanguage { Chinese, English, ChineseSimplified, ChineseTraditional, Unknown }
    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }
    public enum KeyCode { None, Escape = 27 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Application
    {
        static string __data;

        /// <summary>This desktop player, or the device named by GAME_PLATFORM (IPhonePlayer, Android) that it stands for.</summary>
        public static RuntimePlatform platform
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("GAME_PLATFORM");
                return string.IsNullOrEmpty(p) ? RuntimePlatform.LinuxPlayer : (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), p);
            }
        }
        /// <summary>
        /// Always Traditional Chinese, whatever the machine's language, where Unity reports the
        /// operating system's language.
        /// </summary>
        public static SystemLanguage systemLanguage { get { return SystemLanguage.ChineseTraditional; } }
        public static int targetFrameRate = -1;
        public static bool isPlaying { get { return true; } }

        /// <summary>The checkout's Assets folder: the nearest one above the program or the working folder.</summary>
        public static string dataPath
        {
            get
            {
                if (__data != null) return __data;
                foreach (string start in new[] { AppDomain.CurrentDomain.BaseDirectory, Directory.GetCurrentDirectory() })
                    for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
                        if (Directory.Exists(Path.Combine(d.FullName, "Assets/StreamingAssets")))
                            return __data = Path.Combine(d.FullName, "Assets");
                return __data = Path.Combine(Directory.GetCurrentDirectory(), "Assets");
            }
        }
        public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }
        public static string persistentDataPath
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
                if (string.IsNullOrEmpty(p)) p = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game");
                Directory.CreateDirectory(p);
                return p;
            }
        }

        public static void Quit() { EngineLoop.quit = true; }
        /// <summary>
        /// Only logs the address, where Unity opens it in the browser or another app.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
        public static ScreenOrientation orientation;
        public static bool autorotateToLandscapeLeft, autorotateToLandscapeRight, autorotateToPortrait, autorotateToPortraitUpsideDown;
        public static int sleepTimeout;
    }

    public static class Time
    {
        public static float time { get; private set; }
        /// <summary>
        /// A fixed step from the target rate (30 per second when unset), never scaled by timeScale,
        /// where Unity measures each frame and scales deltaTime by timeScale.
        /// </summary>
        public static float deltaTime { get { return 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30); } }
        public static float unscaledDeltaTime { get { return deltaTime; } }
        public static float fixedDeltaTime { get { return deltaTime; } }
        public static float realtimeSinceStartup { get { return time; } }
        public static float timeScale = 1f;
        public static int frameCount { get; private set; }

        internal static void __advance()
        {
            time += deltaTime;
            frameCount++;
        }
    }

    public interface ILogger
    {
        bool logEnabled { get; set; }
    }

    public static class Debug
    {
        class Logger : ILogger
        {
            public bool logEnabled { get; set; }
        }
        public static ILogger unityLogger = new Logger { logEnabled = true };

        public static void Log(object message)
        {
            if (unityLogger.logEnabled) Console.Error.WriteLine(message);
        }
        public static void LogWarning(object message) { Log(message); }
        /// <summary>
        /// Errors and exceptions print even when unityLogger.logEnabled is false, where in Unity
        /// turning it off silences them too.
        /// </summary>
        public static void LogError(object message) { Console.Error.WriteLine(message); }
        public static void LogException(Exception ex) { Console.Error.WriteLine(ex); }
    }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
        public int fingerId;
    }

    /// <summary>
    /// A touch screen whose first finger is also the mouse, as on a phone: the gestures typed to EngineLoop
    /// (tap, drag, pinch) set what it reports for the frames they last.
    /// </summary>
    public static class Input
    {
        internal static Touch[] __touches = new Touch[0];
        internal static bool __mouseUp;
        internal static Vector3 __mouse;
        public static int touchCount { get { return __touches.Length; } }
        public static Touch GetTouch(int i) { return __touches[i]; }
        public static Vector3 mousePosition { get { return __mouse; } }
        public static bool GetMouseButtonUp(int button) { return button == 0 && __mouseUp; }
        public static bool GetKeyDown(KeyCode key) { return false; }
    }

    public static class SystemInfo
    {
        public static string deviceModel { get { return "PC"; } }
    }
}
