// Stand-in for DOTween's ShortcutExtensions43: the tweens of sprite renderers.
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Only DOColor and DOFade of SpriteRenderer are here; DOTween's class has more, such as
    /// DOGradientColor.
    /// </summary>
    public static class ShortcutExtensions43
    {
        public static Tweener DOColor(this SpriteRenderer r, Color endValue, float duration) =>
            Tweener.For(r, duration, () => r.color, c => r.color = c, endValue, Color.LerpUnclamped);

        public static Tweener DOFade(this SpriteRenderer r, float endValue, float duration) =>
            Tweener.Alpha(r, duration, () => r.color, c => r.color = c, endValue);
    }
}
