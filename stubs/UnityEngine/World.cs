// Stand-in for the inside of the Unity engine: the live objects, the behaviours' messages found by
// reflection, active-state changes, coroutines, invokes, destroys and scene switches. The
// PlayerLoop drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class World
    {
        internal const int PrefabHandle = -1, DontDestroyHandle = -2;
        internal static int activeHandle;
        internal static string activeSceneName = "";

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<MonoBehaviour> startPending = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<InvokeCall> invokes = new List<InvokeCall>();
        internal static readonly List<(Object obj, float time)> destroyQueue = new List<(Object, float)>();
        internal static readonly List<AsyncOperation> asyncLoads = new List<AsyncOperation>();
        internal static string pendingLoad;

        // While > 0, Awake waits: objects built together (an Instantiate copy, a scene, a component
        // with its placeholders) are all made before any Awake runs.
        static int batchDepth;
        static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();

        internal sealed class InvokeCall
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float time, rate;
        }

        // ---- messages ----
        internal sealed class Messages
        {
            internal MethodInfo Awake, OnEnable, Start, Update, FixedUpdate, LateUpdate, OnDisable, OnDestroy;
        }
        static readonly Dictionary<Type, Messages> messages = new Dictionary<Type, Messages>();

        internal static Messages MessagesOf(Type t)
        {
            if (messages.TryGetValue(t, out var m)) return m;
            m = new Messages
            {
                Awake = Find(t, "Awake"), OnEnable = Find(t, "OnEnable"), Start = Find(t, "Start"),
                Update = Find(t, "Update"), FixedUpdate = Find(t, "FixedUpdate"), LateUpdate = Find(t, "LateUpdate"),
                OnDisable = Find(t, "OnDisable"), OnDestroy = Find(t, "OnDestroy"),
            };
            messages[t] = m;
            return m;
        }
        static MethodInfo Find(Type t, string name)
        {
            for (; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null) return m;
            }
            return null;
        }

        // Calls a method of a behaviour; an exception is logged and kept, and the frame goes on, as in Unity.
        internal static object Call(MonoBehaviour mb, MethodInfo m, object[] args = null)
        {
            if (m == null) return null;
            try { return m.Invoke(mb, args); }
            catch (TargetInvocationException e) { Report(e.InnerException ?? e); return null; }
        }
        internal static void Report(Exception e)
        {
            PlayerLoop.errors.Add(e);
            Debug.LogException(e);
        }

        internal static bool IsEngineType(Type t) => t.Assembly == typeof(World).Assembly;
        internal static bool IsEngineComponent(Type t) =>
            IsEngineType(t) && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract
            && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour);

        // ---- components ----
        // fresh: a new component (its required components come first, a game script gets its
        // placeholders); not fresh: a copy's component, whose fields Instantiate fills.
        internal static Component AddComponent(GameObject go, Type t, bool fresh)
        {
            if (typeof(Transform).IsAssignableFrom(t))
            {
                if (t == typeof(RectTransform)) go.UseRectTransform();
                return go.tr;
            }
            if (fresh)
                foreach (RequireComponent rc in t.GetCustomAttributes(typeof(RequireComponent), true))
                    foreach (var req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    {
                        if (req == null) continue;
                        if (req == typeof(RectTransform)) go.UseRectTransform();
                        else if (!req.IsAbstract && !typeof(Transform).IsAssignableFrom(req) && !HasComponent(go, req)) AddComponent(go, req, true);
                    }
            // DisallowMultipleComponent is not checked, so a second copy of such a component is
            // added, where Unity refuses it and returns null.
            var c = (Component)Activator.CreateInstance(t, true);
            c.go = go;
            go.components.Add(c);
            if (c is MonoBehaviour mb)
            {
                behaviours.Add(mb);
                startPending.Add(mb);
                BeginBatch();
                try
                {
                    pendingAwake.Add(mb);
                    if (fresh && !IsEngineType(t)) Placeholders.Fill(mb);
                }
                finally { EndBatch(); }
            }
            return c;
        }
        static bool HasComponent(GameObject go, Type t)
        {
            foreach (var c in go.components) if (t.IsInstanceOfType(c)) return true;
            return false;
        }

        internal static void BeginBatch() => batchDepth++;
        internal static void EndBatch()
        {
            if (--batchDepth > 0) return;
            while (pendingAwake.Count > 0)
            {
                var list = pendingAwake.ToArray();
                pendingAwake.Clear();
                foreach (var mb in list) Sync(mb);
            }
        }

        // Brings a behaviour to the state its object and its enabled flag call for: Awake once the
        // object is active, then OnEnable / OnDisable as it goes live or not.
        internal static void Sync(MonoBehaviour mb)
        {
            if (mb.destroyed || mb.go == null) return;
            if (!mb.awoken)
            {
                if (!mb.go.activeInHierarchy) return;
                if (batchDepth > 0) { if (!pendingAwake.Contains(mb)) pendingAwake.Add(mb); return; }
                mb.awoken = true;
                Call(mb, MessagesOf(mb.GetType()).Awake);
                if (mb.destroyed) return;
            }
            bool shouldLive = mb.enabledField && mb.go.activeInHierarchy;
            if (shouldLive && !mb.live)
            {
                mb.live = true;
                Call(mb, MessagesOf(mb.GetType()).OnEnable);
            }
            else if (!shouldLive && mb.live)
            {
                mb.live = false;
                Call(mb, MessagesOf(mb.GetType()).OnDisable);
            }
        }

        // Runs a change (SetActive, SetParent) and tells the behaviours of every object whose
        // activeInHierarchy changed; an object that goes inactive loses its coroutines.
        internal static void ChangeActive(GameObject root, Action change)
        {
            var subtree = new List<GameObject>();
            Subtree(root.tr, subtree);
            var before = new bool[subtree.Count];
            for (int i = 0; i < subtree.Count; i++) before[i] = subtree[i].activeInHierarchy;
            change();
            for (int i = 0; i < subtree.Count; i++)
            {
                var go = subtree[i];
                if (go.destroyed) continue;
                bool now = go.activeInHierarchy;
                if (now == before[i]) continue;
                foreach (var c in go.components.ToArray())
                    if (c is MonoBehaviour mb)
                    {
                        if (!now) StopCoroutines(mb, x => true);
                        Sync(mb);
                    }
            }
        }
        internal static void Subtree(Transform t, List<GameObject> into)
        {
            into.Add(t.go);
            foreach (var c in t.children.ToArray()) Subtree(c, into);
        }

        // ---- destroy ----
        internal static void QueueDestroy(Object obj, float t) => destroyQueue.Add((obj, Time.time + t));

        internal static void RunDestroys()
        {
            var due = destroyQueue.FindAll(d => d.time <= Time.time);
            destroyQueue.RemoveAll(d => d.time <= Time.time);
            foreach (var d in due) DestroyNow(d.obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            // A Transform is skipped here with no message, where Unity logs an error that a
            // Transform can't be destroyed and the GameObject should be destroyed instead.
            if (obj is GameObject go) DestroyGameObject(go);
            else if (obj is Transform) return;
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb) Finish(mb);
                c.destroyed = true;
                c.go?.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void DestroyGameObject(GameObject root)
        {
            var all = new List<GameObject>();
            Subtree(root.tr, all);
            foreach (var go in all)
                foreach (var c in go.components.ToArray())
                    if (c is MonoBehaviour mb && mb.live && !mb.destroyed) { mb.live = false; Call(mb, MessagesOf(mb.GetType()).OnDisable); }
            foreach (var go in all)
                foreach (var c in go.components.ToArray())
                {
                    if (c is MonoBehaviour mb) Finish(mb);
                    c.destroyed = true;
                }
            if (root.tr.parentT != null) root.tr.parentT.children.Remove(root.tr);
            foreach (var go in all)
            {
                go.destroyed = true;
                objects.Remove(go);
            }
        }

        static void Finish(MonoBehaviour mb)
        {
            if (mb.destroyed) return;
            if (mb.live) { mb.live = false; Call(mb, MessagesOf(mb.GetType()).OnDisable); }
            StopCoroutines(mb, x => true);
            invokes.RemoveAll(i => i.owner == mb);
            if (mb.awoken) Call(mb, MessagesOf(mb.GetType()).OnDestroy);
            mb.destroyed = true;
            behaviours.Remove(mb);
            startPending.Remove(mb);
        }

        // ---- frame phases ----
        internal static void RunStarts()
        {
            bool any = true;
            while (any)
            {
                any = false;
                foreach (var mb in startPending.ToArray())
                {
                    if (mb.destroyed || !mb.live || mb.started) continue;
                    mb.started = true;
                    startPending.Remove(mb);
                    any = true;
                    if (Call(mb, MessagesOf(mb.GetType()).Start) is IEnumerator e) StartCoroutine(mb, e, null);
                }
            }
        }

        internal static void RunMessage(Func<Messages, MethodInfo> pick)
        {
            foreach (var mb in behaviours.ToArray())
            {
                var m = pick(MessagesOf(mb.GetType()));
                if (m != null && mb.live && mb.started && !mb.destroyed) Call(mb, m);
            }
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string name)
        {
            if (routine == null) return null;
            if (mb.destroyed || !mb.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = mb, routine = routine, methodName = name };
            c.stack.Add(routine);
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour mb, Predicate<Coroutine> which)
        {
            foreach (var c in coroutines.ToArray())
                if (c.owner == (object)mb && !c.done && which(c)) c.done = true;
            coroutines.RemoveAll(c => c.done);
        }

        static void Advance(Coroutine c)
        {
            while (!c.done)
            {
                var top = c.stack[c.stack.Count - 1];
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Report(e); c.done = true; break; }
                if (c.done) break;
                if (!more)
                {
                    c.stack.RemoveAt(c.stack.Count - 1);
                    if (c.stack.Count == 0) c.done = true;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { c.stack.Add(nested); continue; }
                c.wait = y;
                c.yieldFrame = Time.frameCount;
                c.yieldFixedStep = fixedSteps;
                if (y is WaitForSeconds w) c.until = Time.time + w.seconds;
                return;
            }
            coroutines.Remove(c);
            foreach (var w in coroutines.ToArray())
                if (w.wait == c && !w.done) Advance(w);
        }

        static bool Ready(Coroutine c)
        {
            switch (c.wait)
            {
                case WaitForFixedUpdate _: return false;
                case WaitForSeconds _: return Time.frameCount > c.yieldFrame && Time.time >= c.until;
                case Coroutine other: return other.done;
                case AsyncOperation op: return op.isDone;
                default: return Time.frameCount > c.yieldFrame;
            }
        }

        internal static void RunCoroutines()
        {
            foreach (var c in coroutines.ToArray())
            {
                if (c.done) continue;
                if (c.owner.destroyed || !c.owner.go.activeInHierarchy) { c.done = true; continue; }
                if (Ready(c)) Advance(c);
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal static int fixedSteps;
        internal static void RunFixedCoroutines()
        {
            foreach (var c in coroutines.ToArray())
                if (!c.done && c.wait is WaitForFixedUpdate && fixedSteps > c.yieldFixedStep) Advance(c);
            coroutines.RemoveAll(c => c.done);
        }

        // ---- invokes ----
        internal static void AddInvoke(MonoBehaviour mb, string method, float time, float rate) =>
            invokes.Add(new InvokeCall { owner = mb, method = method, time = Time.time + time, rate = rate });

        internal static void RunInvokes()
        {
            foreach (var i in invokes.ToArray())
            {
                while (invokes.Contains(i) && i.time <= Time.time)
                {
                    if (i.owner.destroyed) { invokes.Remove(i); break; }
                    if (i.rate < 0f) invokes.Remove(i);
                    var m = FindMethod(i.owner.GetType(), i.method);
                    if (m == null) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
                    else Call(i.owner, m);
                    if (i.rate <= 0f) break;
                    i.time += i.rate;
                }
            }
        }
        static MethodInfo FindMethod(Type t, string name)
        {
            for (; t != null; t = t.BaseType)
            {
                var m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null) return m;
            }
            return null;
        }

        // ---- scenes ----
        static int sceneCounter;

        // Destroys every scene object that is not DontDestroyOnLoad, then builds the named scene
        // from the set-up the start registered (all of it before any Awake, as a scene loads).
        internal static void LoadScene(string name)
        {
            foreach (var go in objects.ToArray())
                if (!go.destroyed && go.tr.parentT == null && go.sceneHandle != DontDestroyHandle && go.sceneHandle != PrefabHandle)
                    DestroyGameObject(go);
            activeHandle = ++sceneCounter;
            activeSceneName = name;
            var build = SceneManagement.SceneSetups.Get(name);
            // By this point the old scene objects are already destroyed, and activeHandle and
            // activeSceneName already name the new scene, while Unity, asked for a scene it can't
            // load, logs an error and keeps the current scene.
            if (build == null) { Debug.LogError("Scene '" + name + "' couldn't be loaded: no set-up registered for it."); return; }
            BeginBatch();
            try { build(); }
            catch (Exception e) { Report(e); }
            finally { EndBatch(); }
        }

        internal static void RunSceneLoads()
        {
            foreach (var op in asyncLoads.ToArray())
            {
                if (Time.frameCount <= op.startFrame) continue;
                op.progress = 0.9f;
                if (!op.allowSceneActivation) continue;
                asyncLoads.Remove(op);
                LoadScene(op.sceneName);
                op.progress = 1f;
                op.isDone = true;
            }
            if (pendingLoad != null)
            {
                string n = pendingLoad;
                pendingLoad = null;
                LoadScene(n);
            }
        }

        internal static void Clear()
        {
            foreach (var go in objects) { go.destroyed = true; foreach (var c in go.components) c.destroyed = true; }
            objects.Clear();
            behaviours.Clear();
            startPending.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            asyncLoads.Clear();
            pendingAwake.Clear();
            batchDepth = 0;
            pendingLoad = null;
            activeHandle = 0;
            sceneCounter = 0;
            activeSceneName = "";
            fixedSteps = 0;
        }
    }
}
