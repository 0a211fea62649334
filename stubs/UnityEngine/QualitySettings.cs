// Stand-in for UnityEngine.QualitySettings: the current quality level, kept between launches (as
// Unity keeps the one the player chose) in a small file in the documents folder (or the working
// folder where there is none); 0 until one is set.
using System;
using System.IO;

namespace UnityEngine
{
    public static class QualitySettings
    {
        static string LevelFile => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "QualityLevel.txt");

        public static int GetQualityLevel() => File.Exists(LevelFile) && int.TryParse(File.ReadAllText(LevelFile), out int level) ? level : 0;
        public static void SetQualityLevel(int index) { File.WriteAllText(LevelFile, index.ToString()); }
    }
}
