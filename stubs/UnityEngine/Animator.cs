// Stand-in for UnityEngine.Animator: remembers the state it was told to play and how far into
// it the game time has gone (nothing is animated; a state lasts one second at speed 1).
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        string state;
        float startTime;
        float startNormalizedTime;
        float speedValue = 1f;
        bool stopped;

        public float speed
        {
            get => speedValue;
            set
            {
                // keep the time already played, then go on at the new speed
                startNormalizedTime = CurrentNormalizedTime();
                startTime = Time.time;
                speedValue = value;
            }
        }

        public void Play(string stateName) => Play(stateName, -1, 0f);
        public void Play(string stateName, int layer) => Play(stateName, layer, 0f);
        public void Play(string stateName, int layer, float normalizedTime)
        {
            state = stateName;
            startTime = Time.time;
            startNormalizedTime = normalizedTime;
            stopped = false;
        }

        public void CrossFade(string stateName, float transitionDuration, int layer = -1, float normalizedTime = 0f) =>
            Play(stateName, layer, normalizedTime);

        // Stops playing: the state stays where it is.
        public void Stop()
        {
            startNormalizedTime = CurrentNormalizedTime();
            stopped = true;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
            new AnimatorStateInfo(state, CurrentNormalizedTime());

        float CurrentNormalizedTime() =>
            stopped ? startNormalizedTime : startNormalizedTime + (Time.time - startTime) * speedValue;
    }
}
