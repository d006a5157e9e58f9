// Stand-in for the Unity engine (UnityEngine): not Unity's code; only the members this game calls. Objects, GameObjects, components, transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        readonly int id = ++nextId;
        string objName = "";
        internal bool destroyed;

        internal virtual Object NameHolder => this;
        public string name { get => NameHolder.objName; set => NameHolder.objName = value ?? ""; }

        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        static bool Same(Object a, Object b)
        {
            bool an = ReferenceEquals(a, null), bn = ReferenceEquals(b, null);
            if (an && bn) return true;
            if (bn) return !Alive(a);
            if (an) return !Alive(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator ==(Object a, Object b) => Same(a, b);
        public static bool operator !=(Object a, Object b) => !Same(a, b);
        public static implicit operator bool(Object o) => Alive(o);
        public override bool Equals(object other) => (other == null || other is Object) && Same(this, other as Object);
        public override int GetHashCode() => id;
        public override string ToString() => Alive(this) ? name + " (" + GetType().FullName + ")" : "null";

        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original, null, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Cloner.Clone(original, null, position, rotation);

        /// <summary>Destroyed at the end of the current frame (Engine.Frame), as in Unity.</summary>
        public static void Destroy(Object obj) { if (Alive(obj)) Engine.QueueDestroy(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject g = target as GameObject ?? (target as Component)?.gameObject;
            if (!Alive(g)) return;
            // The flag is set on any object without a warning, but scene unload reads it only on
            // root objects, so a kept child is still destroyed; Unity logs a warning for a
            // non-root object.
            g.kept = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal Transform tr;
        internal bool selfActive = true, kept, asset, dying;

        public GameObject(string name) : this(name, false) { }
        public GameObject(string name, params Type[] components) : this(name, Array.IndexOf(components, typeof(RectTransform)) >= 0)
        {
            foreach (var t in components) if (t != typeof(RectTransform) && t != typeof(Transform)) AddComponent(t);
        }
        internal GameObject(string name, bool rect)
        {
            this.name = name;
            tr = rect ? new RectTransform() : new Transform();
            tr.go = this;
            comps.Add(tr);
            Engine.Register(this);
        }

        public GameObject gameObject => this;
        public Transform transform => tr;
        /// <summary>
        /// Any string is accepted as a tag here; Unity rejects a tag that is not defined in the
        /// project's tag list with an error.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public bool activeSelf => selfActive;
        public bool activeInHierarchy
        {
            get { for (var t = tr; t != null; t = t.parentT) if (!t.go.selfActive) return false; return true; }
        }
        /// <summary>Old Unity property: get = activeSelf, set = SetActive.</summary>
        public bool active { get => selfActive; set => SetActive(value); }
        public void SetActive(bool value)
        {
            if (selfActive == value || destroyed) return;
            selfActive = value;
            Engine.RefreshTree(this);
        }

        // Alive, active in the hierarchy and part of the scene (not a prefab asset): what lifecycle calls need.
        internal bool Live => !dying && !destroyed && activeInHierarchy && !Root.asset;
        internal GameObject Root { get { var t = tr; while (t.parentT != null) t = t.parentT; return t.go; } }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        internal Component AddComponent(Type type)
        {
            var c = AddRaw(type);
            if (c is Behaviour b) Engine.Refresh(b);
            return c;
        }
        internal Component AddRaw(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            comps.Add(c);
            if (c is MonoBehaviour mb) Engine.behaviours.Add(mb);
            return c;
        }
        public T GetComponent<T>() { foreach (var c in comps) if (c is T t) return t; return default; }
        public T[] GetComponents<T>() { var l = new List<T>(); foreach (var c in comps) if (c is T t) l.Add(t); return l.ToArray(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var l = new List<T>(); Collect(this, includeInactive, l); return l.ToArray();
        }
        static void Collect<T>(GameObject g, bool inactive, List<T> into)
        {
            if (!inactive && !g.activeInHierarchy) return;
            foreach (var c in g.comps) if (c is T t) into.Add(t);
            foreach (var ch in g.tr.children) Collect(ch.go, inactive, into);
        }

        /// <summary>Calls the named method (any access) on every MonoBehaviour here, with the value if it takes one. Inactive objects get nothing.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy || destroyed) return;
            foreach (var c in comps.ToArray())
            {
                if (!(c is MonoBehaviour mb) || c.destroyed) continue;
                for (var t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    MethodInfo call = null; object[] args = null;
                    foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name != methodName) continue;
                        var ps = m.GetParameters();
                        if (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value))) { call = m; args = new[] { value }; break; }
                        if (ps.Length == 0 && call == null) call = m;
                    }
                    // A message that finds no matching method on any component is dropped without
                    // a word here, whereas Unity's default RequireReceiver option logs an error.
                    if (call != null) { Engine.Call(call, mb, args); break; }
                }
            }
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        internal override Object NameHolder => go;
        public GameObject gameObject => go;
        public Transform transform => go.tr;
        public string tag => go.tag;

        public T GetComponent<T>() => go.GetComponent<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);

        // Instantiate: a stand-in component copies its own state here (map: original object -> its copy, else itself).
        internal virtual void CopyFrom(Component src, Func<Object, Object> map) { }
    }

    public class Behaviour : Component
    {
        bool en = true;
        internal bool awoken, notified, started;
        public bool enabled
        {
            get => en;
            set { if (en == value) return; en = value; Engine.Refresh(this); }
        }
        internal bool isActiveAndEnabled => notified;
        internal virtual void EngineEnabled() { }
        internal virtual void EngineDisabled() { }
        internal override void CopyFrom(Component src, Func<Object, Object> map) { en = ((Behaviour)src).en; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly List<Coroutine> running = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void StopCoroutine(Coroutine routine) { if (routine != null && routine.owner == this) Engine.Stop(routine); }
        /// <summary>Unity stops only coroutines started by name; a name never matches one started with an IEnumerator, so this stops nothing.</summary>
        public void StopCoroutine(string methodName) { }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal int lastFrame;
        internal float waitLeft;
        internal Coroutine child, waiter;
        internal Coroutine() { }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 lp, ls = Vector3.one;
        internal Quaternion lr = Quaternion.identity;
        internal Transform() { }

        public Transform parent { get => parentT; set => SetParent(value, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, parentT)) return;
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            parentT?.children.Remove(this);
            parentT = p;
            p?.children.Add(this);
            if (worldPositionStays)
            {
                position = pos; rotation = rot;
                Vector3 ps = p != null ? p.lossyScale : Vector3.one;
                ls = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            Engine.RefreshTree(go);
        }
        static float Div(float a, float b) => b != 0f ? a / b : 0f;

        /// <summary>
        /// A root object keeps its place here; Unity moves it to the end of the scene's list of
        /// root objects.
        /// </summary>
        public void SetAsLastSibling() { if (parentT == null) return; parentT.children.Remove(this); parentT.children.Add(this); }
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

        public Vector3 localPosition { get => lp; set => lp = value; }
        public Vector3 localScale { get => ls; set => ls = value; }
        public Vector3 localEulerAngles { get => lr.eulerAngles; set => lr = Quaternion.Euler(value); }

        // World = parent.position + parent.rotation * (parent.lossyScale . local); rotations compose; scales multiply per axis.
        public Vector3 position
        {
            get => parentT == null ? lp : parentT.position + parentT.rotation * Vector3.Scale(parentT.lossyScale, lp);
            set
            {
                if (parentT == null) { lp = value; return; }
                Vector3 v = Quaternion.Inverse(parentT.rotation) * (value - parentT.position), s = parentT.lossyScale;
                lp = new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
            }
        }
        public Quaternion rotation
        {
            get => parentT == null ? lr : parentT.rotation * lr;
            set => lr = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }
        internal Vector3 lossyScale => parentT == null ? ls : Vector3.Scale(parentT.lossyScale, ls);
        public Vector3 up => rotation * Vector3.up;

        /// <summary>Relative to the object's own axes (Unity's default, Space.Self).</summary>
        public void Translate(Vector3 translation) => position += rotation * translation;
        /// <summary>About the object's own axes (Unity's default, Space.Self).</summary>
        public void Rotate(Vector3 eulers) => lr = lr * Quaternion.Euler(eulers);
    }

    public sealed class RectTransform : Transform
    {
        internal RectTransform() { }
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
    }

    // Instantiate: a deep copy of a GameObject's hierarchy, references inside it pointed at the copy.
    static class Cloner
    {
        internal static Object Clone(Object original, Transform parent, Vector3? pos, Quaternion? rot)
        {
            if (ReferenceEquals(original, null) || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            // Only GameObjects and components can be copied here; Unity's Instantiate also copies
            // other assets such as materials or scriptable objects.
            if (src == null) throw new NotSupportedException("The stand-in can only instantiate GameObjects and components.");
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component from, Component to)>();
            GameObject copy = Tree(src, map, pairs);
            copy.name = src.name + "(Clone)";
            Object Map(Object o) => !ReferenceEquals(o, null) && map.TryGetValue(o, out var c) ? c : o;
            foreach (var (from, to) in pairs)
            {
                to.CopyFrom(from, Map);
                if (to is MonoBehaviour) CopyFields(from, to, Map);
            }
            Transform ct = copy.tr;
            if (parent != null) { ct.parentT = parent; parent.children.Add(ct); }
            if (pos.HasValue) { ct.position = pos.Value; ct.rotation = rot.Value; }
            else if (parent == null) { ct.lp = src.tr.position; ct.lr = src.tr.rotation; }
            Engine.RefreshTree(copy);
            return map[original];
        }

        static GameObject Tree(GameObject src, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var g = new GameObject(src.name, src.tr is RectTransform) { tag = src.tag, selfActive = src.selfActive };
            map[src] = g; map[src.tr] = g.tr;
            g.tr.lp = src.tr.lp; g.tr.lr = src.tr.lr; g.tr.ls = src.tr.ls;
            pairs.Add((src.tr, g.tr));
            foreach (var c in src.comps)
            {
                if (c is Transform) continue;
                var cc = g.AddRaw(c.GetType());
                map[c] = cc; pairs.Add((c, cc));
            }
            foreach (var ch in src.tr.children)
            {
                var gc = Tree(ch.go, map, pairs);
                gc.tr.parentT = g.tr; g.tr.children.Add(gc.tr);
            }
            return g;
        }

        // The fields Unity serializes: public or [SerializeField], not static or readonly; the game's are values, Objects and arrays.
        static void CopyFields(object from, object to, Func<Object, Object> map)
        {
            for (var t = from.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Public fields marked System.NonSerialized are copied here too, unlike Unity,
                    // which leaves them at the copy's own initial value.
                    if (f.IsInitOnly || (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false))) continue;
                    if (Value(f.FieldType, f.GetValue(from), map, out object v)) f.SetValue(to, v);
                }
        }

        static bool Value(Type t, object v, Func<Object, Object> map, out object result)
        {
            result = v;
            if (t.IsValueType || t == typeof(string)) return true;
            if (typeof(Object).IsAssignableFrom(t)) { result = map((Object)v); return true; }
            // Lists and other class-type fields are not copied and keep the copy's own initial
            // value; Unity also clones List<T> fields and fields of [Serializable] classes.
            if (!t.IsArray) return false;
            if (v == null) return true;
            var e = t.GetElementType();
            var src = (Array)v; var arr = Array.CreateInstance(e, src.Length);
            for (int i = 0; i < src.Length; i++) { if (!Value(e, src.GetValue(i), map, out var x)) return false; arr.SetValue(x, i); }
            result = arr; return true;
        }
    }
}
