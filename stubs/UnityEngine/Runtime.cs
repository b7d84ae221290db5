// Engine stand-in (not Unity's code): Time, Debug (to the console), Application, PlayerPrefs (kept in a
// file under Application.persistentDataPath), Screen, Input (values the frame loop is given) and the
// inspector attributes.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }

        internal static void Advance(float dt)
        {
            unscaledDeltaTime = dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
            unscaledTime += dt;
        }

        internal static void ResetClock()
        {
            deltaTime = unscaledDeltaTime = time = unscaledTime = 0f;
            timeScale = 1f;
        }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        static void Write(LogType type, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            if (type == LogType.Log) Console.WriteLine(text);
            else Console.WriteLine(type + ": " + text);
            Application.RaiseLog(text, type);
        }

        public static void Log(object message) { Write(LogType.Log, message); }
        public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args)); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogWarningFormat(string format, params object[] args) { Write(LogType.Warning, string.Format(format, args)); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args)); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception); }
        /// <summary>
        /// Draws nothing here, unlike Unity, which shows the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
        LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17
    }

    public enum SystemLanguage { Chinese = 6, English = 10, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }

    public enum UserAuthorization { WebCam = 1, Microphone = 2 }

    public static class Application
    {
        static string persistentPath;

        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public delegate void LowMemoryCallback();
        public delegate void AdvertisingIdentifierCallback(string advertisingId, bool trackingEnabled, string errorMsg);

        public static event LogCallback logMessageReceived;

        /// <summary>
        /// Listeners always get an empty stack trace in this stub, where Unity passes the stack
        /// trace of the log call.
        /// </summary>
        internal static void RaiseLog(string text, LogType type) { logMessageReceived?.Invoke(text, "", type); }

        /// <summary>The folder of the built player: the game's Resources and StreamingAssets folders lie in it.</summary>
        public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }

        public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }

        /// <summary>Writable folder: GAME_PERSISTENT_DATA when set, else PersistentData beside the player.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (persistentPath == null)
                {
                    string env = Environment.GetEnvironmentVariable("GAME_PERSISTENT_DATA");
                    persistentPath = string.IsNullOrEmpty(env) ? Path.Combine(dataPath, "PersistentData") : env;
                }
                Directory.CreateDirectory(persistentPath);
                return persistentPath;
            }
            // Unity has no setter here. Setting the path drops the cached PlayerPrefs so that the
            // next read loads the file under the new folder.
            set { persistentPath = value; PlayerPrefs.Unload(); }
        }

        /// <summary>
        /// Settable in this stub so that tests can pose as another platform, unlike Unity, where
        /// platform is read-only and reports the real one.
        /// </summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; } }
        public static string identifier { get; set; } = "com.home.game";
        public static string productName { get; set; } = "Game";

        public static void Quit() { EngineLoop.QuitRequested = true; }

        public static AsyncOperation RequestUserAuthorization(UserAuthorization mode) { return AsyncOperation.Completed(); }

        /// <summary>There is no camera or microphone here: nothing is authorised.</summary>
        public static bool HasUserAuthorization(UserAuthorization mode) { return false; }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> values;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)) ?? new Dictionary<string, JsonElement>()
                        : new Dictionary<string, JsonElement>();
                }
                return values;
            }
        }

        /// <summary>Drops the values kept in memory; the next read loads the file again (a new start of the player).</summary>
        internal static void Unload() { values = null; }

        static void Put(string key, object value)
        {
            // Every Set, and every DeleteKey that removes a key, rewrites the whole file at once,
            // unlike Unity, which writes preferences to disk only on Save or when the player
            // quits.
            Values[key] = JsonSerializer.SerializeToElement(value);
            Save();
        }

        public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Values)); }

        public static void SetInt(string key, int value) { Put(key, value); }
        public static void SetFloat(string key, float value) { Put(key, value); }
        public static void SetString(string key, string value) { Put(key, value); }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            return Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out int v) ? v : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue)
        {
            return Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number ? e.GetSingle() : defaultValue;
        }

        public static string GetString(string key, string defaultValue)
        {
            return Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
    }

    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }

    public static class Screen
    {
        /// <summary>
        /// Fixed values that a test can set, unlike Unity, where width and height are read-only and
        /// give the real window size.
        /// </summary>
        public static int width { get; set; } = 1334;
        public static int height { get; set; } = 750;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, A = 97, Mouse0 = 323, Mouse1 = 324 }

    /// <summary>Input as the frame loop is given it: a test or the start sets the pointer, its buttons and the touches
    /// with the Set* methods and presses a key with PressKey (the stand-in's own API); the values hold until changed,
    /// "Down"/"Up" and a pressed key last one frame.
    /// The mouse axes are the pointer's motion since the last frame, and the frame loop sends OnMouseDown,
    /// OnMouseDrag and OnMouseUp to the collider under the pointer.</summary>
    public static class Input
    {
        static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3];
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static Touch[] touchList = new Touch[0];
        static Vector3 lastMousePosition;
        static GameObject mouseDownObject;

        public static Vector3 mousePosition { get; private set; }
        public static bool multiTouchEnabled { get; set; } = true;
        public static int touchCount { get { return touchList.Length; } }
        public static Touch[] touches { get { return (Touch[])touchList.Clone(); } }
        public static Touch GetTouch(int index) { return touchList[index]; }
        public static bool GetMouseButton(int button) { return held[button]; }
        public static bool GetMouseButtonDown(int button) { return down[button]; }
        public static bool GetMouseButtonUp(int button) { return up[button]; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        /// <summary>"Mouse X"/"Mouse Y": the pointer's motion since the last frame, at the Input Manager's default sensitivity (0.1).</summary>
        public static float GetAxis(string axisName)
        {
            Vector3 moved = mousePosition - lastMousePosition;
            // Any other axis name gives 0 here, unlike Unity, which reads its configured axes such
            // as Horizontal and throws an ArgumentException for an axis that is not set up.
            return axisName == "Mouse X" ? moved.x * 0.1f : axisName == "Mouse Y" ? moved.y * 0.1f : 0f;
        }

        public static void SetMousePosition(Vector3 position) { mousePosition = position; }

        public static void SetTouches(params Touch[] current) { touchList = current; }

        public static void PressKey(KeyCode key) { keysDown.Add(key); }

        public static void SetMouseButton(int button, bool pressed)
        {
            if (pressed && !held[button]) down[button] = true;
            if (!pressed && held[button]) up[button] = true;
            held[button] = pressed;
        }

        /// <summary>Run by the frame loop before Start and Update: OnMouseDown to the object of the collider hit by a ray
        /// from Camera.main when the button goes down, then OnMouseDrag to it each frame the button is held and
        /// OnMouseUp when it comes up.</summary>
        internal static void SendMouseEvents()
        {
            if (GetMouseButtonDown(0))
            {
                Camera cam = Camera.main;
                mouseDownObject = cam != null && Physics.Raycast(cam.ScreenPointToRay(mousePosition), out RaycastHit hit, cam.farClipPlane,
                    cam.cullingMask & cam.eventMask & Physics.DefaultRaycastLayers) ? hit.collider.gameObject : null;
                // Only OnMouseDown, OnMouseDrag and OnMouseUp are sent in this stub, unlike Unity,
                // which also sends OnMouseEnter, OnMouseOver, OnMouseExit and OnMouseUpAsButton.
                if (mouseDownObject != null) mouseDownObject.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
            }
            else if (mouseDownObject != null)
            {
                bool stillHeld = GetMouseButton(0);
                mouseDownObject.SendMessage(stillHeld ? "OnMouseDrag" : "OnMouseUp", null, SendMessageOptions.DontRequireReceiver);
                if (!stillHeld) mouseDownObject = null;
            }
        }

        internal static void EndFrame()
        {
            lastMousePosition = mousePosition;
            Array.Clear(down, 0, down.Length);
            Array.Clear(up, 0, up.Length);
            keysDown.Clear();
        }

        internal static void ResetState()
        {
            EndFrame();
            Array.Clear(held, 0, held.Length);
            mousePosition = lastMousePosition = Vector3.zero;
            mouseDownObject = null;
            touchList = new Touch[0];
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute { public readonly string tooltip; public TooltipAttribute(string tooltip) { this.tooltip = tooltip; } }
    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute { public readonly float min, max; public RangeAttribute(float min, float max) { this.min = min; this.max = max; } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute { public readonly float height; public SpaceAttribute(float height) { this.height = height; } }
    [AttributeUsage(AttributeTargets.Class)]
    public class DisallowMultipleComponent : Attribute { }
    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}

namespace UnityEngine.Assertions
{
    /// <summary>Holder of the namespace; the game names it in a using line and calls nothing in it.</summary>
    public static class Assert { }
}
