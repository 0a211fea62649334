// Stand-in for UnityEngine.RuntimePlatform: the platform the game runs on (Application.platform).
namespace UnityEngine
{
    public enum RuntimePlatform
    {
        /// <summary>
        /// Only some of Unity's platforms are listed here.
        /// </summary>
        OSXPlayer = 1, WindowsPlayer = 2, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, TizenPlayer = 23,
    }
}
