// Stand-in for UnityEngine.Input: keys and typed text that the start (or a test) queues. Each
// queued entry is one frame: its keys are down (GetKeyDown and GetKey) during exactly that frame
// step; its text is inputString during that frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        sealed class Frame { internal KeyCode[] keys = new KeyCode[0]; internal string text = ""; }

        static readonly Queue<Frame> queued = new Queue<Frame>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        // Presses these keys together for one frame. Each frame step takes the next queued entry.
        public static void QueueKeyPress(params KeyCode[] keys) => queued.Enqueue(new Frame { keys = keys });
        // Types this text during one frame (inputString).
        public static void QueueText(string text) => queued.Enqueue(new Frame { text = text });
        public static int queuedFrames => queued.Count;

        public static string inputString { get; private set; } = "";

        public static bool GetKey(KeyCode key) => down.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKey(string name) => GetKey(KeyOf(name));

        // A letter or digit ("a", "1"), else a KeyCode name ("return", "escape", "f1").
        static KeyCode KeyOf(string name)
        {
            name = name.ToLowerInvariant();
            if (name.Length == 1 && name[0] >= 'a' && name[0] <= 'z') return (KeyCode)name[0];
            if (name.Length == 1 && name[0] >= '0' && name[0] <= '9') return KeyCode.Alpha0 + (name[0] - '0');
            return System.Enum.TryParse(name, true, out KeyCode k) ? k : KeyCode.None;
        }

        internal static void BeginFrame()
        {
            if (queued.Count == 0) return;
            var f = queued.Dequeue();
            foreach (var k in f.keys) down.Add(k);
            inputString = f.text;
        }
        internal static void EndFrame()
        {
            down.Clear();
            inputString = "";
        }
        internal static void Reset()
        {
            queued.Clear();
            down.Clear();
            inputString = "";
        }
    }
}
