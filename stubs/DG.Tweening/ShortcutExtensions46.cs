// Stand-in for DOTween's ShortcutExtensions46: the tweens of UI elements (graphics, images,
// canvas groups, rect transforms).
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>
    /// Only six UI tweens are here; DOTween's class has many more, such as DOAnchorPosX and
    /// DOAnchorPosY.
    /// </summary>
    public static class ShortcutExtensions46
    {
        public static Tweener DOColor(this Graphic g, Color endValue, float duration) =>
            Tweener.For(g, duration, () => g.color, c => g.color = c, endValue, Color.LerpUnclamped);

        public static Tweener DOFade(this Graphic g, float endValue, float duration) =>
            Tweener.Alpha(g, duration, () => g.color, c => g.color = c, endValue);

        public static Tweener DOFade(this CanvasGroup cg, float endValue, float duration) =>
            Tweener.For(cg, duration, () => cg.alpha, a => cg.alpha = a, endValue, Tweener.Lerp);

        public static Tweener DOFillAmount(this Image image, float endValue, float duration) =>
            Tweener.For(image, duration, () => image.fillAmount, f => image.fillAmount = f, endValue, Tweener.Lerp);

        public static Tweener DOAnchorPos(this RectTransform rt, Vector2 endValue, float duration, bool snapping = false) =>
            Tweener.For(rt, duration, () => rt.anchoredPosition, v => rt.anchoredPosition = Snap(v, snapping), endValue, Vector2.LerpUnclamped);

        public static Tweener DOSizeDelta(this RectTransform rt, Vector2 endValue, float duration, bool snapping = false) =>
            Tweener.For(rt, duration, () => rt.sizeDelta, v => rt.sizeDelta = Snap(v, snapping), endValue, Vector2.LerpUnclamped);

        static Vector2 Snap(Vector2 v, bool snapping) =>
            snapping ? new Vector2((float)Math.Round(v.x), (float)Math.Round(v.y)) : v;
    }
}
