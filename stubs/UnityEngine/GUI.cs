// Stand-in for UnityEngine.GUI (immediate-mode GUI): nothing is drawn, so a button is never clicked.
namespace UnityEngine
{
    public static class GUI
    {
        public static bool Button(Rect position, string text) => false;
    }
}
