// Stand-in for the Unity engine's host side: the live scene, the frame loop (64 frames a second, a
// length that adds up without rounding) with its coroutines, the log, and what a host feeds in
// (clicks, keys, triggers) and reads back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Each Step advances game time by exactly 1/64 s times Time.timeScale, unlike Unity, where it
    /// follows real time. It then runs Start and Update, the due coroutines and OnGUI, and loads
    /// any requested scene at the end of the frame.
    /// </summary>
    public static class Engine
    {
        public const float frameLength = 1f / 64;

        public static int frame;

        public static string scene, next;

        public static bool quit;

        public static string[] levels;

        public static Action<string> builder, onLog;

        public static Vector2? click;

        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static readonly List<GameObject> objects = new List<GameObject>();

        public static readonly List<string> log = new List<string>(), drawn = new List<string>();

        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>Clears all state and builds the first of the levels.</summary>
        public static void Reset(string[] levelNames, Action<string> build)
        {
            (frame, next, quit, click, levels, builder) = (0, null, false, null, levelNames, build);
            (Time.time, Time.deltaTime, Time.timeScale, AudioListener.pause) = (0, 0, 1, false);
            (Screen.width, Screen.height) = (1280, 800);
            keys.Clear();
            log.Clear();
            drawn.Clear();
            PlayerPrefs.ints.Clear();
            Load(levels[0]);
        }

        /// <summary>Drops the scene's objects and coroutines and has the host build the named scene.</summary>
        public static void Load(string name)
        {
            objects.Clear();
            coroutines.Clear();
            scene = name;
            builder(name);
        }

        public static void Run(float seconds)
        {
            for (var n = Math.Round(seconds / frameLength); n > 0 && !quit; n--) Step();
        }

        /// <summary>One frame: Start and Update, the due coroutines, then OnGUI.</summary>
        public static void Step()
        {
            frame++;
            Time.deltaTime = frameLength * Time.timeScale;
            Time.time += Time.deltaTime;
            var scripts = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var script in scripts)
            {
                if (!script.started && (script.started = true) && Call(script, "Start") is IEnumerator routine)
                    script.StartCoroutine_Auto(routine);
                Call(script, "Update");
            }
            foreach (var coroutine in coroutines.ToList())
                if (coroutine.Due) coroutine.Next();
            coroutines.RemoveAll(c => c.done);
            drawn.Clear();
            foreach (var script in scripts)
            {
                GUI.matrix = Matrix4x4.identity;
                // OnGUI runs once per frame here, unlike Unity, which calls it once for each GUI
                // event.
                Call(script, "OnGUI");
            }
            keys.Clear();
            click = null;
            if (next == null) return;
            Load(next);
            next = null;
        }

        /// <summary>A collider enters the target's trigger.</summary>
        public static void Trigger(GameObject target, Collider other)
        {
            foreach (var c in target.components.ToList()) Call(c, "OnTriggerEnter", other);
        }

        public static string Show() => string.Join("\n", new[]
            {
                $"scene {scene}, Time.timeScale {Time.timeScale}, AudioListener.pause {AudioListener.pause}",
                "PlayerPrefs: " + string.Join(", ", PlayerPrefs.ints.Select(p => p.Key + " " + p.Value)),
            }
            .Concat(drawn.Select(d => "drawn " + d))
            .Concat(Components<GUITexture>().Select(g => g.gameObject.name + " alpha " + g.color.a))
            .Concat(Components<Animator>().Select(a =>
                a.gameObject.name + " " + string.Join(", ", a.integers.Select(p => p.Key + " " + p.Value)))));

        static IEnumerable<T> Components<T>() => objects.SelectMany(o => o.components).OfType<T>();

        internal static MethodInfo Method(Component c, string name) =>
            c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

        static object Call(Component c, string name, params object[] args) => Method(c, name)?.Invoke(c, args);

        internal static void Log(string line)
        {
            log.Add(line);
            onLog?.Invoke(line);
        }
    }
}
