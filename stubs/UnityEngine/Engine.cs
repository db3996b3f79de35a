// Stand-in for the Unity engine's player loop and services (time, scenes, settings, resources, input,
// log). Not the engine: the host (example/) registers scenes and prefabs here and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>The host's side of the stand-in engine: frames, scenes, prefabs, contacts.</summary>
    public static class Engine
    {
        internal class Invoke { public MonoBehaviour owner; public MethodInfo method; public float next, rate; }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> destroyQueue = new List<Object>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Invoke> invokes = new List<Invoke>();
        internal static Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
        /// <summary>
        /// Seeded with a fixed 1, and Reset seeds it again, so every run draws the same numbers;
        /// Unity seeds its generator differently on each run.
        /// </summary>
        internal static System.Random random = new System.Random(1);
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        const float FrameTime = 1f / 60f, FixedTime = 0.02f;
        static float fixedTime;
        internal static int frameCount;
        public static bool quit;
        public static int vibrations;

        /// <summary>Clears every object, setting and timer, as a fresh start of the game.</summary>
        public static void Reset()
        {
            objects.Clear(); destroyQueue.Clear(); coroutines.Clear(); invokes.Clear(); prefabs.Clear();
            PlayerPrefs.prefs.Clear();
            random = new System.Random(1);
            Time.time = Time.realtimeSinceStartup = fixedTime = Time.deltaTime = 0f;
            Time.timeScale = 1f;
            quit = false; vibrations = 0;
            Input.acceleration = Vector3.zero; Input.horizontal = 0f;
            Screen.width = 720; Screen.height = 1280;
            SceneManager.Reset();
            GoogleMobileAds.Api.RewardBasedVideoAd.instance = null;
        }

        /// <summary>Keeps a GameObject (and its children) out of the scene as a prefab.</summary>
        public static GameObject Prefab(GameObject go, string resourcePath = null)
        {
            foreach (GameObject g in go.transform.Subtree()) g.prefab = true;
            if (resourcePath != null) prefabs[resourcePath] = go;
            return go;
        }

        public static IEnumerable<GameObject> SceneObjects() { return objects.Where(g => !g.destroyed && !g.prefab).ToList(); }

        /// <summary>Runs one frame: Start, FixedUpdate steps with physics, Update, invokes,
        /// coroutines, end of frame, destroys and a requested scene load.</summary>
        public static void Frame()
        {
            frameCount++;
            Time.realtimeSinceStartup += FrameTime;
            float dt = FrameTime * Time.timeScale, frameEnd = Time.time + dt;
            RunStarts();
            while (Time.timeScale > 0f && fixedTime + FixedTime <= frameEnd + 1e-6f)
            {
                fixedTime += FixedTime;
                Time.time = fixedTime;
                Time.deltaTime = FixedTime;
                RunStarts();
                Broadcast("FixedUpdate");
                // Only velocity moves a body here, while Unity's 2D physics applies them each
                // step: gravityScale, drag, mass and collisions are ignored, and angularVelocity
                // never turns the transform.
                foreach (Rigidbody2D body in Components<Rigidbody2D>()) body.transform.position += (Vector3)(body.velocity * FixedTime);
            }
            Time.time = frameEnd;
            Time.deltaTime = dt;
            RunStarts();
            // Unity follows Update with LateUpdate on every behaviour; this loop never calls
            // LateUpdate.
            Broadcast("Update");
            foreach (Invoke inv in invokes.ToList())
                if (inv.owner.destroyed) invokes.Remove(inv);
                else if (Time.time >= inv.next) { inv.next += inv.rate; Call(inv.owner, inv.method, null); }
            // A yielded value other than WaitForEndOfFrame or WaitForSecondsRealtime, such as
            // another coroutine, resumes on the next frame here, whereas Unity waits for that
            // coroutine to finish.
            foreach (Coroutine co in coroutines.ToList())
                if (co.frame < frameCount && !(co.waitFor is WaitForEndOfFrame) && (!(co.waitFor is WaitForSecondsRealtime w) || Time.realtimeSinceStartup >= w.until))
                    Step(co);
            foreach (Coroutine co in coroutines.Where(c => c.waitFor is WaitForEndOfFrame).ToList()) Step(co);
            foreach (Object o in destroyQueue.ToList()) Remove(o);
            destroyQueue.Clear();
            SceneManager.LoadPending();
        }

        static void RunStarts()
        {
            foreach (GameObject go in SceneObjects())
                foreach (Component c in go.components.ToList())
                    if (c is MonoBehaviour mb && !mb.started && mb.enabled && go.activeInHierarchy && !mb.destroyed)
                    {
                        mb.started = true;
                        Call(mb, FindMethod(mb.GetType(), "Start", 0), null);
                    }
        }

        static void Broadcast(string method)
        {
            foreach (GameObject go in SceneObjects())
                foreach (Component c in go.components.ToList())
                    if (c is MonoBehaviour mb && mb.started && mb.enabled && go.activeInHierarchy && !mb.destroyed)
                        Call(mb, FindMethod(mb.GetType(), method, 0), null);
        }

        internal static IEnumerable<T> Components<T>() where T : Component
        {
            return SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).Where(c => !c.destroyed).ToList();
        }

        /// <summary>Delivers a contact to both objects, when both have an enabled collider.</summary>
        public static bool Touch(string method, GameObject a, GameObject b)
        {
            bool HasCollider(GameObject g) { return g.components.OfType<Collider2D>().Any(c => c.enabled && !c.destroyed); }
            if (!HasCollider(a) || !HasCollider(b)) return false;
            foreach (var (self, other) in new[] { (a, b), (b, a) })
            {
                object arg = method == "OnCollisionEnter2D" ? new Collision2D(other) : (object)other.components.OfType<Collider2D>().First(c => c.enabled && !c.destroyed);
                foreach (Component c in self.components.ToList())
                    if (c is MonoBehaviour mb && !mb.destroyed && FindMethod(c.GetType(), method, 1) is MethodInfo m) Call(mb, m, new[] { arg });
            }
            return true;
        }

        internal static void Awake(Component c)
        {
            if (c is MonoBehaviour mb) Call(mb, FindMethod(mb.GetType(), "Awake", 0), null);
        }

        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            if (methods.TryGetValue((type, name, parameters), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
            return methods[(type, name, parameters)] = found;
        }

        // An exception in a script's callback is printed and the loop goes on, as the engine does.
        internal static void Call(Component target, MethodInfo method, object[] args)
        {
            if (method == null) return;
            try { method.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + target.GetType().Name + "." + method.Name + ")"); }
        }

        internal static void Step(Coroutine co)
        {
            coroutines.Remove(co);
            if (co.owner.destroyed) return;
            try
            {
                if (!co.routine.MoveNext()) return;
            }
            catch (Exception e)
            {
                Debug.Log(e.GetType().Name + ": " + e.Message + " (" + co.owner.GetType().Name + " coroutine)");
                return;
            }
            co.waitFor = co.routine.Current;
            co.frame = frameCount;
            if (co.waitFor is WaitForSecondsRealtime w) w.until = Time.realtimeSinceStartup + w.seconds;
            coroutines.Add(co);
        }

        static void Remove(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                foreach (GameObject g in go.transform.Subtree().ToList())
                {
                    g.destroyed = true;
                    g.components.ForEach(c => c.destroyed = true);
                }
                go.transform.SetParentLocal(null);
                objects.RemoveAll(g => g.destroyed);
            }
            else if (o is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }

        internal static void UnloadScene()
        {
            foreach (GameObject go in SceneObjects().Where(g => g.transform.parent == null && !g.keep)) Remove(go);
            coroutines.RemoveAll(c => c.owner.destroyed);
            invokes.RemoveAll(i => i.owner.destroyed);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static float timeScale = 1f;
        /// <summary>
        /// Nothing in this loop reads captureFramerate, so each frame still advances 1/60 s of game
        /// time; Unity advances each frame by 1/captureFramerate when it is set.
        /// </summary>
        public static int captureFramerate;
    }

    public static class Application
    {
        public static int targetFrameRate;
        /// <summary>
        /// Always false here; Unity gives true when playing in the editor.
        /// </summary>
        public static bool isEditor { get { return false; } }
        public static void Quit() { Engine.quit = true; Debug.Log("Application.Quit"); }
    }

    public struct Resolution { public int width, height; }

    public static class Screen
    {
        public static int width = 720, height = 1280, sleepTimeout;
        public static Resolution[] resolutions { get { return new[] { new Resolution { width = width, height = height } }; } }
        /// <summary>
        /// Ignores its arguments, so width and height keep what the host set, where Unity changes
        /// the resolution.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) { }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Input
    {
        public static Vector3 acceleration;
        public static float horizontal;
        public static float GetAxis(string axisName) { return axisName == "Horizontal" ? horizontal : 0f; }
    }

    public static class Handheld
    {
        public static void Vibrate() { Engine.vibrations++; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    /// <summary>Settings kept for the run; a missing key reads "".</summary>
    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, string> prefs = new SortedDictionary<string, string>();
        public static string GetString(string key) { return prefs.TryGetValue(key, out string v) ? v : string.Empty; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        /// <summary>
        /// Nothing is written anywhere: prefs live only in the dictionary, which Engine.Reset
        /// clears, where Unity saves them to persistent storage.
        /// </summary>
        public static void Save() { }
        public static IEnumerable<KeyValuePair<string, string>> All() { return prefs; }
    }

    /// <summary>With a type: a blank placeholder named after the path's last part (missing art);
    /// without: the prefab the host registered under the path, else null.</summary>
    public static class Resources
    {
        public static Object Load(string path) { return Engine.prefabs.TryGetValue(path, out Object o) ? o : null; }
        public static Object Load(string path, Type systemTypeInstance)
        {
            // Unity loads the asset stored at the path; here a blank object of the type is made
            // instead, named after the text past the last '/', so "ui/coin" gives "coin", and
            // GameObject or non-Object types give null.
            if (!typeof(Object).IsAssignableFrom(systemTypeInstance) || systemTypeInstance == typeof(GameObject)) return null;
            var placeholder = (Object)Activator.CreateInstance(systemTypeInstance);
            placeholder.name = path.Substring(path.LastIndexOf('/') + 1);
            return placeholder;
        }
    }

    public class WaitForEndOfFrame { }

    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;
        internal float until;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }

    /// <summary>There is no network here: every request ends with an error.</summary>
    public class WWW
    {
        public string url, error;
        public WWW(string url) { this.url = url; error = "no network"; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public class AsyncOperation { }

    /// <summary>Loads a scene at the end of the frame: objects not kept by DontDestroyOnLoad are
    /// destroyed and the builder the host registered makes the scene.</summary>
    public static class SceneManager
    {
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static Scene active;
        static int pending = -1;

        public static void AddScene(string name, Action build) { scenes.Add((name, build)); }
        internal static void Reset() { scenes.Clear(); active = new Scene(); pending = -1; }
        public static Scene GetActiveScene() { return active; }
        public static void LoadScene(string sceneName) { LoadScene(scenes.FindIndex(s => s.name == sceneName)); }
        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= scenes.Count) throw new ArgumentException("Scene is not in the build: " + sceneBuildIndex);
            pending = sceneBuildIndex;
        }
        public static AsyncOperation LoadSceneAsync(string sceneName) { LoadScene(sceneName); return new AsyncOperation(); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { LoadScene(sceneBuildIndex); return new AsyncOperation(); }

        /// <summary>Loads a requested scene now (the host calls it at the start, the loop at the
        /// end of a frame).</summary>
        public static void LoadPending()
        {
            if (pending < 0) return;
            int index = pending;
            pending = -1;
            Engine.UnloadScene();
            active = new Scene { name = scenes[index].name, buildIndex = index };
            scenes[index].build();
        }
    }
}
