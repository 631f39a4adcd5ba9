// Stand-in for the Unity engine: the player loop, scene loading and the host's controls (a frame
// run, a scene built, a key held, a collision delivered). Unity cannot run on these machines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>What Unity itself does between the scripts' calls. The host drives it.</summary>
    public static class Engine
    {
        /// <summary>Real time that one frame stands for.</summary>
        public const float FrameLength = 0.02f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object obj, double due)> destroyQueue = new List<(Object, double)>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly Dictionary<string, (int index, Action build)> scenes = new Dictionary<string, (int, Action)>();
        internal static double clock;
        internal static int frame;
        internal static bool loading;
        static object pendingScene;

        /// <summary>What was played or set for the screen since it was last shown.</summary>
        public static readonly List<string> Events = new List<string>();
        /// <summary>Where Debug.Log lines go.</summary>
        public static Action<string> Output;
        public static bool QuitRequested;

        internal sealed class Invocation
        {
            internal readonly MonoBehaviour target;
            internal readonly string method;
            internal double due;
            internal readonly double repeat;
            internal Invocation(MonoBehaviour target, string method, double due, double repeat)
            {
                this.target = target; this.method = method; this.due = due; this.repeat = repeat;
            }
        }

        /// <summary>Every object of the loaded scenes, in the order they were made.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        public static void RegisterScene(string name, int buildIndex, Action build) => scenes[name] = (buildIndex, build);

        /// <summary>Forgets every object, timer and saved preference read so far, as a new start of the program.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) go.Remove();
            objects.Clear(); destroyQueue.Clear(); coroutines.Clear(); invokes.Clear();
            Events.Clear(); GUI.boxes.Clear(); Input.Clear();
            SimpleGesture.callbacks.Clear();
            PlayerPrefs.Forget();
            Time.timeScale = 1; Time.deltaTime = 0; clock = 0; frame = 0;
            pendingScene = null; QuitRequested = false;
            SceneManager.active = new Scene("", -1);
            AudioListener.volume = 1;
        }

        internal static void RequestScene(object scene) => pendingScene = scene;

        /// <summary>Loads a scene now: what is not kept goes, and the scene's objects are built.</summary>
        public static void LoadScene(object scene)
        {
            pendingScene = null;
            foreach (GameObject go in objects.ToArray())
                if (!go.transform.root.gameObject.kept) go.Remove();
            coroutines.RemoveAll(c => c.owner == null);
            invokes.RemoveAll(i => i.target == null);
            var entry = scene is int index
                ? scenes.FirstOrDefault(s => s.Value.index == index)
                : scenes.FirstOrDefault(s => s.Key == (string)scene);
            // An unregistered scene still becomes the active scene here, empty and with a logged
            // message. Unity instead reports an error and does not load a scene that is not in the
            // build settings.
            if (entry.Key == null)
            {
                SceneManager.active = new Scene(scene as string ?? "", scene is int i ? i : -1);
                Debug.Log("Scene " + scene + " is not part of this source: an empty scene is loaded.");
                return;
            }
            SceneManager.active = new Scene(entry.Key, entry.Value.index);
            loading = true;
            int first = objects.Count;
            try { entry.Value.build(); }
            finally { loading = false; }
            foreach (GameObject go in objects.Skip(first).ToArray()) go.AwakeAll();
        }

        /// <summary>Runs one frame: Start, Update, invokes, coroutines, LateUpdate, OnGUI, then destroys and scene loads;
        /// a scene loaded here runs its first frame before the host goes on, as no input reaches it before that in Unity.</summary>
        public static void Frame()
        {
            frame++;
            // Every frame counts as exactly 0.02 s of unscaled time, whatever time really passes.
            // Unity measures the real time between frames, so timers driven by unscaledDeltaTime,
            // such as TimerCH, advance by frame count here.
            Time.unscaledDeltaTime = FrameLength;
            Time.deltaTime = FrameLength * Time.timeScale;
            clock += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours())
            {
                if (!b.Runs || b.started) continue;
                b.Wake();
                b.started = true;
                Send(b, "Start");
            }
            foreach (MonoBehaviour b in Behaviours()) if (b.started && b.Runs) Send(b, "Update");
            foreach (Invocation inv in invokes.Where(i => clock >= i.due - 1e-9).ToArray())
            {
                if (inv.repeat < 0 || inv.target == null) invokes.Remove(inv); else inv.due += inv.repeat;
                if (inv.target != null) Call(inv.target, FindMethod(inv.target.GetType(), inv.method), null);
            }
            foreach (Coroutine co in coroutines.ToArray())
                if (!co.stopped && co.owner != null && frame >= co.wakeFrame && clock >= co.wakeAt - 1e-9) Step(co);
            coroutines.RemoveAll(c => c.stopped || c.owner == null);
            foreach (MonoBehaviour b in Behaviours()) if (b.started && b.Runs) Send(b, "LateUpdate");
            GUI.boxes.Clear();
            foreach (MonoBehaviour b in Behaviours()) if (b.started && b.Runs) Send(b, "OnGUI");
            foreach (var d in destroyQueue.Where(d => d.due <= clock + 1e-9).ToArray())
            {
                destroyQueue.Remove(d);
                d.obj.Remove();
            }
            Input.EndFrame();
            if (pendingScene == null) return;
            LoadScene(pendingScene);
            Frame();
        }

        /// <summary>Calls OnApplicationQuit on every script and saves PlayerPrefs, as Unity does on quit.</summary>
        public static void Quit()
        {
            foreach (MonoBehaviour b in Behaviours()) Send(b, "OnApplicationQuit");
            PlayerPrefs.Save();
        }

        /// <summary>Delivers a collision with an object of this name and tag to the scripts on target.</summary>
        public static void Collide(GameObject target, string name, string tag, bool enter)
        {
            var other = new GameObject(name) { tag = tag ?? "Untagged" }.LeaveScene();
            var collision = new Collision { gameObject = other };
            foreach (Component c in target.components.ToArray())
                if (c is MonoBehaviour b && b.Runs) Send(b, enter ? "OnCollisionEnter" : "OnCollisionExit", collision);
        }

        internal static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.ToArray().SelectMany(o => o.components.ToArray()).OfType<MonoBehaviour>();

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo found)) methods[(type, name)] = found = Lookup(type, name);
            return found;
        }

        static MethodInfo Lookup(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (m != null) return m;
            }
            return null;
        }

        /// <summary>Calls a message method if the script has one; an exception is logged and the game goes on.</summary>
        public static void Send(MonoBehaviour b, string message, params object[] args)
        {
            MethodInfo m = FindMethod(b.GetType(), message);
            if (m != null) Call(b, m, m.GetParameters().Length == 0 ? null : args);
        }

        static void Call(object target, MethodInfo m, object[] args)
        {
            if (m == null) return;
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { LogException(e.InnerException); }
        }

        public static void LogException(Exception e) => Debug.LogError(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());

        internal static void Step(Coroutine co)
        {
            if (co.stopped || co.owner == null || !co.owner.gameObject.activeInHierarchy) { co.stopped = true; return; }
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { LogException(e); more = false; }
            if (!more) { co.stopped = true; return; }
            co.wakeFrame = frame + 1;
            // Only WaitForSeconds delays a coroutine by time. Any other yielded value, including
            // WaitForFixedUpdate, resumes it on the next frame, because no physics step exists
            // here.
            co.wakeAt = co.routine.Current is WaitForSeconds w ? clock + w.seconds : clock;
        }

        internal static void Record(string what) => Events.Add(what);
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Write("" + message);
        public static void LogError(object message) => Write("Error: " + message);
        static void Write(string line) => Engine.Output?.Invoke(line);
    }

    public static class Application
    {
        /// <summary>
        /// Only raises a flag for the host. In a built Unity player, Application.Quit closes the
        /// application.
        /// </summary>
        public static void Quit() => Engine.QuitRequested = true;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
    }

    /// <summary>Kept in a plain text file of key=value lines: the one PLAYERPREFS names, else PlayerPrefs.txt.</summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// Only int values exist in this stub, read lazily from a key=value text file on first
        /// access. Unity PlayerPrefs also stores floats and strings, in platform storage.
        /// </summary>
        static Dictionary<string, int> values;
        static bool dirty;

        static string Path => Environment.GetEnvironmentVariable("PLAYERPREFS") is string p && p != "" ? p : "PlayerPrefs.txt";

        static Dictionary<string, int> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, int>();
                if (System.IO.File.Exists(Path))
                    foreach (string line in System.IO.File.ReadAllLines(Path))
                    {
                        int eq = line.LastIndexOf('=');
                        if (eq > 0 && int.TryParse(line.Substring(eq + 1), out int v)) values[line.Substring(0, eq)] = v;
                    }
                return values;
            }
        }

        internal static void Forget() { values = null; dirty = false; }

        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out int v) ? v : defaultValue;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void SetInt(string key, int value)
        {
            if (Values.TryGetValue(key, out int old) && old == value) return;
            Values[key] = value;
            dirty = true;
        }
        public static void DeleteKey(string key) => dirty |= Values.Remove(key);
        public static void Save()
        {
            if (!dirty) return;
            System.IO.File.WriteAllLines(Path, Values.Select(kv => kv.Key + "=" + kv.Value));
            dirty = false;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; }
        public int buildIndex { get; }
        public Scene(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }
    }

    public static class SceneManager
    {
        internal static Scene active = new Scene("", -1);
        public static Scene GetActiveScene() => active;
        public static void LoadScene(string sceneName) => Engine.RequestScene(sceneName);
        public static void LoadScene(int sceneBuildIndex) => Engine.RequestScene(sceneBuildIndex);
    }
}
