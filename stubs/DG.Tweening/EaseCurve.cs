// Part of the DOTween stand-in: the ease curves, mapping the time fraction t (0..1) to the value
// fraction (0 at 0, 1 at 1; Elastic overshoots).
using System;

namespace DG.Tweening
{
    internal static class EaseCurve
    {
        internal static float At(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InOutSine: return (float)(1.0 - Math.Cos(Math.PI * t)) / 2f;
                case Ease.OutExpo: return t >= 1f ? 1f : 1f - (float)Math.Pow(2.0, -10.0 * t);
                case Ease.InOutExpo:
                    if (t <= 0f) return 0f;
                    if (t >= 1f) return 1f;
                    return t < 0.5f ? (float)Math.Pow(2.0, 20.0 * t - 10.0) / 2f
                                    : 1f - (float)Math.Pow(2.0, 10.0 - 20.0 * t) / 2f;
                case Ease.InOutCirc:
                    return t < 0.5f ? (1f - (float)Math.Sqrt(1.0 - 4.0 * t * t)) / 2f
                                    : (1f + (float)Math.Sqrt(1.0 - (2.0 - 2.0 * t) * (2.0 - 2.0 * t))) / 2f;
                case Ease.InOutElastic:
                    if (t <= 0f) return 0f;
                    if (t >= 1f) return 1f;
                    // a decaying sine wave of period 0.225 around the halfway step
                    double w = Math.Sin((20.0 * t - 11.125) * 2.0 * Math.PI / 4.5);
                    return t < 0.5f ? (float)(-Math.Pow(2.0, 20.0 * t - 10.0) * w / 2.0)
                                    : (float)(Math.Pow(2.0, 10.0 - 20.0 * t) * w / 2.0 + 1.0);
                case Ease.InOutBounce:
                    return t < 0.5f ? (1f - Bounce(1f - 2f * t)) / 2f : (1f + Bounce(2f * t - 1f)) / 2f;
                // Eases not listed fall back to OutQuad here; DOTween computes each ease it
                // offers.
                default: return 1f - (1f - t) * (1f - t); // OutQuad
            }
        }

        // A ball dropped at 0 landing at 1 and bouncing three times, each bounce lower.
        static float Bounce(float t)
        {
            const float k = 7.5625f;
            if (t < 1f / 2.75f) return k * t * t;
            if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return k * t * t + 0.75f; }
            if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return k * t * t + 0.9375f; }
            t -= 2.625f / 2.75f;
            return k * t * t + 0.984375f;
        }
    }
}
