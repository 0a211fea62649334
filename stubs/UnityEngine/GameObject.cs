// Stand-in for UnityEngine.GameObject: an object of a scene (or of a prefab), holding components,
// with its active state, its layer and the scene it belongs to; GameObject.Find.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform tr;
        internal bool activeField = true;
        internal bool placeholder;
        internal int sceneHandle; // read on roots: a loaded scene, World.DontDestroyHandle or World.PrefabHandle

        public Transform transform => tr;
        public GameObject gameObject => this;
        /// <summary>
        /// Any number is kept in this stub, but Unity allows only layers 0 to 31 and logs an error
        /// for others.
        /// </summary>
        public int layer { get; set; }
        public bool activeSelf => activeField;
        public bool activeInHierarchy
        {
            get
            {
                Transform t = tr;
                while (true)
                {
                    if (!t.go.activeField) return false;
                    if (t.parentT == null) return t.go.sceneHandle != World.PrefabHandle;
                    t = t.parentT;
                }
            }
        }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, Type.EmptyTypes) { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            bool rect = Array.IndexOf(components, typeof(RectTransform)) >= 0;
            tr = rect ? new RectTransform() : new Transform();
            tr.go = this;
            this.components.Add(tr);
            sceneHandle = World.activeHandle;
            World.objects.Add(this);
            foreach (var t in components)
                if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }

        public void SetActive(bool value)
        {
            if (activeField == value) return;
            World.ChangeActive(this, () => activeField = value);
        }

        // The RectTransform takes the place of the plain Transform (same place in the hierarchy).
        internal void UseRectTransform()
        {
            if (tr is RectTransform) return;
            var old = tr;
            var r = new RectTransform();
            r.go = this;
            r.CopyFrom(old);
            r.parentT = old.parentT;
            if (old.parentT != null) old.parentT.children[old.parentT.children.IndexOf(old)] = r;
            r.children.AddRange(old.children);
            foreach (var c in r.children) c.parentT = r;
            old.children.Clear();
            old.parentT = null;
            old.destroyed = true;
            components[components.IndexOf(old)] = r;
            tr = r;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t) return t;
            // On a placeholder object a missing engine component is added and returned, unlike
            // Unity, whose GetComponent never adds one and gives null.
            if (placeholder && World.IsEngineComponent(typeof(T))) return (T)(object)AddComponent(typeof(T));
            return default;
        }
        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (type.IsInstanceOfType(c)) return c;
            if (placeholder && World.IsEngineComponent(type)) return AddComponent(type);
            return null;
        }
        // This object and its descendants (active ones only unless includeInactive), depth first.
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var l = new List<T>();
            Collect(tr, includeInactive, l);
            return l.ToArray();
        }
        static void Collect<T>(Transform t, bool includeInactive, List<T> l)
        {
            if (!includeInactive && !t.go.activeInHierarchy) return;
            foreach (var c in t.go.components) if (c is T x) l.Add(x);
            foreach (var ch in t.children.ToArray()) Collect(ch, includeInactive, l);
        }
        public T GetComponentInParent<T>()
        {
            // Inactive parents are searched too in this stub, unlike Unity, whose
            // GetComponentInParent without includeInactive returns components on active objects
            // only.
            for (var t = tr; t != null; t = t.parentT)
                foreach (var c in t.go.components) if (c is T x) return x;
            return default;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type componentType) => World.AddComponent(this, componentType, true);

        // An active object by name, or by path "a/b/c" ("/a/b" starts at a root).
        public static GameObject Find(string name)
        {
            string first = name, rest = null;
            bool rootOnly = false;
            if (name.StartsWith("/")) { rootOnly = true; name = name.Substring(1); first = name; }
            int slash = name.IndexOf('/');
            if (slash >= 0) { first = name.Substring(0, slash); rest = name.Substring(slash + 1); }
            foreach (var go in World.objects)
            {
                if (go.destroyed || go.name != first || (rootOnly && go.tr.parentT != null) || !go.activeInHierarchy) continue;
                if (rest == null) return go;
                var t = go.tr.Find(rest);
                if (t != null && t.go.activeInHierarchy) return t.go;
            }
            return null;
        }
    }
}
