// Stand-in for the Unity engine (namespaces UnityEngine and UnityEngine.UI), not the engine itself:
// no rendering, physics or scene files. It holds the members that the game's scripts and the
// console host call, and runs the scripts' messages frame by frame as Unity's player loop does;
// the host builds the scenes in code and registers them here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed, kept;
        public virtual string name { get; set; }

        /// <summary>False for null and for destroyed objects, as in Unity.</summary>
        public static implicit operator bool(Object o) => o is not null && !(o is Component c ? c.gameObject : o).destroyed;

        public static void DontDestroyOnLoad(Object target) => (target as GameObject ?? ((Component)target).gameObject).kept = true;

        public static T[] FindObjectsOfType<T>() where T : Component =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    /// <summary>foreach gives the direct children.</summary>
    public class Transform : Component, IEnumerable
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 position;

        public Transform parent
        {
            get => parentTransform;
            set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
        }

        public IEnumerator GetEnumerator() => children.GetEnumerator();
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;
        /// <summary>
        /// In this stub StartCoroutine returns nothing, unlike Unity, where it returns a Coroutine
        /// that can be stopped or yielded on.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public static void print(object message) => Debug.Log(message);
    }

    public class Sprite : Object { }
    public class TextAsset : Object { public string text; }
    public class CanvasGroup : Component { public float alpha = 1; }

    public class AudioSource : Component
    {
        public float volume = 1;
        public bool loop;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Play and Stop only set isPlaying, with no sound. isPlaying stays true until Stop is
        /// called, unlike Unity, where it turns false once a clip that doesn't loop has finished.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color grey => new Color(0.5f, 0.5f, 0.5f);
        public override string ToString() => FormattableString.Invariant($"RGBA({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})");
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        /// <summary>Moves at most maxDistanceDelta, landing exactly on target when it is that close.</summary>
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
            float distance = MathF.Sqrt(dx * dx + dy * dy + dz * dz);
            if (distance <= maxDistanceDelta) return target;
            float step = maxDistanceDelta / distance;
            return new Vector3(current.x + dx * step, current.y + dy * step, current.z + dz * step);
        }

        /// <summary>Approximate, as Unity's.</summary>
        public static bool operator ==(Vector3 a, Vector3 b) =>
            (a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z) < 1e-10f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object other) => other is Vector3 v && this == v;
        /// <summary>
        /// Every vector hashes to 0 in this stub, unlike Unity, where the hash comes from the
        /// components. Vector3 keys in a hash set or dictionary all land in one bucket.
        /// </summary>
        public override int GetHashCode() => 0;
        public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
    }

    public class HideInInspector : Attribute { }

    public enum KeyCode { Escape }
    public enum SystemLanguage { English, French, Russian, Turkish, Unknown }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// deltaTime is always FrameTime times timeScale, 1/60 s at scale 1 and 0 when paused,
        /// unlike Unity, where it follows the measured length of each frame.
        /// </summary>
        public static float deltaTime => Engine.FrameTime * timeScale;
    }

    public static class Input
    {
        public static bool GetKeyUp(KeyCode key) => Engine.keyUp == key;
    }

    public static class Debug
    {
        /// <summary>The engine's log, on standard error, so standard output stays the screen.</summary>
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Resources
    {
        /// <summary>
        /// This stub only reads Resources/&lt;path&gt;.txt beside the program and always returns a
        /// TextAsset. A missing file throws an IO exception from File.ReadAllText, unlike Unity,
        /// which loads any asset type and returns null when none is found.
        /// </summary>
        public static Object Load(string path) =>
            new TextAsset { text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt")) };
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName => Engine.scenes[loadedLevel].name;

        /// <summary>From the current UI culture's language; one not in the enum gives Unknown.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo culture = CultureInfo.CurrentUICulture;
                if (!culture.IsNeutralCulture) culture = culture.Parent;
                return Enum.TryParse(culture.EnglishName, out SystemLanguage language) ? language : SystemLanguage.Unknown;
            }
        }

        /// <summary>The load happens at the end of the frame.</summary>
        public static void LoadLevel(int index)
        {
            if (index >= 0 && index < Engine.scenes.Count) Engine.pendingLoad = index;
            else Debug.Log("Scene " + index + " couldn't be loaded: it is not in the build");
        }

        public static void LoadLevel(string name)
        {
            int index = Engine.scenes.FindIndex(scene => scene.name == name);
            if (index >= 0) Engine.pendingLoad = index;
            else Debug.Log("Scene '" + name + "' couldn't be loaded: it is not in the build");
        }

        /// <summary>
        /// This stub writes the address to standard output, the console screen, instead of opening
        /// it in a browser as Unity does.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("open URL " + url);
    }

    /// <summary>Kept in a plain text file of key=value lines, written on each change.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string file;

        /// <summary>
        /// This stub needs Open before the first SetString, because SetString rewrites the named
        /// file. With no path set, File.WriteAllLines throws ArgumentNullException, unlike Unity's
        /// PlayerPrefs, which needs no setup.
        /// </summary>
        public static void Open(string path)
        {
            file = path;
            values.Clear();
            if (File.Exists(path))
                foreach (string line in File.ReadAllLines(path))
                    if (line.IndexOf('=') > 0) values[line[..line.IndexOf('=')]] = line[(line.IndexOf('=') + 1)..];
        }

        public static string GetString(string key) => values.TryGetValue(key, out string value) ? value : "";
        public static int GetInt(string key) => int.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value) ? value : 0;
        public static void SetInt(string key, int value) => SetString(key, value.ToString(CultureInfo.InvariantCulture));

        public static void SetString(string key, string value)
        {
            values[key] = value;
            File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    /// <summary>
    /// The player loop, driven by the host: it registers the scenes' builders, loads the first
    /// scene and runs frames of 1/60 s of simulated time.
    /// </summary>
    public static class Engine
    {
        class Routine { public MonoBehaviour owner; public IEnumerator body; public float resumeAt; }

        public const float FrameTime = 1 / 60f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<Routine> routines = new List<Routine>();
        static float scaledTime;
        internal static int? pendingLoad;
        internal static KeyCode? keyUp;

        /// <summary>Counts scene loads, so the host knows when the whole screen is new.</summary>
        public static int loads { get; private set; }

        /// <summary>Destroys every object and forgets the scenes: a new start of the program.</summary>
        public static void Clear()
        {
            objects.ForEach(o => o.destroyed = true);
            objects.Clear();
            scenes.Clear();
            routines.Clear();
            pendingLoad = null;
            keyUp = null;
            Time.timeScale = 1;
        }

        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        /// <summary>Lets go of a key: GetKeyUp is true during the next frame.</summary>
        public static void ReleaseKey(KeyCode key) => keyUp = key;

        /// <summary>
        /// Destroys what DontDestroyOnLoad did not keep, builds the scene, wakes its scripts and tells
        /// the survivors.
        /// </summary>
        public static void Load(int index)
        {
            objects.Where(o => !o.kept).ToList().ForEach(o => { o.destroyed = true; objects.Remove(o); });
            routines.RemoveAll(routine => !routine.owner);
            MonoBehaviour[] survivors = Object.FindObjectsOfType<MonoBehaviour>();
            Application.loadedLevel = index;
            loads++;
            scenes[index].build();
            Awake();
            foreach (MonoBehaviour behaviour in survivors) Send(behaviour, "OnLevelWasLoaded", index);
        }

        /// <summary>Start and Update, then coroutines, then a scene load asked for during the frame.</summary>
        public static void Frame()
        {
            scaledTime += Time.deltaTime;
            Awake();
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
                if (!behaviour.started) { behaviour.started = true; Send(behaviour, "Start"); }
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
                if (behaviour.started && behaviour) Send(behaviour, "Update");
            foreach (Routine routine in routines.ToList())
                if (scaledTime >= routine.resumeAt) Step(routine);
            keyUp = null;
            if (pendingLoad is int index) { pendingLoad = null; Load(index); }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine)
        {
            if (!routine.owner || !routine.body.MoveNext()) routines.Remove(routine);
            else routine.resumeAt = scaledTime + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
        }

        static void Awake()
        {
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
                if (!behaviour.awoken) { behaviour.awoken = true; Send(behaviour, "Awake"); }
        }

        /// <summary>Calls a message method, private or public, where the script has one.</summary>
        static void Send(MonoBehaviour behaviour, string message, params object[] arguments) =>
            behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; public Color color = new Color(1, 1, 1); }
    public class Image : Component { public Sprite sprite; public Color color = new Color(1, 1, 1); }
}
