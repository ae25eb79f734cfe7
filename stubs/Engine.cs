// Stand-in for the Unity engine: the host's part that the engine plays. It holds the registered
// scenes (index = order, 0 first) and the loaded scene's objects, runs frames, resumes coroutines,
// takes taps on what a GUI pass drew and delivers trigger messages that the host names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>One thing a GUI pass drew: a "Button", "Slider" or "Texture", with its text or
    /// texture name.</summary>
    public record Drawing(string Kind, Rect Rect, string Name);

    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        /// <summary>What the last GUI pass drew, in order.</summary>
        public static readonly List<Drawing> Drawn = new List<Drawing>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static int? pending;
        static float now;
        static (float x, float y)? tap;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float wake;
            public bool endOfFrame;
        }

        /// <summary>Forgets every scene, object, setting and input, as a new start of the game.</summary>
        public static void Reset()
        {
            Objects.Clear();
            Drawn.Clear();
            scenes.Clear();
            routines.Clear();
            PlayerPrefs.values.Clear();
            pending = null;
            tap = null;
            now = 0;
            Screen.width = 1280;
            Screen.height = 720;
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
            Input.acceleration = Vector3.zero;
            Application.loadedLevel = 0;
            Application.openedURL = null;
        }

        public static void Register(string name, Action build) => scenes.Add((name, build));

        public static string Scene => scenes[Application.loadedLevel].name;

        public static T Find<T>() where T : Component => Objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

        internal static int IndexOf(string name)
        {
            int index = scenes.FindIndex(s => s.name == name);
            return index >= 0 ? index : throw new ArgumentException("No scene is registered as " + name);
        }

        /// <summary>Runs frames of a sixtieth of a second for the given time.</summary>
        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds; t += 1 / 60f)
                Frame();
        }

        /// <summary>One frame: Awake and Start for new components, Update, due coroutines,
        /// rigidbody motion, one GUI pass, end-of-frame coroutines, then a pending level load.
        /// Only objects active in the hierarchy take part.</summary>
        public static void Frame(float deltaTime = 1 / 60f)
        {
            Time.deltaTime = deltaTime;
            now += deltaTime;
            Each("Awake", b => !b.awoken && (b.awoken = true));
            Each("Start", b => !b.started && (b.started = true));
            Each("Update", b => b.started);
            Resume(r => !r.endOfFrame && r.wake <= now);
            foreach (var body in Objects.Where(o => o.activeInHierarchy && o.rigidbody != null).Select(o => o.rigidbody))
                body.transform.position += body.velocity * deltaTime;
            Drawn.Clear();
            Each("OnGUI", b => b.started);
            tap = null;
            Resume(r => r.endOfFrame);
            if (pending is int index)
            {
                pending = null;
                Objects.Clear();
                routines.Clear();
                Application.loadedLevel = index;
                scenes[index].build();
            }
        }

        /// <summary>A tap at a point of the screen (GUI coordinates); the next GUI pass gives it
        /// to the first button or slider under it.</summary>
        public static void Tap(float x, float y) => tap = (x, y);

        /// <summary>A tap at the centre of the nth button or slider that the last pass drew with
        /// this text or texture name.</summary>
        public static void Tap(string name, int nth = 0)
        {
            var rect = Drawn.Where(d => d.Kind != "Texture" && d.Name == name).ElementAt(nth).Rect;
            Tap(rect.x + rect.width / 2, rect.y + rect.height / 2);
        }

        /// <summary>Delivers a trigger message (OnTriggerEnter, OnTriggerStay or OnTriggerExit) to
        /// every MonoBehaviour on both objects, each given the other's collider, when both are
        /// active and their colliders enabled.</summary>
        public static void Trigger(string message, GameObject a, GameObject b)
        {
            if (!a.activeInHierarchy || !b.activeInHierarchy || !a.collider.enabled || !b.collider.enabled)
                return;
            foreach (var m in a.components.OfType<MonoBehaviour>().ToList())
                Call(m, message, b.collider);
            foreach (var m in b.components.OfType<MonoBehaviour>().ToList())
                Call(m, message, a.collider);
        }

        internal static (float x, float y)? Control(string kind, Rect rect, string name)
        {
            Drawn.Add(new Drawing(kind, rect, name));
            if (tap is not { } t || !rect.Contains(t.x, t.y))
                return null;
            tap = null;
            return t;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) => Step(new Routine { owner = owner, body = body });

        static void Step(Routine routine)
        {
            if (!routine.body.MoveNext())
                return;
            routine.endOfFrame = routine.body.Current is WaitForEndOfFrame;
            routine.wake = now + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
            routines.Add(routine);
        }

        // A coroutine whose object is no longer active ends, as in the engine.
        static void Resume(Func<Routine, bool> due)
        {
            foreach (var routine in routines.Where(due).ToList())
            {
                routines.Remove(routine);
                if (routine.owner.gameObject.activeInHierarchy)
                    Step(routine);
            }
        }

        static void Each(string method, Func<MonoBehaviour, bool> when)
        {
            foreach (var b in Objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
                if (b.gameObject.activeInHierarchy && when(b))
                    Call(b, method);
        }

        static void Call(MonoBehaviour b, string method, params object[] args) =>
            b.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                ?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
    }
}
