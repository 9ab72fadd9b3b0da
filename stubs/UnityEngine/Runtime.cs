// Stand-in for Unity's engine (UnityEngine.dll): application, time, input, screen, logging, saved prefs,
// resources, GUI buttons, device info and the Android bridge classes (inert on this desktop player).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4, WindowsWebPlayer = 5,
        WindowsEditor = 7, IPhonePlayer = 8, PS3 = 9, XBOX360 = 10, Android = 11, LinuxPlayer = 13
    }

    public enum DeviceType { Unknown, Handheld, Console, Desktop }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Home = 278, End = 279,
        Menu = 319, Mouse0 = 323, Mouse1 = 324
    }

    public static class Application
    {
        static string dataFolder;

        // The player's data folder (set by the host; default: a folder in the working directory).
        public static string persistentDataPath
        {
            get { return dataFolder ?? Path.Combine(Directory.GetCurrentDirectory(), "player-data"); }
            set { dataFolder = value; }
        }

        public static string temporaryCachePath { get { return Path.Combine(persistentDataPath, "cache"); } }

        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        public static bool isEditor { get { return false; } }

        public static bool isPlaying { get { return true; } }

        public static string loadedLevelName { get; internal set; } = "";

        // Host API: builds the named scene (called by the engine at the frame a level load takes effect).
        public static Action<string> SceneBuilder;

        // Host API: true once the game called Quit.
        public static bool HasQuit { get; internal set; }

        public static void LoadLevel(string name) { Engine.LoadLevel(name, null); }

        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            var op = new AsyncOperation();
            Engine.LoadLevel(levelName, op);
            return op;
        }

        public static void Quit()
        {
            HasQuit = true;
        }

        // Web player only: there is no page around this player, so the script is not run.
        public static void ExternalEval(string script) { }

        public static void ExternalCall(string functionName, params object[] args) { }

        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
    }

    public static class Debug
    {
        static readonly object gate = new object();

        public static bool isDebugBuild { get { return true; } }

        static void Write(string line)
        {
            lock (gate) Console.Out.WriteLine(line);
        }

        public static void Log(object message) { Write(message == null ? "Null" : message.ToString()); }

        public static void Log(object message, Object context) { Log(message); }

        public static void LogWarning(object message) { Write("Warning: " + message); }

        public static void LogWarning(object message, Object context) { LogWarning(message); }

        public static void LogError(object message) { Write("Error: " + message); }

        public static void LogError(object message, Object context) { LogError(message); }

        public static void LogException(Exception exception) { Write("Exception: " + exception); }
    }

    public static class Time
    {
        static float scaledTime, realTime, lastDelta, levelStart;

        public static float timeScale { get; set; } = 1f;

        public static float time { get { return scaledTime; } }

        public static float deltaTime { get { return lastDelta * timeScale; } }

        public static float unscaledDeltaTime { get { return lastDelta; } }

        public static float fixedDeltaTime { get; set; } = Engine.Step;

        public static float realtimeSinceStartup { get { return realTime; } }

        public static float unscaledTime { get { return realTime; } }

        public static float timeSinceLevelLoad { get { return scaledTime - levelStart; } }

        public static int frameCount { get { return Engine.FrameCount; } }

        internal static void Advance(float step)
        {
            lastDelta = step;
            scaledTime += step * timeScale;
            realTime += step;
        }

        internal static void LevelLoaded() { levelStart = scaledTime; }

        internal static void Reset()
        {
            scaledTime = realTime = lastDelta = levelStart = 0f;
            timeScale = 1f;
        }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> queued = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        // Host API: the key is down, pressed and released during the next frame.
        public static void PressKey(KeyCode key) { queued.Add(key); }

        internal static void BeginFrame()
        {
            pressed.Clear();
            pressed.UnionWith(queued);
            queued.Clear();
        }

        internal static void EndFrame() { pressed.Clear(); }

        public static bool GetKey(KeyCode key) { return pressed.Contains(key); }

        public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }

        public static bool GetKeyUp(KeyCode key) { return pressed.Contains(key); }

        public static bool anyKey { get { return pressed.Count > 0; } }

        public static bool anyKeyDown { get { return pressed.Count > 0; } }

        public static Vector3 mousePosition { get { return Vector3.zero; } }

        public static bool GetMouseButton(int button) { return false; }

        public static bool GetMouseButtonDown(int button) { return false; }

        public static bool GetMouseButtonUp(int button) { return false; }

        public static int touchCount { get { return 0; } }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1024;

        public static int height { get; set; } = 768;

        public static float dpi { get { return 96f; } }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get
            {
                using (var sha = System.Security.Cryptography.SHA1.Create())
                    return string.Concat(sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName)).Select(b => b.ToString("x2")));
            }
        }

        public static string deviceModel { get { return "PC"; } }

        public static string deviceName { get { return Environment.MachineName; } }

        public static DeviceType deviceType { get { return DeviceType.Desktop; } }

        public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }

        public static string processorType { get { return RuntimeInformation.ProcessArchitecture + " (" + Environment.ProcessorCount + " cores)"; } }

        public static int processorCount { get { return Environment.ProcessorCount; } }

        public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }

        // No graphics device behind this player.
        public static int graphicsMemorySize { get { return 0; } }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string[]> values;
        static string loadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, string[]> Values
        {
            get
            {
                if (values == null || loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = File.Exists(loadedFrom)
                        ? JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(loadedFrom))
                        : new Dictionary<string, string[]>();
                }
                return values;
            }
        }

        static void Set(string key, string type, string value)
        {
            Values[key] = new[] { type, value };
            Save();
        }

        static string Get(string key, string type)
        {
            return Values.TryGetValue(key, out string[] v) && v[0] == type ? v[1] : null;
        }

        public static void SetString(string key, string value) { Set(key, "string", value); }

        public static void SetInt(string key, int value) { Set(key, "int", value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }

        public static void SetFloat(string key, float value) { Set(key, "float", value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }

        public static string GetString(string key) { return GetString(key, ""); }

        public static string GetString(string key, string defaultValue) { return Get(key, "string") ?? defaultValue; }

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static int GetInt(string key, int defaultValue)
        {
            string v = Get(key, "int");
            return v == null ? defaultValue : int.Parse(v, System.Globalization.CultureInfo.InvariantCulture);
        }

        public static float GetFloat(string key) { return GetFloat(key, 0f); }

        public static float GetFloat(string key, float defaultValue)
        {
            string v = Get(key, "float");
            return v == null ? defaultValue : float.Parse(v, System.Globalization.CultureInfo.InvariantCulture);
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static void DeleteKey(string key)
        {
            if (Values.Remove(key)) Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }
    }

    public static class Resources
    {
        static readonly string[] textExtensions = { ".json", ".txt", ".bytes", ".xml", ".csv", ".html", ".htm", ".yaml" };
        static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();

        static string Folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        // The host's prefabs (Unity's are not in the repository): the prefab at that path, or null for a blank one.
        public static Func<string, GameObject> Prefabs;

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        // A text file under Resources/ comes back as a TextAsset; art the repository doesn't hold comes back
        // as a blank placeholder (a GameObject named after the path, or a blank instance of the asked type).
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (loaded.TryGetValue((path, systemTypeInstance), out Object known) && known) return known;
            Object result = null;
            string name = path.Substring(path.LastIndexOf('/') + 1);
            if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
            {
                string file = textExtensions.Select(e => Path.Combine(Folder, path + e)).FirstOrDefault(File.Exists);
                if (file != null) result = new TextAsset(File.ReadAllBytes(file)) { name = name };
            }
            if (result == null)
            {
                if (systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(GameObject))
                    result = (Prefabs == null ? null : Prefabs(path)) ?? new GameObject(name, false);
                else if (typeof(Component).IsAssignableFrom(systemTypeInstance))
                    result = new GameObject(name, false).AddComponentSilently(systemTypeInstance);
                else if (systemTypeInstance == typeof(Texture) || systemTypeInstance == typeof(Texture2D))
                    result = new Texture2D(2, 2) { name = name };
                else if (!systemTypeInstance.IsAbstract && systemTypeInstance != typeof(TextAsset))
                {
                    result = (Object)Activator.CreateInstance(systemTypeInstance, true);
                    result.name = name;
                }
            }
            if (result != null) loaded[(path, systemTypeInstance)] = result;
            return result;
        }
    }

    public static class GUI
    {
        static readonly List<string> queued = new List<string>();
        static List<string> clicks = new List<string>();
        static List<string> drawing = new List<string>();

        // Host API: the labels of the buttons drawn in the last OnGUI pass.
        public static IList<string> ButtonsShown { get; private set; } = new List<string>();

        // Host API: the button with this label reports a click once, in the next OnGUI pass.
        public static void QueueClick(string label) { queued.Add(label); }

        internal static void BeginPass()
        {
            clicks = new List<string>(queued);
            queued.Clear();
            drawing = new List<string>();
        }

        internal static void EndPass()
        {
            ButtonsShown = drawing;
            clicks.Clear();
        }

        public static bool Button(Rect position, string text)
        {
            drawing.Add(text);
            return clicks.Remove(text);
        }

        static readonly Dictionary<string, string> labels = new Dictionary<string, string>();

        // the player shows a label's text when it changes
        public static void Label(Rect position, string text)
        {
            string where = position.x + "," + position.y;
            string shown;
            if (labels.TryGetValue(where, out shown) && shown == text) return;
            labels[where] = text;
            Console.WriteLine("[label] " + text);
        }
    }

    // Java objects exist only on Android; on this desktop player the bridge holds nothing and calls return defaults.
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { }

        public void Call(string methodName, params object[] args) { }

        public ReturnType Call<ReturnType>(string methodName, params object[] args) { return default(ReturnType); }

        public void CallStatic(string methodName, params object[] args) { }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { return default(ReturnType); }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
