// Stands in for the Unity engine's host (the engine is not rebuilt): its smallest part, so that the
// scripts run. Simulated time passes in frames; each frame sends Start to new scripts, Update to each
// live script and resumes due coroutines; engine messages are delivered by name; Destroy and scene
// loads take effect at the end of a frame. A listener hears what a player would see or hear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>Simulated seconds since the host started.</summary>
        public static double time;
        /// <summary>The length of one frame, in simulated seconds.</summary>
        public const double frameTime = 0.02;
        /// <summary>Hears what a player would see or hear; unset, nothing is told.</summary>
        public static Action<string> listener;
        /// <summary>Builds the objects of the scene that is loaded, by its name.</summary>
        public static Action<string> buildScene;
        /// <summary>The scene that was loaded last.</summary>
        public static string loadedScene;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> toStart = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(double at, Object target)> destroys = new List<(double, Object)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static string pendingScene;
        const double early = 1e-6;

        public static void Reset()
        {
            Clear();
            pendingScene = null; loadedScene = null; time = 0;
        }

        // Forgets the scene's objects and all that waits on them.
        static void Clear()
        {
            objects.Clear(); toStart.Clear(); coroutines.Clear(); destroys.Clear();
        }

        internal static void Tell(string what) => listener?.Invoke(what);

        internal static void Added(Component component)
        {
            if (component is MonoBehaviour script) toStart.Add(script);
        }

        /// <summary>Sends Start to the scripts that have not had it, as the engine does before their first frame.</summary>
        public static void StartPending()
        {
            var now = toStart.ToArray();
            toStart.Clear();
            foreach (var script in now) if (script) Call(script, "Start", Array.Empty<object>());
        }

        /// <summary>Delivers an engine message to each script of the object, private methods included.</summary>
        public static void SendMessage(GameObject target, string message, params object[] args)
        {
            foreach (var script in target.components.OfType<MonoBehaviour>().ToArray()) Call(script, message, args);
        }

        static void Call(MonoBehaviour script, string message, object[] args)
        {
            var key = (script.GetType(), message);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null && method.GetParameters().Length == args.Length)
                method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        // Runs the coroutine up to its next yield; a WaitForSeconds resumes it that much later, anything else the next frame.
        static void Step(Coroutine coroutine)
        {
            if (!coroutine.owner || !coroutine.routine.MoveNext()) { coroutines.Remove(coroutine); return; }
            coroutine.wakeAt = time + (coroutine.routine.Current is WaitForSeconds wait ? wait.seconds : frameTime);
        }

        internal static void Destroy(Object target, float t)
        {
            if (t <= 0) target.Remove();
            else destroys.Add((time + t, target));
        }

        internal static void LoadScene(string sceneName) => pendingScene = sceneName;

        /// <summary>Lets the simulated seconds pass, one frame at a time.</summary>
        public static void Wait(double seconds)
        {
            for (double end = time + seconds - early; time < end; )
            {
                StartPending();
                time += frameTime;
                foreach (var target in objects.ToArray()) if (target.activeSelf) SendMessage(target, "Update");
                foreach (var coroutine in coroutines.ToArray())
                    if (coroutines.Contains(coroutine) && coroutine.wakeAt <= time + early) Step(coroutine);
                EndFrame();
            }
        }

        /// <summary>Ends a frame: the destroys that are due take effect, and a scene that was loaded replaces the old one.</summary>
        public static void EndFrame()
        {
            foreach (var due in destroys.Where(d => d.at <= time + early).ToArray())
            {
                destroys.Remove(due);
                if (due.target) due.target.Remove();
            }
            if (pendingScene == null) return;
            loadedScene = pendingScene;
            pendingScene = null;
            foreach (var old in objects) old.Unload();
            Clear();
            Tell("scene " + loadedScene + " loaded");
            buildScene?.Invoke(loadedScene);
        }
    }
}
