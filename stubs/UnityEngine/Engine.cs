// Stand-in for the Unity engine: the part of the engine that runs a game. It keeps the loaded
// objects, calls Awake, Start and Update as Unity does, runs Invoke and coroutines on scaled time,
// and loads scenes from builders that the host program (example/) registers under their names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal sealed class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public float remaining;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Timer> invokes = new List<Timer>();
        internal static readonly List<Timer> routines = new List<Timer>();
        internal static readonly List<Action<float>> frameHooks = new List<Action<float>>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static bool building;
        internal static string pendingScene;
        internal static string activeScene = "";

        /// <summary>The length of one frame, in unscaled seconds.</summary>
        public const float FrameStep = 0.02f;

        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }

        public static void RegisterScene(string name, Action builder) => builders[name] = builder;

        /// <summary>
        /// Destroys every object, timer and tween and reloads the prefs from their file, as a new
        /// start of the game would find things.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) Destroy(go);
            invokes.Clear();
            routines.Clear();
            frameHooks.Clear();
            pendingScene = null;
            activeScene = "";
            QuitRequested = false;
            Time.timeScale = 1;
            PlayerPrefs.Reload();
        }

        /// <summary>Loads a scene at once: what LoadScene does at the end of a frame.</summary>
        public static void LoadScene(string name)
        {
            pendingScene = null;
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.transform.root.gameObject.keptOnLoad) Destroy(go);
            }
            activeScene = name;
            Console.WriteLine("[scene] " + name);
            building = true;
            try { builders[name](); }
            finally { building = false; }
            // As after loading a scene in Unity: Awake once the builder has set every field.
            foreach (GameObject go in objects.ToArray()) AwakeAll(go);
        }

        /// <summary>Runs one frame: Start, Update, then timers, coroutines and tweens, then a scene load.</summary>
        public static void Frame()
        {
            Time.deltaTime = FrameStep * Time.timeScale;
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components.ToArray())
                {
                    if (c is MonoBehaviour mb && mb.enabled && mb.awoken) live.Add(mb);
                }
            }
            foreach (MonoBehaviour mb in live)
            {
                if (!mb.started && mb) { mb.started = true; Call(mb, "Start"); }
            }
            foreach (MonoBehaviour mb in live)
            {
                if (mb && mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "Update");
            }
            foreach (Timer t in invokes.ToArray())
            {
                if (!t.owner) { invokes.Remove(t); continue; }
                t.remaining -= Time.deltaTime;
                if (t.remaining > 1e-4f) continue;
                invokes.Remove(t);
                Call(t.owner, t.method);
            }
            foreach (Timer t in routines.ToArray())
            {
                if (!t.owner) { routines.Remove(t); continue; }
                t.remaining -= Time.deltaTime;
                if (t.remaining > 1e-4f) continue;
                if (!Step(t)) routines.Remove(t);
            }
            foreach (Action<float> hook in frameHooks.ToArray()) hook(Time.deltaTime);
            if (pendingScene != null) LoadScene(pendingScene);
        }

        public static void RunSeconds(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FrameStep); i++) Frame();
        }

        /// <summary>Sends a message such as OnTriggerEnter to every behaviour on an object.</summary>
        public static void SendMessage(GameObject receiver, string message, object argument)
        {
            foreach (Component c in receiver.components.ToArray())
            {
                if (c is MonoBehaviour mb) Call(mb, message, argument);
            }
        }

        /// <summary>Runs a coroutine to its next yield; false when it has ended.</summary>
        internal static bool Step(Timer t)
        {
            if (!t.routine.MoveNext()) return false;
            t.remaining = t.routine.Current is WaitForSeconds w ? w.seconds : 0;
            return true;
        }

        internal static object Call(MonoBehaviour target, string method, params object[] args)
        {
            for (Type type = target.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo m = type.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (m != null && m.GetParameters().Length == args.Length) return m.Invoke(target, args);
            }
            return null;
        }

        internal static void Added(Component c)
        {
            if (!building && c is MonoBehaviour mb && c.gameObject.activeInHierarchy) Awake(mb);
        }

        internal static void Activated(GameObject go)
        {
            if (!building && go.activeInHierarchy) AwakeAll(go);
        }

        static void AwakeAll(GameObject go)
        {
            if (go.destroyed || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.awoken && !go.destroyed) Awake(mb);
            }
            foreach (Transform child in new List<Transform>(go.transform.Children)) AwakeAll(child.gameObject);
        }

        static void Awake(MonoBehaviour mb)
        {
            mb.awoken = true;
            Call(mb, "Awake");
        }

        internal static void Destroy(Object o)
        {
            if (o is GameObject go)
            {
                if (go.destroyed) return;
                foreach (Transform child in new List<Transform>(go.transform.Children)) Destroy(child.gameObject);
                go.destroyed = true;
                go.transform.parent = null;
                objects.Remove(go);
            }
            else if (o is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else if (o != null)
            {
                o.destroyed = true;
            }
        }

        internal static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in objects)
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                {
                    if (type.IsInstanceOfType(c)) return c;
                }
            }
            return null;
        }

        /// <summary>Finds a loaded object by name, active or not, or by a path below it.</summary>
        public static GameObject Find(string path)
        {
            string[] parts = path.Split('/', 2);
            GameObject go = objects.Find(o => o.name == parts[0]);
            if (go == null || parts.Length == 1) return go;
            return go.transform.Find(parts[1])?.gameObject;
        }
    }
}
