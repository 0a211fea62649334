// Stand-in for DOTween's Tween: a value moved from its start to its end over game time, with an
// ease, a delay, loops and an OnComplete callback. DOTween steps it once per frame.
namespace DG.Tweening
{
    public abstract class Tween
    {
        internal object target;
        internal float duration;
        internal float delay;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;
        internal bool active = true;
        bool started;
        float waited, elapsed;

        // Reads the start value; called when the tween starts, after its delay.
        internal abstract void Begin();
        // Sets the value at position t of the way (0 = start value, 1 = end value; eases may overshoot).
        internal abstract void Apply(float t);

        internal void Advance(float dt)
        {
            if (!started)
            {
                waited += dt;
                if (waited < delay) return;
                dt = waited - delay;
                started = true;
                Begin();
            }
            elapsed += dt;
            if (duration <= 0f || (loops >= 0 && elapsed >= duration * loops))
            {
                Finish();
                return;
            }
            int cycle = (int)(elapsed / duration);
            float pos = elapsed / duration - cycle;
            if (loopType == LoopType.Yoyo && cycle % 2 == 1) pos = 1f - pos;
            Apply(EaseCurve.At(ease, pos));
        }

        // Puts the value at the end of its last loop, ends the tween and calls OnComplete.
        internal void Finish()
        {
            if (!started)
            {
                started = true;
                Begin();
            }
            bool endsAtStart = loopType == LoopType.Yoyo && loops > 0 && loops % 2 == 0;
            Apply(endsAtStart ? 0f : 1f);
            active = false;
            DOTween.Remove(this);
            onComplete?.Invoke();
        }

        internal void Kill(bool complete)
        {
            if (!active) return;
            if (complete)
            {
                Finish();
                return;
            }
            active = false;
            DOTween.Remove(this);
        }
    }
}
