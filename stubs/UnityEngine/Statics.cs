// Stand-in for the Unity engine (UnityEngine): not the engine; written from the calls the game makes.
// Debug (to the console), Time, Application, Screen, Input (set by the host through EngineHost),
// LayerMask, QualitySettings, Shader globals.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        /// <summary>
        /// The context object is ignored in this stub; in Unity it links the console message to
        /// that object in the editor.
        /// </summary>
        public static void Log(object message, Object context) { Log(message); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
        public static void LogException(Exception exception) { Console.Error.WriteLine("Exception: " + exception); }
        public static void LogException(Exception exception, Object context) { LogException(exception); }
        /// <summary>
        /// Draws nothing in this stub, unlike Unity, which draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static bool isDebugBuild { get { return true; } }
    }

    public static class Time
    {
        internal static readonly Stopwatch _clock = Stopwatch.StartNew();
        internal static float _time, _unscaledTime, _deltaTime, _unscaledDeltaTime;
        internal static int _frameCount;

        public static float time { get { return _time; } }
        public static float deltaTime { get { return _deltaTime; } }
        public static float unscaledTime { get { return _unscaledTime; } }
        public static float unscaledDeltaTime { get { return _unscaledDeltaTime; } }
        public static float realtimeSinceStartup { get { return (float)_clock.Elapsed.TotalSeconds; } }
        public static float timeSinceLevelLoad { get { return _time - EngineHost._levelLoadTime; } }
        public static int frameCount { get { return _frameCount; } }
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        /// <summary>
        /// Returns the raw frame delta here, unlike Unity, which smooths deltaTime over recent
        /// frames.
        /// </summary>
        public static float smoothDeltaTime { get { return _deltaTime; } }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
        LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17
    }

    public enum SystemLanguage { Chinese = 6, English = 10, Unknown = 43, ChineseSimplified = 40, ChineseTraditional = 41 }

    public static class Application
    {
        static string _streaming, _persistent;

        // the stand-in runs the game the way the editor's play mode does
        public static RuntimePlatform platform { get { return RuntimePlatform.WindowsEditor; } }
        public static bool isEditor { get { return true; } }
        public static bool isMobilePlatform { get { return false; } }
        public static bool isPlaying { get { return true; } }
        public static int targetFrameRate = -1;
        public static bool runInBackground;
        public static string version = "1.0";
        public static string productName = "Game";
        /// <summary>
        /// Always Chinese (Simplified) in this stub, unlike Unity, which reports the operating
        /// system's language.
        /// </summary>
        public static SystemLanguage systemLanguage { get { return SystemLanguage.ChineseSimplified; } }

        // GAME_STREAMING_ASSETS, else the first StreamingAssets folder found walking up from the
        // current directory or from this assembly's folder
        public static string streamingAssetsPath
        {
            get
            {
                if (_streaming != null) return _streaming;
                string env = Environment.GetEnvironmentVariable("GAME_STREAMING_ASSETS");
                if (!string.IsNullOrEmpty(env)) return _streaming = Slash(Path.GetFullPath(env));
                foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                    for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
                        if (Directory.Exists(Path.Combine(d.FullName, "StreamingAssets")))
                            return _streaming = Slash(Path.Combine(d.FullName, "StreamingAssets"));
                return _streaming = Slash(Path.Combine(Directory.GetCurrentDirectory(), "StreamingAssets"));
            }
        }

        // GAME_PERSISTENT_DATA, else a folder under the temp dir
        public static string persistentDataPath
        {
            get
            {
                if (_persistent != null) return _persistent;
                string env = Environment.GetEnvironmentVariable("GAME_PERSISTENT_DATA");
                string p = !string.IsNullOrEmpty(env) ? Path.GetFullPath(env) : Path.Combine(Path.GetTempPath(), "game-persistent");
                Directory.CreateDirectory(p);
                return _persistent = Slash(p);
            }
        }

        public static string dataPath { get { return Slash(Directory.GetCurrentDirectory()); } }
        public static string temporaryCachePath { get { return Slash(Path.GetTempPath().TrimEnd('/', '\\')); } }

        static string Slash(string p) { return p.Replace('\\', '/'); }

        public static void Quit() { EngineHost.quitRequested = true; }

        /// <summary>
        /// Only logs the address in this stub, unlike Unity, which opens it in the system browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

        // a scene can be loaded when its file StreamingAssets/scenes/<name>.scene is there
        public static bool CanStreamedLevelBeLoaded(string levelName)
        {
            return !string.IsNullOrEmpty(levelName) && File.Exists(Path.Combine(streamingAssetsPath, "scenes", levelName + ".scene"));
        }
        /// <summary>
        /// Any non-negative index counts as loadable here, unlike Unity, which checks the index
        /// against the scenes in the build settings.
        /// </summary>
        public static bool CanStreamedLevelBeLoaded(int levelIndex) { return levelIndex >= 0; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        internal static int _width = 1280, _height = 720;

        public static int width { get { return _width; } }
        public static int height { get { return _height; } }
        /// <summary>
        /// A fixed value in this stub, unlike Unity, which reports the display's actual dpi.
        /// </summary>
        public static float dpi { get { return 96f; } }
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> _held = new HashSet<KeyCode>(), _down = new HashSet<KeyCode>(), _up = new HashSet<KeyCode>();
        internal static string _inputString = string.Empty;
        internal static Vector3 _mousePosition;
        internal static readonly Dictionary<string, float> _axes = new Dictionary<string, float>();

        public static bool GetKey(KeyCode key) { return _held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return _down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return _up.Contains(key); }
        public static bool anyKey { get { return _held.Count > 0; } }
        public static bool anyKeyDown { get { return _down.Count > 0; } }
        public static string inputString { get { return _inputString; } }
        public static Vector3 mousePosition { get { return _mousePosition; } }
        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
        public static int touchCount { get { return 0; } }
        public static bool multiTouchEnabled = true;

        public static float GetAxis(string axisName) { return _axes.TryGetValue(axisName, out float v) ? v : 0f; }
        /// <summary>
        /// The same value as GetAxis in this stub, unlike Unity, where GetAxis applies smoothing
        /// and GetAxisRaw does not.
        /// </summary>
        public static float GetAxisRaw(string axisName) { return GetAxis(axisName); }
        public static bool GetButton(string buttonName) { return GetAxis(buttonName) != 0f; }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, KeypadEnter = 271, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        Insert = 277, Home = 278, End = 279, PageUp = 280, PageDown = 281,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6,
        JoystickButton0 = 330
    }

    public struct LayerMask
    {
        static readonly List<string> _names = new List<string>
        {
            "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", ""
        };

        public int value;

        // layers past the built-in ones get the next free number on first use
        public static int NameToLayer(string layerName)
        {
            int i = _names.IndexOf(layerName);
            if (i >= 0) return i;
            // A name not yet listed is added here as a new layer, unlike Unity, which returns -1
            // for any name not defined in the project's layer settings.
            if (_names.Count >= 32) return -1;
            _names.Add(layerName);
            return _names.Count - 1;
        }

        public static string LayerToName(int layer) { return layer >= 0 && layer < _names.Count ? _names[layer] : string.Empty; }

        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int intVal) { return new LayerMask { value = intVal }; }
    }

    public static class QualitySettings
    {
        public static float shadowDistance = 150f;
    }
}
