// Stand-in for Unity's static services: Time, Debug, Application, Screen, Input, Cursor, Graphics
// and SceneManager (Resources is in Resources.cs). Time and Input advance once a frame
// (Engine.Frame); the host feeds keys and scene builders; drawing calls are no-ops.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        /// <summary>Seconds of game time that one frame lasts; the host may change it.</summary>
        public static float frameLength = 1f / 60f;
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        /// <summary>
        /// Unlike Unity, which smooths deltaTime over recent frames, this stub returns the
        /// unsmoothed value.
        /// </summary>
        public static float smoothDeltaTime { get { return deltaTime; } }
        public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
        public static int frameCount { get; private set; }
        /// <summary>
        /// Each frame lasts exactly frameLength of game time here, whereas Unity measures deltaTime
        /// from the real frame duration scaled by timeScale.
        /// </summary>
        internal static void Advance() { deltaTime = frameLength; time += frameLength; frameCount++; }
    }

    /// <summary>
    /// Unity's Random offers Range, value and more; this stub has no members.
    /// </summary>
    public static class Random { }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        public static void Log(object message) { Write(Convert.ToString(message), "", LogType.Log); }
        public static void LogWarning(object message) { Write(Convert.ToString(message), "", LogType.Warning); }
        public static void LogError(object message) { Write(Convert.ToString(message), "", LogType.Error); }
        public static void LogException(Exception e) { Write(e.GetType().Name + ": " + e.Message, e.StackTrace ?? "", LogType.Exception); }
        static void Write(string message, string stack, LogType type)
        {
            Console.WriteLine(type == LogType.Log ? message : type + ": " + message + (stack.Length > 0 ? "\n" + stack : ""));
            Application.Logged(message, stack, type);
        }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        internal static void Logged(string condition, string stack, LogType type) { logMessageReceived?.Invoke(condition, stack, type); }
        /// <summary>The folder for saves; the host may point it elsewhere.</summary>
        public static string persistentDataPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "persistent");
        public static int targetFrameRate { get; set; } = -1;
        public static bool isQuitting { get; internal set; }
        /// <summary>
        /// Quit only sets a flag here, while Unity's player closes the application.
        /// </summary>
        public static void Quit() { isQuitting = true; }
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public static class Screen
    {
        /// <summary>
        /// These setters are public in this stub; in Unity, Screen.width and height are read-only
        /// and change only through SetResolution.
        /// </summary>
        public static int width { get; set; } = 1024;
        public static int height { get; set; } = 768;
        static string ModeFile { get { return Path.Combine(Application.persistentDataPath, "screen.txt"); } }
        /// <summary>As Unity's player does, the window mode is kept for the next start.</summary>
        public static bool fullScreen
        {
            get { return File.Exists(ModeFile) && File.ReadAllText(ModeFile) == "full screen"; }
            set { Directory.CreateDirectory(Application.persistentDataPath); File.WriteAllText(ModeFile, value ? "full screen" : "window"); }
        }
        public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
    }

    public enum KeyCode
    {
        None, Return, Escape, UpArrow, DownArrow, RightArrow, LeftArrow, RightAlt, LeftAlt,
        Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Mouse0
    }

    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
        static readonly HashSet<string> pressing = new HashSet<string>(), releasing = new HashSet<string>();
        public static Vector3 mousePosition { get; set; }
        public static bool multiTouchEnabled { get; set; }
        public static bool anyKey { get { return held.Count > 0; } }

        /// <summary>The host presses or releases a key, by KeyCode name or Unity key name ("1"); it counts from the next frame.</summary>
        public static void SetKey(string key, bool pressed) { (pressed ? pressing : releasing).Add(key); }
        public static void SetKey(KeyCode key, bool pressed) { SetKey(key.ToString(), pressed); }
        internal static void NextFrame()
        {
            down.Clear(); up.Clear();
            foreach (var k in pressing) if (held.Add(k)) down.Add(k);
            foreach (var k in releasing) if (held.Remove(k)) up.Add(k);
            pressing.Clear(); releasing.Clear();
        }

        public static bool GetKey(KeyCode key) { return held.Contains(key.ToString()); }
        /// <summary>
        /// An unknown key name gives false in this stub, unlike Unity, which throws an
        /// ArgumentException.
        /// </summary>
        public static bool GetKey(string name) { return held.Contains(name); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key.ToString()); }
        public static bool GetKeyDown(string name) { return down.Contains(name); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key.ToString()); }
        public static bool GetKeyUp(string name) { return up.Contains(name); }
    }

    public enum CursorMode { Auto }

    public static class Cursor
    {
        public static Texture2D current { get; private set; }
        /// <summary>
        /// The hotspot and mode are ignored here, while Unity uses the hotspot as the click point
        /// of the cursor image.
        /// </summary>
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode mode) { current = texture; }
    }

    public static class Graphics
    {
        /// <summary>
        /// This stub draws nothing, unlike Unity, which draws the mesh immediately with the current
        /// material pass.
        /// </summary>
        public static void DrawMeshNow(Mesh mesh, Matrix4x4 matrix) { }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool allowSceneActivation { get; set; } = true;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    /// <summary>Copies a component's serialized fields to its clone, pointing references inside the copied tree at the copies.</summary>
    static class Serializer
    {
        internal static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            for (var t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (Serialized(f)) f.SetValue(dst, Copy(f.GetValue(src), map));
        }
        internal static bool Serialized(FieldInfo f)
        {
            return !f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !typeof(Delegate).IsAssignableFrom(f.FieldType);
        }
        static object Copy(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var c) ? c : o;
                case string s: return s;
                case Array a:
                    var arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) arr.SetValue(Copy(a.GetValue(i), map), i);
                    return arr;
            }
            var type = value.GetType();
            if (type.IsPrimitive || type.IsEnum) return value;
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (System.Collections.IList)Activator.CreateInstance(type);
                foreach (var item in (System.Collections.IList)value) list.Add(Copy(item, map));
                return list;
            }
            if (!type.IsSerializable || type.Namespace == "UnityEngine") return value;
            var copy = Activator.CreateInstance(type, true);
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (Serialized(f)) f.SetValue(copy, Copy(f.GetValue(value), map));
            return copy;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    /// <summary>Loads scenes by build index: the host sets Builder, which creates a scene's objects; a load takes effect at the next frame.</summary>
    public static class SceneManager
    {
        public static Action<int> Builder;
        static int active = -1;
        static readonly List<(int index, AsyncOperation op)> pending = new List<(int, AsyncOperation)>();

        public static Scene GetActiveScene() { return new Scene { buildIndex = active }; }
        public static void LoadScene(int index) { pending.Add((index, new AsyncOperation())); }
        public static AsyncOperation LoadSceneAsync(int index)
        {
            var op = new AsyncOperation();
            pending.Add((index, op));
            return op;
        }

        internal static void Update()
        {
            foreach (var p in pending.ToArray())
            {
                p.op.progress = 0.9f;
                if (!p.op.allowSceneActivation) continue;
                pending.Remove(p);
                Engine.ClearScene();
                active = p.index;
                Builder?.Invoke(p.index);
                p.op.progress = 1f;
                p.op.isDone = true;
            }
        }
    }
}
