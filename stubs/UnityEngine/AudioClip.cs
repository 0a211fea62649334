// Stand-in for UnityEngine.AudioClip: a sound asset (silent).
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
