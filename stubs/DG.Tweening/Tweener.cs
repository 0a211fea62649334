// Stand-in for DOTween's Tweener: a tween of one value of one target, made by the shortcut methods.
using System;

namespace DG.Tweening
{
    public sealed class Tweener : Tween
    {
        readonly Action begin;
        readonly Action<float> apply;

        internal Tweener(object target, float duration, Action begin, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            this.apply = apply;
            DOTween.Add(this);
        }

        internal override void Begin() => begin();
        internal override void Apply(float t) => apply(t);

        // A tween that reads the value with get when it starts and sets lerp(start, end, t) with set.
        internal static Tweener For<T>(object target, float duration, Func<T> get, Action<T> set, T end, Func<T, T, float, T> lerp)
        {
            T from = default;
            return new Tweener(target, duration, () => from = get(), t => set(lerp(from, end, t)));
        }

        internal static float Lerp(float a, float b, float t) => a + (b - a) * t;

        // A tween of the alpha of a colour read with get and written back whole with set.
        internal static Tweener Alpha(object target, float duration, Func<UnityEngine.Color> get, Action<UnityEngine.Color> set, float end) =>
            For(target, duration, () => get().a, a =>
            {
                UnityEngine.Color c = get();
                c.a = a;
                set(c);
            }, end, Lerp);
    }
}
