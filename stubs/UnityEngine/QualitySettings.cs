// Stand-in for UnityEngine.QualitySettings: the current quality level, kept.
namespace UnityEngine
{
    public static class QualitySettings
    {
        static int level;

        public static int GetQualityLevel() => level;
        public static void SetQualityLevel(int index) { level = index; }
    }
}
