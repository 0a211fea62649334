// Stand-in for UnityEngine.Application: scene loading (LoadLevel, LoadLevelAsync, loadedLevelName),
// Quit (sets isQuitRequested and raises quitting, which the start reads), the platform; OpenURL
// and CaptureScreenshot only log.
using System;

namespace UnityEngine
{
    public static class Application
    {
        public static bool isEditor => false;
        public static RuntimePlatform platform =>
            OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer :
            OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;

        public static string loadedLevelName => World.activeSceneName;

        // The switch happens at the end of the current frame step.
        public static void LoadLevel(string name) => World.pendingLoad = name;
        public static AsyncOperation LoadLevelAsync(string name)
        {
            var op = new AsyncOperation { sceneName = name, startFrame = Time.frameCount };
            World.asyncLoads.Add(op);
            return op;
        }

        public static bool isQuitRequested { get; private set; }
        public static event Action quitting;
        public static void Quit()
        {
            isQuitRequested = true;
            quitting?.Invoke();
        }

        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
        public static void CaptureScreenshot(string filename) => Debug.Log("CaptureScreenshot: " + filename);

        internal static void Reset() => isQuitRequested = false;
    }
}
