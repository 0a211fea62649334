// Stand-in for UnityEngine.Animator: remembers the state it was told to play and how far into
// it the game time has gone (nothing is animated; a state lasts one second at speed 1 unless the
// start registered its clip's length). The clips' events, registered by the start, call the named
// method on the behaviours of the Animator's object when the playing state's time passes them.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        string state;
        float startTime;
        float startNormalizedTime;
        float speedValue = 1f;
        bool stopped;
        float eventsPassedTo; // the state's events up to this normalized time have had their turn
        int plays;            // counts the Play calls: an event that plays a state ends the pass

        sealed class ClipEvent
        {
            internal float time;
            internal string function;
            internal object parameter;
        }
        static readonly Dictionary<string, float> lengths = new Dictionary<string, float>();
        static readonly Dictionary<string, List<ClipEvent>> events = new Dictionary<string, List<ClipEvent>>();
        static readonly List<Animator> all = new List<Animator>();

        // The events are passed once per frame, after the coroutines (see PlayerLoop.hooks).
        static Animator() => PlayerLoop.hooks.Add(PassAllEvents);
        public Animator() => all.Add(this);

        // A state's clip lasts this many seconds at speed 1.
        public static void RegisterClip(string stateName, float length) => lengths[stateName] = length;

        // When the state's normalized time passes normalizedTime, functionName is called (without
        // parameter, or with the one given) on every MonoBehaviour of the Animator's object that has it.
        public static void RegisterEvent(string stateName, float normalizedTime, string functionName) =>
            AddEvent(stateName, normalizedTime, functionName, null);
        public static void RegisterEvent(string stateName, float normalizedTime, string functionName, string parameter) =>
            AddEvent(stateName, normalizedTime, functionName, parameter);
        public static void RegisterEvent(string stateName, float normalizedTime, string functionName, int parameter) =>
            AddEvent(stateName, normalizedTime, functionName, parameter);
        public static void RegisterEvent(string stateName, float normalizedTime, string functionName, float parameter) =>
            AddEvent(stateName, normalizedTime, functionName, parameter);

        static void AddEvent(string stateName, float time, string function, object parameter)
        {
            if (!events.TryGetValue(stateName, out var list)) events[stateName] = list = new List<ClipEvent>();
            // in time order; events at the same time in the order they were registered
            int i = list.Count;
            while (i > 0 && list[i - 1].time > time) i--;
            list.Insert(i, new ClipEvent { time = time, function = function, parameter = parameter });
        }

        public float speed
        {
            get => speedValue;
            set
            {
                // keep the time already played, then go on at the new speed
                startNormalizedTime = CurrentNormalizedTime();
                startTime = Time.time;
                speedValue = value;
            }
        }

        public void Play(string stateName) => Play(stateName, -1, 0f);
        public void Play(string stateName, int layer) => Play(stateName, layer, 0f);
        public void Play(string stateName, int layer, float normalizedTime)
        {
            state = stateName;
            startTime = Time.time;
            startNormalizedTime = normalizedTime;
            stopped = false;
            plays++;
            // played from its start, the clip's events at 0 fire too
            eventsPassedTo = normalizedTime > 0f ? normalizedTime : -1f;
        }

        public void CrossFade(string stateName, float transitionDuration, int layer = -1, float normalizedTime = 0f) =>
            Play(stateName, layer, normalizedTime);

        // Stops playing: the state stays where it is.
        public void Stop()
        {
            startNormalizedTime = CurrentNormalizedTime();
            stopped = true;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
            new AnimatorStateInfo(state, CurrentNormalizedTime());

        float CurrentNormalizedTime() =>
            stopped ? startNormalizedTime : startNormalizedTime + (Time.time - startTime) * speedValue / Length(state);

        static float Length(string stateName) =>
            stateName != null && lengths.TryGetValue(stateName, out float l) ? l : 1f;

        static void PassAllEvents()
        {
            all.RemoveAll(a => a.destroyed);
            foreach (var a in all.ToArray())
                if (!a.destroyed) a.PassEvents();
        }

        // Calls the events that the state's time has passed since the last frame. An Animator that
        // is disabled or whose object is inactive lets them go by, as it plays nothing.
        void PassEvents()
        {
            float from = eventsPassedTo, to = CurrentNormalizedTime();
            eventsPassedTo = to;
            if (state == null || !events.TryGetValue(state, out var list) || !isActiveAndEnabled) return;
            int play = plays;
            foreach (var e in list)
            {
                if (e.time <= from || e.time > to) continue;
                Send(e);
                if (plays != play || destroyed || !isActiveAndEnabled) return;
            }
        }

        void Send(ClipEvent e)
        {
            bool received = false;
            foreach (var c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                var m = Receiver(mb.GetType(), e);
                if (m == null) continue;
                received = true;
                World.Call(mb, m, e.parameter == null ? null : new[] { e.parameter });
            }
            if (!received)
                Debug.LogError("'" + name + "' AnimationEvent '" + e.function + "' on animation '" + state + "' has no receiver!");
        }

        static MethodInfo Receiver(System.Type t, ClipEvent e)
        {
            for (; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != e.function) continue;
                    var ps = m.GetParameters();
                    if (e.parameter == null ? ps.Length == 0 : ps.Length == 1 && ps[0].ParameterType.IsInstanceOfType(e.parameter)) return m;
                }
            return null;
        }
    }
}
