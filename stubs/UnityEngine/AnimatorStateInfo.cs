// Stand-in for UnityEngine.AnimatorStateInfo: the state an Animator is playing.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        readonly string state;

        internal AnimatorStateInfo(string state, float normalizedTime)
        {
            this.state = state;
            this.normalizedTime = normalizedTime;
        }

        // Time into the state, in state lengths (a state lasts one second at speed 1, or its registered clip length).
        public float normalizedTime { get; }

        // True for the state's name alone or prefixed with its layer ("Layer.State").
        public bool IsName(string name) =>
            state != null && (name == state || name.EndsWith("." + state));
    }
}
