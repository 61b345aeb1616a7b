// Stand-in host for the Unity engine: not a Unity API. It keeps the scene's objects and runs a small
// player loop over src/'s scripts as Unity would; the host builds scenes, feeds input and triggers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

namespace StandIn
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;

        class Routine
        {
            public MonoBehaviour Owner;
            public IEnumerator Body;
            public int Frame;
            public float WakeAt;
            public bool Done;
        }

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        internal static readonly List<GameObject> Destroys = new List<GameObject>();
        internal static string PendingScene;
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<string, Action> loaders = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int frame;

        /// <summary>The active scene's name.</summary>
        public static string Scene { get; private set; } = "";

        /// <summary>What Debug.Log and Debug.LogError wrote.</summary>
        public static readonly List<string> Log = new List<string>();

        /// <summary>Input.GetAxis values by axis name.</summary>
        public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();

        /// <summary>The leaderboard service's best score for each board.</summary>
        public static IReadOnlyDictionary<string, long> Boards => Social.Boards;

        /// <summary>Registers the code that builds a scene when it is loaded.</summary>
        public static void Register(string scene, Action build) => loaders[scene] = build;

        public static void Reset()
        {
            Objects.Clear();
            Behaviours.Clear();
            Destroys.Clear();
            routines.Clear();
            loaders.Clear();
            PendingScene = null;
            Scene = "";
            frame = 0;
            Time.time = 0f;
            Time.deltaTime = 0f;
            Input.acceleration = Vector3.zero;
            Axes.Clear();
            Application.platform = RuntimePlatform.Android;
            PlayerPrefs.Saved.Clear();
            Social.SignOut();
            Log.Clear();
        }

        /// <summary>Runs one frame of the player loop.</summary>
        public static void Step()
        {
            frame++;
            Time.time = (float)(frame * 0.02); // FrameTime in double, so that 30 frames make 0.6f
            Time.deltaTime = FrameTime;
            var live = Behaviours.ToArray();
            foreach (var behaviour in live)
            {
                if (!behaviour.Started && Active(behaviour))
                {
                    behaviour.Started = true;
                    Call(behaviour, "Start");
                }
            }
            // FixedUpdate runs exactly once per Step at the same 0.02 s as the frame. Unity
            // instead runs its fixed step zero or more times a frame on its own timestep.
            Each(live, "FixedUpdate");
            foreach (var body in Objects.Where(o => o.activeSelf).SelectMany(o => o.Components).OfType<Rigidbody>().ToArray())
                body.Simulate(FrameTime);
            Each(live, "Update");
            foreach (var routine in routines.ToArray())
            {
                if (!Active(routine.Owner.gameObject)) routine.Done = true;
                else if (routine.Frame < frame && Time.time >= routine.WakeAt - 0.0001f) Advance(routine);
            }
            routines.RemoveAll(r => r.Done);
            Each(live, "LateUpdate");
            // OnGUI is called once a frame here. Unity calls it once per GUI event, at least a
            // layout and a repaint each frame.
            Each(live, "OnGUI");
            FlushDestroys();
            if (PendingScene != null) Load(PendingScene);
        }

        /// <summary>Runs frames for the given number of seconds.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Step();
        }

        /// <summary>Runs frames until the condition holds, for at most the given seconds.</summary>
        public static bool RunUntil(Func<bool> done, float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0 && !done(); i--) Step();
            return done();
        }

        /// <summary>Unloads every object not kept by DontDestroyOnLoad and builds the named scene.</summary>
        public static void Load(string scene)
        {
            PendingScene = null;
            foreach (var gameObject in Objects.Where(o => !o.Kept).ToArray()) Remove(gameObject);
            Scene = scene;
            if (loaders.TryGetValue(scene, out var build)) build();
            FlushDestroys();
        }

        /// <summary>Delivers OnTriggerEnter(other's collider) to the receiver, as contact would.</summary>
        public static void Trigger(GameObject receiver, GameObject other)
        {
            var collider = other.GetComponent<Collider>();
            if (collider == null || !Active(receiver) || !Active(other)) return;
            foreach (var behaviour in receiver.Components.OfType<MonoBehaviour>().ToArray())
                Call(behaviour, "OnTriggerEnter", collider);
        }

        internal static void Send(GameObject target, string name, object value)
        {
            bool received = false;
            foreach (var behaviour in target.Components.OfType<MonoBehaviour>().ToArray())
                received |= Call(behaviour, name, value);
            if (!received) Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { Owner = owner, Body = body };
            Advance(routine);
            if (!routine.Done) routines.Add(routine);
        }

        static void Advance(Routine routine)
        {
            if (!routine.Body.MoveNext())
            {
                routine.Done = true;
                return;
            }
            routine.Frame = frame;
            // Any yielded value other than WaitForSeconds, a nested IEnumerator included, resumes
            // on the next frame. Unity instead waits for a nested routine to finish.
            routine.WakeAt = routine.Body.Current is WaitForSeconds wait ? Time.time + wait.Seconds : 0f;
        }

        /// <summary>Calls the behaviour's method of that name, of any access; false where it has none.</summary>
        internal static bool Call(MonoBehaviour behaviour, string name, object value = null)
        {
            var key = (behaviour.GetType(), name);
            if (!methods.TryGetValue(key, out var method))
            {
                method = key.Item1.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                methods[key] = method;
            }
            if (method == null) return false;
            try
            {
                method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }

        static void Each(MonoBehaviour[] live, string name)
        {
            foreach (var behaviour in live)
                if (behaviour.Started && Active(behaviour)) Call(behaviour, name);
        }

        static bool Active(MonoBehaviour behaviour) => behaviour.enabled && Active(behaviour.gameObject);

        static bool Active(GameObject gameObject) => gameObject.activeSelf && !gameObject.Destroyed;

        static void FlushDestroys()
        {
            foreach (var gameObject in Destroys) Remove(gameObject);
            Destroys.Clear();
        }

        static void Remove(GameObject gameObject)
        {
            // Removing an object calls no OnDisable or OnDestroy, which Unity sends when it
            // destroys an object or unloads its scene.
            gameObject.Destroyed = true;
            Objects.Remove(gameObject);
            Behaviours.RemoveAll(b => b.gameObject == gameObject);
        }
    }
}
