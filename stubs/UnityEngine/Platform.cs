// Stand-in for the Unity engine's platform services (Debug, Application, PlayerPrefs, Resources,
// Input, Screen, assets, attributes): plain replacements written for this project from its callers.
// Data goes to a work folder that the host or a test sets (Application.WorkFolder), never the repo.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }
    public enum RuntimePlatform { WindowsEditor, OSXEditor, LinuxPlayer, Android, IPhonePlayer }
    public enum SystemLanguage { Korean, English, Japanese, French, German, Unknown }
    public enum KeyCode { None, Escape, Home, Space, Return, Backspace, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9, UpArrow, DownArrow, LeftArrow, RightArrow, Mouse0 }

    public static class Debug
    {
        public static bool isDebugBuild;
        public static void Log(object message) { Write(LogType.Log, message); }
        /// <summary>
        /// The context object is ignored here and in the other context overloads; Unity uses it to
        /// point at that object from the console entry.
        /// </summary>
        public static void Log(object message, Object context) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogWarning(object message, Object context) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogError(object message, Object context) { Write(LogType.Error, message); }
        public static void LogException(Exception e) { Write(LogType.Exception, e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace, e.StackTrace); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
        public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }
        public static void Assert(bool condition, object message = null) { if (!condition) Write(LogType.Assert, message ?? "Assertion failed"); }
        /// <summary>
        /// An empty body: Unity pauses the editor here, while this stub does nothing.
        /// </summary>
        public static void Break() { }

        static void Write(LogType type, object message, string stack = "")
        {
            string text = message == null ? "Null" : message.ToString();
            Console.WriteLine(type == LogType.Log ? text : "[" + type + "] " + text);
            Application.RaiseLog(text, stack, type);
        }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        /// <summary>A restart drops the handlers of the old run's objects, as a new process would.</summary>
        static Application() { Engine.Resetting += () => logMessageReceived = null; }
        static bool raising;
        /// <summary>A log written inside a log handler is not handed to the handlers again.</summary>
        internal static void RaiseLog(string text, string stack, LogType type)
        {
            if (logMessageReceived == null || raising) return;
            raising = true;
            try { logMessageReceived(text, stack, type); }
            finally { raising = false; }
        }

        /// <summary>The folder that stands for the device's storage; set by the host or a test.</summary>
        public static string WorkFolder = Path.Combine(Path.GetTempPath(), "game-work");
        public static string persistentDataPath { get { Directory.CreateDirectory(WorkFolder); return WorkFolder; } }
        public static string dataPath { get { return Path.Combine(WorkFolder, "Data"); } }
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static SystemLanguage systemLanguage = SystemLanguage.Korean;
        public static int targetFrameRate = -1;
        public static string version = "1.0.0";
        /// <summary>
        /// A plain settable field here, while Unity's isPlaying is a read-only property.
        /// </summary>
        public static bool isPlaying = true;
        /// <summary>
        /// Always false in this stub, whereas Unity reports true when running inside the editor.
        /// </summary>
        public static bool isEditor { get { return false; } }
        public static bool QuitRequested { get; internal set; }
        /// <summary>
        /// Only sets QuitRequested and logs; nothing shuts down, whereas a Unity player exits.
        /// </summary>
        public static void Quit() { QuitRequested = true; Debug.Log("Application.Quit"); }
        /// <summary>
        /// Only logs the address; Unity opens it with the system's handler.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
    }

    /// <summary>Kept in a file in the work folder, so values survive a restart.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null && loadedFrom == FilePath) return values;
                values = new Dictionary<string, string>();
                loadedFrom = FilePath;
                if (File.Exists(FilePath))
                    foreach (var line in File.ReadAllLines(FilePath))
                    {
                        int i = line.IndexOf('\t');
                        if (i > 0) values[Unescape(line.Substring(0, i))] = Unescape(line.Substring(i + 1));
                    }
                return values;
            }
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string s)
        {
            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                char n = s[++i];
                sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
            }
            return sb.ToString();
        }

        public static void Save() { File.WriteAllLines(FilePath, Values.Select(p => Escape(p.Key) + "\t" + Escape(p.Value))); }
        /// <summary>
        /// Every change is written to the file at once, whereas Unity keeps changes in memory until
        /// Save or quit.
        /// </summary>
        static void Set(string key, string value) { Values[key] = value; Save(); }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
        public static void SetFloat(string key, float value) { Set(key, value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
        public static string GetString(string key, string defaultValue = "") { string v; return Values.TryGetValue(key, out v) ? v : defaultValue; }
        /// <summary>
        /// All types share one string store, so GetInt parses whatever was set, including a number
        /// given to SetString; Unity keeps types apart and returns the default there.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) { int r; return int.TryParse(GetString(key, null), out r) ? r : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f)
        {
            float r;
            return float.TryParse(GetString(key, null), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out r) ? r : defaultValue;
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
        /// <summary>
        /// Built from the decoded text as UTF-8, not from the file's raw bytes as in Unity.
        /// </summary>
        public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text ?? ""); } }
        public TextAsset() { }
        public TextAsset(string text) { this.text = text; }
    }

    /// <summary>Art and sound have no content here: a blank placeholder named after its path.</summary>
    public class Texture : Object { public int width, height; }
    public class Texture2D : Texture { public Texture2D() { } public Texture2D(int width, int height) { this.width = width; this.height = height; } }
    public class Sprite : Object { public Texture2D texture = new Texture2D(); public Rect rect; }
    public class Material : Object
    {
        public Color color = Color.white;
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }
        public Vector2 GetTextureOffset(string name) { Vector2 v; offsets.TryGetValue(name, out v); return v; }
    }
    public class Font : Object { }

    /// <summary>Unity's Resources folder: src/Resources, copied beside the program.</summary>
    public static class Resources
    {
        public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static Object Load(string path, Type type)
        {
            if (type == typeof(TextAsset) || type == typeof(Object))
            {
                var file = FindFile(path);
                if (file != null) return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
                if (type == typeof(TextAsset)) return null;
            }
            if (type == typeof(GameObject) || type == typeof(Object))
            {
                var go = Layout.LoadAsset(path);
                if (go != null) return go;
                Engine.CreatingAsset = true;
                // A prefab that can't be found still gives a new empty GameObject named after the
                // path, where Unity returns null.
                try { return new GameObject(Path.GetFileName(path)); }
                finally { Engine.CreatingAsset = false; }
            }
            // Any other type gives a blank instance even when no file exists, where Unity returns
            // null for a missing asset.
            var placeholder = (Object)Activator.CreateInstance(type, true);
            placeholder.name = Path.GetFileName(path);
            return placeholder;
        }

        /// <summary>The objects of a folder, or the blank sprites a sheet ("&lt;path&gt;.sheet": a sprite name a line) holds.</summary>
        public static T[] LoadAll<T>(string path) where T : Object
        {
            var sheet = Path.Combine(Root, path + ".sheet");
            if (File.Exists(sheet) && typeof(T).IsAssignableFrom(typeof(Sprite)))
                return File.ReadAllLines(sheet).Where(l => l.Trim().Length > 0).Select(l => (T)(Object)new Sprite { name = l.Trim(), texture = new Texture2D { name = Path.GetFileName(path) } }).ToArray();
            var dir = Path.Combine(Root, path);
            if (!Directory.Exists(dir)) return new T[0];
            return Directory.GetFiles(dir).Select(f => Path.Combine(path, Path.GetFileNameWithoutExtension(f)))
                .Distinct().Select(p => Load<T>(p)).Where(o => o != null).ToArray();
        }

        static string FindFile(string path)
        {
            var dir = Path.GetDirectoryName(Path.Combine(Root, path));
            if (!Directory.Exists(dir)) return null;
            var stem = Path.GetFileName(path);
            return Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == stem && !f.EndsWith(".layout"));
        }

        /// <summary>
        /// Returns an operation that is already done and unloads nothing; UnloadAsset below is
        /// likewise empty, unlike Unity.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
        public static void UnloadAsset(Object asset) { }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>Keys and touches, set by the host for one frame.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly List<Touch> touches = new List<Touch>();
        public static void PressKey(KeyCode key) { keys.Add(key); }
        /// <summary>
        /// Every touch gets fingerId 0 and phase Began, unlike Unity's tracked fingers that move
        /// through phases.
        /// </summary>
        public static void AddTouch(Vector2 position) { touches.Add(new Touch { position = position, phase = TouchPhase.Began }); }
        internal static void Clear() { keys.Clear(); touches.Clear(); }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
        /// <summary>
        /// Held and just pressed are the same here: a key counts only for the frame the host
        /// pressed it.
        /// </summary>
        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
        /// <summary>
        /// Always false: this stub records no releases, unlike Unity.
        /// </summary>
        public static bool GetKeyUp(KeyCode key) { return false; }
        public static bool anyKey { get { return keys.Count > 0 || touches.Count > 0; } }
        public static bool anyKeyDown { get { return anyKey; } }
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        /// <summary>
        /// The button number is ignored: any touch counts as a press of every button.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return touches.Count > 0; }
        public static Vector3 mousePosition { get { return touches.Count > 0 ? (Vector3)touches[0].position : Vector3.zero; } }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
        public static float dpi = 320f;
    }

    /// <summary>
    /// Fills the references a saved scene or prefab would hold: an unset public or [SerializeField]
    /// field of an engine or UI type gets the child named after the field with that component, or
    /// a blank asset. Fields of the project's own types, arrays and lists are left alone.
    /// </summary>
    public static class SavedReferences
    {
        static readonly string[] engineNamespaces = { "UnityEngine", "UnityEngine.UI", "UnityEngine.Audio", "TMPro" };

        static readonly HashSet<KeyValuePair<Component, string>> keptEmpty = new HashSet<KeyValuePair<Component, string>>();

        /// <summary>A layout says the saved reference is empty ("field=none"): Fill leaves it null.</summary>
        internal static void KeepNone(Component c, string field) { keptEmpty.Add(new KeyValuePair<Component, string>(c, field)); }

        static bool IsEngineType(Type t) { return t.Namespace != null && engineNamespaces.Contains(t.Namespace) && typeof(Object).IsAssignableFrom(t) && !t.IsAbstract; }

        internal static void Fill(Component c)
        {
            if (c.destroyed || c is Transform) return;
            for (var type = c.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
            {
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (f.GetCustomAttribute<NonSerializedAttribute>() != null || f.GetCustomAttribute<HideInInspector>() != null && !IsEngineType(f.FieldType)) continue;
                    if (!IsEngineType(f.FieldType) || f.GetValue(c) as Object || keptEmpty.Remove(new KeyValuePair<Component, string>(c, f.Name))) continue;
                    f.SetValue(c, Make(c, f.Name, f.FieldType));
                }
            }
        }

        static Object Make(Component owner, string fieldName, Type type)
        {
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                var child = owner.transform.Find(fieldName);
                if (child == null)
                {
                    var go = new GameObject(fieldName);
                    go.sceneName = owner.gameObject.sceneName;
                    go.isAsset = owner.gameObject.isAsset;
                    go.transform.SetParent(owner.transform, false);
                    if (owner.transform is RectTransform) go.AddComponent<RectTransform>();
                    child = go.transform;
                }
                if (type == typeof(GameObject)) return child.gameObject;
                if (type == typeof(Transform)) return child;
                return child.gameObject.GetComponent(type) ?? child.gameObject.AddComponent(type);
            }
            var asset = (Object)Activator.CreateInstance(type, true);
            asset.name = fieldName;
            return asset;
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
    }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class TextAreaAttribute : Attribute { public TextAreaAttribute() { } public TextAreaAttribute(int min, int max) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class FormerlySerializedAsAttribute : Attribute { public FormerlySerializedAsAttribute(string oldName) { } }
}

namespace UnityEngine.Scripting
{
    [AttributeUsage(AttributeTargets.All)] public sealed class PreserveAttribute : Attribute { }
}
