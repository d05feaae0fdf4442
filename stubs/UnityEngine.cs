// Stand-in for the Unity engine (UnityEngine): a plain, non-drawing player loop with GameObject,
// Component/MonoBehaviour life cycle, coroutines, Time, Debug, PlayerPrefs, Application,
// Resources and Gizmos, so that the game's scripts build and run on .NET. Only called members.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform { WindowsEditor, OSXEditor, LinuxEditor, WindowsPlayer, OSXPlayer, LinuxPlayer, Android, IPhonePlayer }

    public enum SystemLanguage { Chinese, English, French, German, Japanese, Korean, Portuguese, Russian, Spanish, ChineseSimplified, ChineseTraditional, Unknown }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    /// <summary>The host's frame loop: Unity's player loop, driven by example/ and the tests.</summary>
    public static class EngineLoop
    {
        static readonly ConcurrentQueue<Action> pending = new ConcurrentQueue<Action>();

        /// <summary>Hands an action from another thread to the next frame, as Unity's main thread.</summary>
        public static void Post(Action action) { pending.Enqueue(action); }

        /// <summary>Runs one frame of dt seconds: queued callbacks, Start, Update, coroutines, LateUpdate.</summary>
        public static void RunFrame(float dt = 1f / 60f)
        {
            Time.deltaTime = dt;
            Time.time += dt;
            while (pending.TryDequeue(out var action)) Guard(action);
            var live = GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (var b in live.Where(b => b.isActiveAndEnabled && b.awoken && !b.started))
            {
                b.started = true;
                b.Send("Start");
            }
            foreach (var b in live.Where(b => b.isActiveAndEnabled && b.started)) b.Send("Update");
            foreach (var b in live) b.StepCoroutines();
            foreach (var b in live.Where(b => b.isActiveAndEnabled && b.started)) b.Send("LateUpdate");
        }

        /// <summary>Runs frames for the given game time.</summary>
        public static void Run(float seconds, float dt = 1f / 60f)
        {
            for (float t = 0; t < seconds; t += dt) RunFrame(dt);
        }

        /// <summary>Unloads the scene: destroys every object, as loading a new scene does.</summary>
        public static void Clear()
        {
            foreach (var go in GameObject.all.ToList()) go.DestroyAll();
            while (pending.TryDequeue(out _)) { }
        }

        /// <summary>The player's own events: it gains or loses focus, is paused or resumed, quits.</summary>
        public static void Focus(bool focused) => Broadcast("OnApplicationFocus", focused);
        public static void Pause(bool paused) => Broadcast("OnApplicationPause", paused);
        public static void Quit() => Broadcast("OnApplicationQuit");

        /// <summary>What the editor's Scene view does on repaint: calls OnDrawGizmos.</summary>
        public static void DrawGizmos() => Broadcast("OnDrawGizmos");

        static void Broadcast(string message, params object[] args)
        {
            foreach (var b in GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList()) b.Send(message, args);
        }

        internal static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }

    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        /// <summary>
        /// Takes effect at once: OnDisable and OnDestroy run and the object leaves GameObject.all
        /// inside this call, unlike Unity, which delays destruction until after the current Update
        /// loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go) go.DestroyAll();
            else if (obj is Component c) c.gameObject.Remove(c);
        }

        /// <summary>
        /// Gives just the name, or the type name when the name is null, unlike Unity, which adds
        /// the type in parentheses.
        /// </summary>
        public override string ToString() => name ?? GetType().Name;
    }

    public partial class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject() : this("GameObject") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.Attach(this);
            components.Add(transform);
            all.Add(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.Attach(this);
            components.Add(c);
            if (c is MonoBehaviour b && activeInHierarchy) b.Wake();
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            // Only this object's own behaviours get OnEnable or OnDisable; children go active or
            // inactive through activeInHierarchy without either message, unlike Unity, which sends
            // them down the hierarchy.
            var before = components.OfType<MonoBehaviour>().Where(b => b.isActiveAndEnabled).ToList();
            activeSelf = value;
            if (value) { foreach (var b in components.OfType<MonoBehaviour>().ToList()) b.Wake(); }
            else { foreach (var b in before) { b.Send("OnDisable"); b.coroutines.Clear(); } }
        }

        internal void Remove(Component c)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour b)
            {
                if (b.isActiveAndEnabled) b.Send("OnDisable");
                b.coroutines.Clear();
                // Sent even to a behaviour whose Awake never ran, unlike Unity, which calls
                // OnDestroy only on objects that were once active.
                b.Send("OnDestroy");
            }
            c.destroyed = true;
            components.Remove(c);
        }

        internal void DestroyAll()
        {
            foreach (var child in transform.children.ToList()) child.gameObject.DestroyAll();
            foreach (var c in components.ToList()) Remove(c);
            destroyed = true;
            all.Remove(this);
        }
    }

    public partial class Component : Object
    {
        public GameObject gameObject { get; private set; }
        public Transform transform => gameObject.transform;

        internal void Attach(GameObject go) { gameObject = go; name = go.name; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public partial class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition { get; set; }
        /// <summary>
        /// Kept as set, so -90 reads back as -90, unlike Unity, which stores a rotation and returns
        /// angles from 0 to 360 (270 here).
        /// </summary>
        public Vector3 localEulerAngles { get; set; }
        public Vector3 position
        {
            // A plain sum of local positions up the parents that ignores their rotation and scale,
            // which Unity applies.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
        public int childCount => children.Count;

        public void SetParent(Transform p)
        {
            var world = position;
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            position = world;
        }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool isActiveAndEnabled => _enabled && !destroyed && gameObject.activeInHierarchy;

        public bool enabled
        {
            get => _enabled;
            set
            {
                if (value == _enabled) return;
                bool was = isActiveAndEnabled;
                _enabled = value;
                if (this is MonoBehaviour b && was != isActiveAndEnabled) { if (value) b.Wake(); else b.Send("OnDisable"); }
            }
        }
    }

    public partial class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal bool started, awoken;

        /// <summary>Awake once, when the object is first active (an inactive object waits), then OnEnable.</summary>
        internal void Wake()
        {
            if (!awoken) { awoken = true; Send("Awake"); }
            if (isActiveAndEnabled) Send("OnEnable");
        }

        /// <summary>Calls a Unity message (Awake, Update, ...) the way the engine does: by name, any access.</summary>
        internal void Send(string message, params object[] args)
        {
            var key = (GetType(), message);
            if (!messages.TryGetValue(key, out var m))
            {
                for (var t = GetType(); m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Array.ConvertAll(args, a => a.GetType()), null);
                messages[key] = m;
            }
            if (m != null) EngineLoop.Guard(() =>
            {
                try { m.Invoke(this, args); }
                catch (TargetInvocationException e) { throw e.InnerException; }
            });
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // Starts even on an inactive object, unlike Unity, which refuses with an error when
            // the object is inactive.
            var c = new Coroutine(routine);
            coroutines.Add(c);
            c.Step();
            return c;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine == null) return;
            routine.done = true;
            coroutines.Remove(routine);
        }

        internal void StepCoroutines()
        {
            foreach (var c in coroutines.ToList())
            {
                // A disabled behaviour's coroutines pause here and go on when it is enabled again,
                // unlike Unity, where disabling a behaviour leaves its coroutines running.
                if (!isActiveAndEnabled) break;
                if (!c.done) EngineLoop.Guard(c.Step);
                if (c.done) coroutines.Remove(c);
            }
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        readonly IEnumerator routine;
        internal bool done;

        internal Coroutine(IEnumerator routine) { this.routine = routine; }

        /// <summary>Resumes the routine; what it yields waits a frame.</summary>
        internal void Step()
        {
            // Any yielded value waits only until the next frame, so yielding a Coroutine does not
            // wait for that coroutine to finish as it would in Unity.
            try { done = !routine.MoveNext(); }
            catch { done = true; throw; }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; } = 1f / 60f;
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Write(LogType.Log, message);
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogError(object message) => Write(LogType.Error, message);
        public static void LogException(Exception e) => Write(LogType.Exception, e);

        static void Write(LogType type, object message)
        {
            string text = message?.ToString() ?? "Null";
            Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
            Application.Report(text, type);
        }
    }

    public static partial class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        /// <summary>
        /// The stack trace is always empty here, while Unity passes one.
        /// </summary>
        internal static void Report(string text, LogType type) => logMessageReceived?.Invoke(text, "", type);

        /// <summary>The desktop player: Android-only branches are skipped.</summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

        /// <summary>
        /// A fixed value, unlike Unity, which returns the version set in the project's settings.
        /// </summary>
        public static string version => "1.0";

        /// <summary>GAME_PERSISTENT_DATA moves it; by default a folder under the user's local data.</summary>
        public static string persistentDataPath
        {
            get
            {
                var path = Environment.GetEnvironmentVariable("GAME_PERSISTENT_DATA");
                if (string.IsNullOrEmpty(path)) path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Game");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>The language of the current UI culture, English where the enum has no such name.</summary>
        public static SystemLanguage systemLanguage =>
            Enum.TryParse(System.Globalization.CultureInfo.CurrentUICulture.Parent.EnglishName.Split(' ')[0], out SystemLanguage l) ? l : SystemLanguage.English;
    }

    /// <summary>Key-value settings kept in PlayerPrefs.json under persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        static string File => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Dictionary<string, string> Load() =>
            System.IO.File.Exists(File) ? JsonSerializer.Deserialize<Dictionary<string, string>>(System.IO.File.ReadAllText(File)) : new Dictionary<string, string>();

        public static string GetString(string key, string defaultValue = "") => Load().TryGetValue(key, out var v) ? v : defaultValue;

        public static void SetString(string key, string value)
        {
            var all = Load();
            all[key] = value;
            // Every change rewrites the file at once, unlike Unity, which writes preferences on
            // quit or on PlayerPrefs.Save.
            System.IO.File.WriteAllText(File, JsonSerializer.Serialize(all));
        }

        public static void DeleteKey(string key)
        {
            var all = Load();
            if (all.Remove(key)) System.IO.File.WriteAllText(File, JsonSerializer.Serialize(all));
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    /// <summary>Loads assets from the Resources folder copied beside the program, by path without extension.</summary>
    public static partial class Resources
    {
        internal static string Find(string path)
        {
            var full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            var dir = Path.GetDirectoryName(full);
            return Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(full) + ".*").FirstOrDefault() : null;
        }

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path, Type type)
        {
            var file = Find(path);
            if (type != typeof(TextAsset) && type != typeof(Object)) return LoadOther(file ?? path, type);
            return file == null ? null : new TextAsset { name = Path.GetFileName(path), text = System.IO.File.ReadAllText(file) };
        }

        static partial void LoadAsset(string file, Type type, ref Object asset);

        static Object LoadOther(string file, Type type)
        {
            Object asset = null;
            LoadAsset(file, type, ref asset);
            return asset;
        }
    }

    /// <summary>Nothing is drawn: each drawing call logs what it would draw.</summary>
    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;

        public static void DrawSphere(Vector3 center, float radius) => Debug.Log($"Gizmos.DrawSphere center={center} radius={radius} color={color}");
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        public static float Clamp01(float value) => Clamp(value, 0f, 1f);
        public static float Abs(float f) => Math.Abs(f);
    }

    public partial struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 Lerp(Vector2 a, Vector2 b, float t) => new Vector2(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t));
        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    public partial struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public partial struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color blue => new Color(0, 0, 1);
        public static Color white => new Color(1, 1, 1);
        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
        public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
    }

    public partial struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static implicit operator Color32(Color c) =>
            new Color32((byte)Math.Round(Mathf.Clamp01(c.r) * 255), (byte)Math.Round(Mathf.Clamp01(c.g) * 255), (byte)Math.Round(Mathf.Clamp01(c.b) * 255), (byte)Math.Round(Mathf.Clamp01(c.a) * 255));
    }

    /// <summary>Stands in for the Android device's Java bridge: each call is logged with its arguments.</summary>
    public class AndroidJavaObject
    {
        protected readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            Debug.Log($"AndroidJavaObject new {className}({string.Join(", ", args)})");
        }

        public void Call(string method, params object[] args) => Debug.Log($"AndroidJava {className}.{method}({string.Join(", ", args)})");

        public T Call<T>(string method, params object[] args) => Returns<T>(method, args);

        public T CallStatic<T>(string method, params object[] args) => Returns<T>(method, args);

        public T GetStatic<T>(string field) => Returns<T>(field, new object[0]);

        /// <summary>A call that must return an object returns one the caller can go on with.</summary>
        T Returns<T>(string method, object[] args)
        {
            Call(method, args);
            // Any other return type gives its default (null, 0 or false) rather than a value from
            // Java.
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + method) : default;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
    public partial class Graphic : UnityEngine.EventSystems.UIBehaviour { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}
