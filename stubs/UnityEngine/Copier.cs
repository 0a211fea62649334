// Stand-in for Unity's Instantiate: copies a GameObject with its children and components. An
// engine component keeps all its state; a game script gets its serialized fields (public or
// [SerializeField], of a type Unity serializes) as Unity copies them, the rest as its constructor
// leaves them. References into the copied tree are re-pointed into the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Copier
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly object Keep = new object();

        internal static Object Instantiate(Object original, Transform parent, bool worldStays, Vector3? pos, Quaternion? rot)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            // An asset is copied memberwise here, so its class fields share their objects with the
            // original, unlike Unity, which copies an asset through serialization.
            if (src == null) return original.CloneAsset();

            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy;
            World.BeginBatch();
            try
            {
                copy = CopyTree(src, null, map);
                foreach (var pair in map)
                {
                    if (pair.Key is Transform t) ((Transform)pair.Value).CopyFrom(t);
                    else if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
                }
                copy.name = src.name + "(Clone)";
                Transform ct = copy.tr;
                if (parent != null) ct.Attach(parent);
                if (pos.HasValue) { ct.position = pos.Value; ct.rotation = rot.Value; }
                else if (parent == null || worldStays) { ct.position = src.tr.position; ct.rotation = src.tr.rotation; }
            }
            finally { World.EndBatch(); }
            return original is GameObject ? copy : map[original];
        }

        static GameObject CopyTree(GameObject src, GameObject parentCopy, Dictionary<Object, Object> map)
        {
            var g = src.tr is RectTransform ? new GameObject(src.name, typeof(RectTransform)) : new GameObject(src.name);
            g.activeField = src.activeField;
            g.layer = src.layer;
            g.placeholder = src.placeholder;
            map[src] = g;
            map[src.tr] = g.tr;
            foreach (var c in src.components)
                if (!(c is Transform)) map[c] = World.AddComponent(g, c.GetType(), false);
            if (parentCopy != null) g.tr.Attach(parentCopy.tr);
            foreach (var child in src.tr.children.ToArray()) CopyTree(child.go, g, map);
            return g;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour b) ((Behaviour)to).enabledField = b.enabledField;
            for (var t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool engine = World.IsEngineType(t);
                foreach (var f in t.GetFields(Fields))
                {
                    if (f.IsLiteral || (!engine && !Serialized(f))) continue;
                    object v = Value(f.GetValue(from), f.FieldType, engine, map, 0);
                    if (v != Keep) f.SetValue(to, v);
                }
            }
        }

        // What Unity serializes on a script: public or [SerializeField], not [NonSerialized], not readonly.
        internal static bool Serialized(FieldInfo f) =>
            (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsNotSerialized && !f.IsInitOnly;

        static object Value(object v, Type declared, bool engine, Dictionary<Object, Object> map, int depth)
        {
            // A null field stays null in this stub, but Unity's serializer has no null for a plain
            // serializable class field and gives the copy a new default instance.
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            // The value's runtime type is copied here, so a derived instance keeps its class,
            // unlike Unity, which without [SerializeReference] copies such a field as its declared
            // type.
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string) return v;
            if (t.IsValueType) return engine || World.IsEngineType(t) || t.IsSerializable ? v : Keep;
            if (v is Delegate || depth > 7) return Keep;
            if (t.IsArray)
            {
                var a = (Array)v;
                Type et = t.GetElementType();
                if (!engine && !SerializableElement(et)) return Keep;
                var na = Array.CreateInstance(et, a.Length);
                for (int i = 0; i < a.Length; i++) { var x = Value(a.GetValue(i), et, engine, map, depth + 1); na.SetValue(x == Keep ? null : x, i); }
                return na;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type et = t.GetGenericArguments()[0];
                if ((!engine && !SerializableElement(et)) || typeof(Delegate).IsAssignableFrom(et)) return Keep;
                var nl = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)v) { var x = Value(e, et, engine, map, depth + 1); nl.Add(x == Keep ? null : x); }
                return nl;
            }
            if (engine ? !World.IsEngineType(t) : !GameSerializable(t)) return Keep;
            object copy = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
                ? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
            for (var bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
                foreach (var f in bt.GetFields(Fields))
                {
                    if (f.IsLiteral || (!engine && !Serialized(f))) continue;
                    object x = Value(f.GetValue(v), f.FieldType, engine, map, depth + 1);
                    if (x != Keep) f.SetValue(copy, x);
                }
            return copy;
        }

        static bool GameSerializable(Type t) => t.IsSerializable && t.Assembly != typeof(object).Assembly;

        static bool SerializableElement(Type et) =>
            et.IsPrimitive || et.IsEnum || et == typeof(string) || typeof(Object).IsAssignableFrom(et)
            || (!et.IsArray && GameSerializable(et))
            || (et.IsValueType && World.IsEngineType(et));
    }
}
