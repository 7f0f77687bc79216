// The host's part of the engine stand-in: what Unity's player does around the scripts. The host sets
// the scene builder, holds the mouse and runs frames; each frame calls the scripts' messages by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static string pendingLevel;
        internal static readonly List<string> additiveLevels = new List<string>();
        static readonly List<(MonoBehaviour, IEnumerator)> routines = new List<(MonoBehaviour, IEnumerator)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Gives the builder of a scene by its name, or null where there is no such scene.</summary>
        public static Func<string, Action> SceneBuilder = name => null;

        public static bool MouseHeld;
        public static bool QuitRequested;

        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>
        /// One frame of 1/60 s times Time.timeScale: Awake, Start, Update, each Start that is a
        /// coroutine on from its last frame's yield, then FixedUpdate and the physics once for each
        /// whole step of game speed, then the pending scene loads.
        /// </summary>
        public static void Step()
        {
            Time.deltaTime = Time.timeScale / 60f;
            var waiting = routines.ToList();
            for (var fresh = Live().Where(b => !b.awoken).ToList(); fresh.Count > 0; fresh = Live().Where(b => !b.awoken).ToList())
            {
                foreach (var behaviour in fresh)
                {
                    behaviour.awoken = true;
                    Call(behaviour, "Awake");
                }
            }
            foreach (var behaviour in Live().Where(b => !b.started))
            {
                if (!behaviour.enabled || !Alive(behaviour)) continue;
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            Run("Update");
            foreach (var (behaviour, routine) in waiting)
            {
                if (!Alive(behaviour) || !routine.MoveNext()) routines.Remove((behaviour, routine));
            }
            int steps = (int)Math.Ceiling(Time.timeScale);
            for (int i = 0; i < steps; i++)
            {
                Run("FixedUpdate");
                Physics.Step(Time.deltaTime / steps);
            }
            LoadPending();
        }

        /// <summary>
        /// Destroys every object that DontDestroyOnLoad did not keep and builds the scene, then builds
        /// the scenes loaded additively beside it.
        /// </summary>
        public static void LoadPending()
        {
            var name = pendingLevel;
            var additive = additiveLevels.ToList();
            pendingLevel = null;
            additiveLevels.Clear();
            var build = name == null ? null : SceneBuilder(name);
            if (build != null)
            {
                foreach (var gameObject in objects.Where(o => !Kept(o)).ToList())
                    Object.Destroy(gameObject);
                Application.loadedLevelName = name;
                build();
            }
            additive.ForEach(level => SceneBuilder(level)?.Invoke());
        }

        /// <summary>Destroys every object, kept or not, and sets the engine's state back.</summary>
        public static void Reset()
        {
            objects.ToList().ForEach(Object.Destroy);
            pendingLevel = null;
            additiveLevels.Clear();
            routines.Clear();
            MouseHeld = QuitRequested = false;
            Time.timeScale = 1;
            Application.loadedLevelName = "";
        }

        static bool Kept(GameObject o) => o.kept || o.transform.parent != null && Kept(o.transform.parent.gameObject);

        static bool Alive(MonoBehaviour b) => !b.destroyed && b.gameObject.activeInHierarchy;

        static List<MonoBehaviour> Live() => objects.Where(o => o.activeInHierarchy)
            .SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static void Run(string message)
        {
            foreach (var behaviour in Live().Where(b => b.started))
            {
                if (behaviour.enabled && Alive(behaviour)) Call(behaviour, message);
            }
        }

        /// <summary>Sends a message to every script on the object, as Unity's SendMessage does.</summary>
        internal static void Send(GameObject target, string message, object argument)
        {
            foreach (var behaviour in target.components.OfType<MonoBehaviour>().ToList())
                Call(behaviour, message, argument);
        }

        static void Call(MonoBehaviour behaviour, string message, object argument = null)
        {
            var key = (behaviour.GetType(), message);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try
            {
                if (method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { argument }) is IEnumerator routine && routine.MoveNext())
                    routines.Add((behaviour, routine));
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }
    }
}
