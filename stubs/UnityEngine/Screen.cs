// Stand-in for UnityEngine.Screen: the game's window. There is no display; the window keeps
// the size and full-screen state it is given, starting at the display's size.
namespace UnityEngine
{
    public static class Screen
    {
        public static Resolution currentResolution { get; } = new Resolution { width = 1920, height = 1080 };
        public static int width { get; private set; } = currentResolution.width;
        public static int height { get; private set; } = currentResolution.height;
        public static bool fullScreen { get; set; } = true;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }
}
