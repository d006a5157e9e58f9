// Stand-in for the Unity engine (UnityEngine): not Unity's code; only the members this game calls. The frame loop (Engine, for the host), Time, Input, Debug, Application, Resources, Screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>Host side: drives frames, lists the objects, resets everything.</summary>
    public static class Engine
    {
        static readonly List<GameObject> all = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> toDestroy = new List<Object>();
        static bool ticking;

        /// <summary>Every live GameObject of the loaded scene and the kept ones (not prefab assets), in creation order.</summary>
        public static IEnumerable<GameObject> Objects
        {
            get { var l = new List<GameObject>(); foreach (var g in all) if (!g.destroyed && !g.Root.asset) l.Add(g); return l; }
        }

        /// <summary>
        /// Marks a root GameObject as a prefab asset: outside the scene, no Awake/Start/Update/coroutines on it or its
        /// children, not in Objects, kept across scene loads; Instantiate makes live copies. Mark it before adding components.
        /// </summary>
        public static GameObject MakePrefab(GameObject root)
        {
            root.asset = true;
            RefreshTree(root);
            return root;
        }

        /// <summary>One frame of dt seconds: scene load, Start, Update, coroutines, deferred Destroys.</summary>
        public static void Frame(float dt)
        {
            Time.frameCount++;
            Time.deltaTime = dt * Time.timeScale;
            SceneManager.LoadPending();

            var snap = behaviours.ToArray();
            foreach (var b in snap)
                if (b.notified && !b.started && !b.destroyed)
                {
                    b.started = true;
                    var m = Hooks(b).Start;
                    if (m != null) Call(m, b, null);
                }
            foreach (var b in snap) if (b.notified && b.started && !b.destroyed) { var m = Hooks(b).Update; if (m != null) Call(m, b, null); }

            ticking = true;
            foreach (var c in coroutines.ToArray()) Tick(c);
            ticking = false;
            coroutines.RemoveAll(c => c.done);

            while (toDestroy.Count > 0)
            {
                var o = toDestroy[0];
                toDestroy.RemoveAt(0);
                DestroyNow(o);
            }
            all.RemoveAll(g => g.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
            Input.EndFrame();
        }

        /// <summary>Destroys everything (kept objects and prefabs too) and clears all static state of the stand-in.</summary>
        public static void Reset()
        {
            foreach (var g in all.ToArray()) if (!g.destroyed && g.tr.parentT == null) DestroyNow(g);
            all.Clear(); behaviours.Clear(); coroutines.Clear(); toDestroy.Clear();
            SceneManager.Clear();
            Resources.Clear();
            Input.Clear();
            Time.Clear();
            Random.Reset();
            Application.quitRequested = false;
        }

        internal static void Register(GameObject g) => all.Add(g);
        internal static void QueueDestroy(Object o) { if (!toDestroy.Contains(o)) toDestroy.Add(o); }

        // Scene unload: everything not kept by DontDestroyOnLoad and not a prefab asset.
        internal static void UnloadScene()
        {
            foreach (var g in all.ToArray())
                if (!g.destroyed && g.tr.parentT == null && !g.kept && !g.asset) DestroyNow(g);
        }

        internal static void DestroyNow(Object o)
        {
            if (ReferenceEquals(o, null) || o.destroyed) return;
            // Anything but a GameObject, a component included, is only flagged as destroyed: it
            // stays in its object's component list, keeps its coroutines and gets no OnDisable or
            // OnDestroy, while Unity removes the component and sends both messages.
            if (o is GameObject g)
            {
                var list = new List<GameObject>();
                void Walk(GameObject x) { list.Add(x); foreach (var c in x.tr.children) Walk(c.go); }
                Walk(g);
                foreach (var x in list) x.dying = true;
                foreach (var x in list)
                    foreach (var c in x.comps.ToArray())
                        if (c is Behaviour b && b.notified) { b.notified = false; b.EngineDisabled(); Message(b, h => h.OnDisable); }
                foreach (var x in list)
                    foreach (var c in x.comps.ToArray())
                    {
                        if (c is Behaviour b && b.awoken) Message(b, h => h.OnDestroy);
                        if (c is MonoBehaviour mb) StopAll(mb);
                        c.destroyed = true;
                    }
                foreach (var x in list) x.destroyed = true;
                g.tr.parentT?.children.Remove(g.tr);
            }
            else o.destroyed = true;
        }

        // Brings a behaviour's Awake/OnEnable/OnDisable state in line with its object and enabled flag.
        internal static void Refresh(Behaviour b)
        {
            if (b.destroyed) return;
            var go = b.gameObject;
            if (go.Live && !b.awoken)
            {
                b.awoken = true;
                Message(b, h => h.Awake);
                if (b.destroyed) return;
            }
            bool want = go.Live && b.enabled && b.awoken;
            if (want && !b.notified) { b.notified = true; b.EngineEnabled(); Message(b, h => h.OnEnable); }
            else if (!want && b.notified) { b.notified = false; b.EngineDisabled(); Message(b, h => h.OnDisable); }
            if (!go.Live && b is MonoBehaviour mb) StopAll(mb);
        }
        internal static void RefreshTree(GameObject g)
        {
            if (g.destroyed) return;
            foreach (var c in g.comps.ToArray()) if (c is Behaviour b) Refresh(b);
            foreach (var ch in g.tr.children.ToArray()) RefreshTree(ch.go);
        }

        // ---- lifecycle messages, found by name on the runtime type and its bases (any access) ----
        internal sealed class HookSet { public MethodInfo Awake, OnEnable, OnDisable, Start, Update, OnDestroy; }
        static readonly Dictionary<Type, HookSet> hooks = new Dictionary<Type, HookSet>();
        static HookSet Hooks(Behaviour b)
        {
            var type = b.GetType();
            if (hooks.TryGetValue(type, out var h)) return h;
            MethodInfo Find(string n)
            {
                for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour); t = t.BaseType)
                {
                    var m = t.GetMethod(n, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                    if (m != null) return m;
                }
                return null;
            }
            // Only these six messages exist here; LateUpdate, FixedUpdate and the other messages
            // Unity sends are never called.
            h = !(b is MonoBehaviour) ? new HookSet() : new HookSet
            {
                Awake = Find("Awake"), OnEnable = Find("OnEnable"), OnDisable = Find("OnDisable"), Start = Find("Start"),
                Update = Find("Update"), OnDestroy = Find("OnDestroy")
            };
            hooks[type] = h;
            return h;
        }
        static void Message(Behaviour b, Func<HookSet, MethodInfo> pick) { var m = pick(Hooks(b)); if (m != null) Call(m, b, null); }

        // Like Unity, an exception thrown by a script is logged and the engine goes on.
        internal static object Call(MethodInfo m, object target, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) throw new ArgumentNullException(nameof(routine));
            if (!owner.gameObject.Live)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine };
            owner.running.Add(c);
            coroutines.Add(c);
            Step(c);
            return c;
        }
        static void Step(Coroutine c)
        {
            c.lastFrame = Time.frameCount;
            c.child = null; c.waitLeft = 0;
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (c.done) return;
            if (!more) { Finish(c); return; }
            // Any other yielded value, a Coroutine returned by StartCoroutine included, only waits
            // one frame here; Unity waits for a yielded Coroutine to finish.
            switch (c.routine.Current)
            {
                case WaitForSeconds w: c.waitLeft = w.seconds; break;
                case IEnumerator e:
                    if (c.owner.gameObject.Live) { c.child = StartCoroutine(c.owner, e); if (c.child != null) c.child.waiter = c; }
                    break;
            }
        }
        static void Tick(Coroutine c)
        {
            if (c.done || c.lastFrame == Time.frameCount) return;
            if (c.child != null) { if (!c.child.done) return; }
            else if (c.waitLeft > 0f) { c.waitLeft -= Time.deltaTime; if (c.waitLeft > 1e-5f) return; }
            Step(c);
        }
        static void Finish(Coroutine c)
        {
            c.done = true;
            c.owner.running.Remove(c);
            // A coroutine waiting on this one goes on in the same frame.
            if (ticking && c.waiter != null && c.waiter.child == c) Tick(c.waiter);
        }
        internal static void Stop(Coroutine c) { if (!c.done) { c.done = true; c.owner.running.Remove(c); } }
        static void StopAll(MonoBehaviour mb) { foreach (var c in mb.running.ToArray()) Stop(c); }
    }

    public static class Time
    {
        static float scale = 1f;
        public static float deltaTime { get; internal set; }
        internal static int frameCount { get; set; }
        public static float timeScale
        {
            get => scale;
            set { if (value < 0f) throw new ArgumentException("Time.timeScale can't be negative."); scale = value; }
        }
        internal static void Clear() { scale = 1f; deltaTime = 0f; frameCount = 0; }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed value here; Unity gives the real width of the screen or window in pixels.
        /// </summary>
        public static int width => 1280;
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        /// <summary>True during the first frame after the host pressed the key.</summary>
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        /// <summary>No axes here: 0 for any name.</summary>
        public static float GetAxis(string axisName) => 0f;
        /// <summary>The device tilt; the host sets it.</summary>
        public static Vector3 acceleration { get; set; }

        // Host side.
        public static void SetKey(KeyCode key, bool isDown)
        {
            if (isDown) { if (held.Add(key)) down.Add(key); }
            else if (held.Remove(key)) up.Add(key);
        }

        internal static void EndFrame() { down.Clear(); up.Clear(); }
        internal static void Clear() { held.Clear(); down.Clear(); up.Clear(); acceleration = Vector3.zero; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Out.WriteLine(message?.ToString() ?? "Null");
        internal static void LogWarning(object message) => Console.Out.WriteLine("Warning: " + (message?.ToString() ?? "Null"));
        public static void LogError(object message) => Console.Out.WriteLine("Error: " + (message?.ToString() ?? "Null"));
        internal static void LogException(Exception exception) => Console.Out.WriteLine("Error: " + exception);
    }

    public static class Application
    {
        /// <summary>Set by Quit(); the host reads it.</summary>
        public static bool quitRequested;
        /// <summary>
        /// Nothing shuts down here: frames go on until the host acts on the flag, whereas a Unity
        /// player closes.
        /// </summary>
        public static void Quit() { Console.Out.WriteLine("Application.Quit()"); quitRequested = true; }
        /// <summary>
        /// Only prints the address; Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) => Console.Out.WriteLine("Application.OpenURL(" + url + ")");
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        /// <summary>
        /// Only assets the host registered with Add are found here; Unity loads them from the
        /// Resources folders of the build.
        /// </summary>
        public static Object Load(string path) => assets.TryGetValue(path, out var o) && o ? o : null;
        /// <summary>Host side: registers an asset (a prefab made with Engine.MakePrefab, a clip) under a path.</summary>
        public static void Add(string path, Object asset) => assets[path] = asset;
        internal static void Clear() => assets.Clear();
    }
}
