// Stand-in for UnityEngine.Resources. Load of a path whose last part names a MonoBehaviour class of
// the game (or that name followed by "Prefab") gives a prefab: an object outside the scene
// carrying that component with its placeholders (Instantiate puts a copy in the scene). Any other
// path gives a blank placeholder object, or a blank asset of the asked type, named after the last
// part. What a prefab holds beyond that (lists, children) comes from the set-up that the start
// registers under the prefab's name in Resources.prefabSetups. LoadAll reads the names listed in <app folder>/Resources/<path>.txt, one a line. Results
// are kept per path, as assets are.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static readonly Dictionary<string, Object[]> loadedAll = new Dictionary<string, Object[]>();
        static Dictionary<string, Type> scripts;
        static int scannedAssemblies;
        /// <summary>Set-ups of prefabs, by the last part of their path, run once when the prefab is made.</summary>
        public static readonly Dictionary<string, Action<GameObject>> prefabSetups = new Dictionary<string, Action<GameObject>>();

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path, Type systemTypeInstance)
        {
            Type t = systemTypeInstance;
            bool wantsObject = t == typeof(Object) || t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t);
            string key = (wantsObject ? "GameObject" : t.FullName) + ":" + path;
            if (!loaded.TryGetValue(key, out var o))
            {
                o = wantsObject ? Prefab(path) : Blank(t, LastPart(path));
                loaded[key] = o;
            }
            if (typeof(Component).IsAssignableFrom(t)) return ((GameObject)o).GetComponent(t);
            return o;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string key = typeof(T).FullName + ":" + path;
            if (!loadedAll.TryGetValue(key, out var all))
            {
                var list = new List<Object>();
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
                if (File.Exists(file))
                    foreach (var line in File.ReadAllLines(file))
                        if (line.Trim().Length > 0) list.Add(Blank(typeof(T), line.Trim()));
                all = list.ToArray();
                loadedAll[key] = all;
            }
            var r = new T[all.Length];
            for (int i = 0; i < all.Length; i++) r[i] = (T)all[i];
            return r;
        }

        static string LastPart(string path) => path.Substring(path.LastIndexOf('/') + 1);

        static Object Blank(Type t, string name)
        {
            var o = (Object)Activator.CreateInstance(t, true);
            o.name = name;
            return o;
        }

        static GameObject Prefab(string path)
        {
            string name = LastPart(path);
            var go = new GameObject(name, typeof(RectTransform)) { placeholder = true, sceneHandle = World.PrefabHandle };
            Type script = Script(name);
            if (script == null && name.EndsWith("Prefab")) script = Script(name.Substring(0, name.Length - "Prefab".Length));
            if (script != null) go.AddComponent(script);
            if (prefabSetups.TryGetValue(name, out var setup)) setup(go);
            return go;
        }

        // A MonoBehaviour class of the game (outside the engine's assembly), by its simple name.
        static Type Script(string name)
        {
            var assemblies = AppDomain.CurrentDomain.GetAssemblies();
            if (scripts == null || scannedAssemblies != assemblies.Length)
            {
                scripts = new Dictionary<string, Type>();
                scannedAssemblies = assemblies.Length;
                foreach (var a in assemblies)
                {
                    if (a == typeof(Resources).Assembly || a.IsDynamic) continue;
                    Type[] types;
                    try { types = a.GetTypes(); }
                    catch (System.Reflection.ReflectionTypeLoadException e) { types = e.Types; }
                    foreach (var t in types)
                        if (t != null && typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract) scripts[t.Name] = t;
                }
            }
            return scripts.TryGetValue(name, out var s) ? s : null;
        }

        internal static void Reset()
        {
            loaded.Clear();
            loadedAll.Clear();
        }
    }
}
