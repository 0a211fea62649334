// Stand-in for UnityEngine.AsyncOperation: a scene loading in the background. progress reaches
// 0.9 at the end of the frame step after the one it started in; the switch happens at the end of a frame once
// allowSceneActivation is true, then isDone is true and progress 1.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal string sceneName;
        internal int startFrame;
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }
}
