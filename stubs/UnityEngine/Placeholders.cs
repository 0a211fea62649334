// Stand-in for what a scene or a prefab holds: when a game script is added, each of its public or
// [SerializeField] fields (not [HideInInspector], which the editor cannot set) that is null and
// whose type is an engine object gets a blank placeholder: a child object named after the field
// (carrying the component the field wants), or a blank asset named after the field. A script
// already being made higher up in the same chain is linked, not made again; a field of the
// script's own kind stays null. A placeholder object
// answers GetComponent of an engine component type with a blank one. The start can mark the
// objects it builds with Placeholders.Mark.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Placeholders
    {
        static readonly List<MonoBehaviour> chain = new List<MonoBehaviour>();

        public static void Mark(GameObject go, bool isPlaceholder) => go.placeholder = isPlaceholder;
        public static bool IsPlaceholder(GameObject go) => go.placeholder;

        internal static void Fill(MonoBehaviour mb)
        {
            chain.Add(mb);
            try
            {
                for (var t = mb.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!typeof(Object).IsAssignableFrom(f.FieldType) || !Copier.Serialized(f) || f.IsDefined(typeof(HideInInspector), false)) continue;
                        if ((Object)f.GetValue(mb) != null) continue;
                        var v = Make(mb, f.Name, f.FieldType);
                        if (v != null) f.SetValue(mb, v);
                    }
            }
            finally { chain.Remove(mb); }
        }

        static Object Make(MonoBehaviour owner, string name, Type t)
        {
            // A field of the owner's own kind (a link to another object like it) stays empty.
            if (t.IsAbstract || t.IsInstanceOfType(owner)) return null;
            if (t == typeof(GameObject)) return Child(owner, name);
            if (typeof(Component).IsAssignableFrom(t))
            {
                foreach (var m in chain) if (t.IsInstanceOfType(m)) return m;
                var child = Child(owner, name);
                if (typeof(Transform).IsAssignableFrom(t)) return child.tr;
                return World.AddComponent(child, t, true);
            }
            var asset = (Object)Activator.CreateInstance(t, true);
            asset.name = name;
            return asset;
        }

        static GameObject Child(MonoBehaviour owner, string name)
        {
            var g = new GameObject(name, typeof(RectTransform)) { placeholder = true };
            g.tr.Attach(owner.go.tr);
            return g;
        }
    }
}
