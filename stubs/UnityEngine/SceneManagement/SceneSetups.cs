// Stand-in for the scenes a Unity build holds: the start registers, for each scene name, the code
// that builds its objects; loading a scene (Application.LoadLevel, LoadLevelAsync, or Load here)
// destroys what is not DontDestroyOnLoad and runs that code. Every Awake of the new scene runs
// after the whole set-up has run.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneSetups
    {
        static readonly Dictionary<string, Action> setups = new Dictionary<string, Action>();

        public static void Register(string sceneName, Action build) => setups[sceneName] = build;
        public static void Clear() => setups.Clear();

        // Loads the scene now (outside a frame step: at the start, in tests).
        public static void Load(string sceneName) => World.LoadScene(sceneName);

        internal static Action Get(string sceneName) => setups.TryGetValue(sceneName, out var a) ? a : null;
    }
}
