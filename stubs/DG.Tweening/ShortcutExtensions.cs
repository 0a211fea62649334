// Stand-in for DOTween's ShortcutExtensions: the tweens of transforms, materials, lines, sounds and
// cameras that src makes, and DOKill.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) =>
            Tweener.For(t, duration, () => t.position, v => t.position = Snap(v, snapping), endValue, Vector3.LerpUnclamped);

        public static Tweener DOMoveX(this Transform t, float endValue, float duration, bool snapping = false) =>
            Tweener.For(t, duration, () => t.position.x, x =>
            {
                Vector3 p = t.position;
                p.x = snapping ? (float)Math.Round(x) : x;
                t.position = p;
            }, endValue, Tweener.Lerp);

        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) =>
            Tweener.For(t, duration, () => t.localPosition, v => t.localPosition = Snap(v, snapping), endValue, Vector3.LerpUnclamped);

        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration, bool snapping = false) =>
            Tweener.For(t, duration, () => t.localPosition.x, x =>
            {
                Vector3 p = t.localPosition;
                p.x = snapping ? (float)Math.Round(x) : x;
                t.localPosition = p;
            }, endValue, Tweener.Lerp);

        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false) =>
            Tweener.For(t, duration, () => t.localPosition.y, y =>
            {
                Vector3 p = t.localPosition;
                p.y = snapping ? (float)Math.Round(y) : y;
                t.localPosition = p;
            }, endValue, Tweener.Lerp);

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration) =>
            Tweener.For(t, duration, () => t.localScale, v => t.localScale = v, endValue, Vector3.LerpUnclamped);

        public static Tweener DOScale(this Transform t, float endValue, float duration) =>
            t.DOScale(new Vector3(endValue, endValue, endValue), duration);

        public static Tweener DOScaleX(this Transform t, float endValue, float duration) =>
            Tweener.For(t, duration, () => t.localScale.x, x =>
            {
                Vector3 s = t.localScale;
                s.x = x;
                t.localScale = s;
            }, endValue, Tweener.Lerp);

        public static Tweener DOScaleY(this Transform t, float endValue, float duration) =>
            Tweener.For(t, duration, () => t.localScale.y, y =>
            {
                Vector3 s = t.localScale;
                s.y = y;
                t.localScale = s;
            }, endValue, Tweener.Lerp);

        public static Tweener DOScaleZ(this Transform t, float endValue, float duration) =>
            Tweener.For(t, duration, () => t.localScale.z, z =>
            {
                Vector3 s = t.localScale;
                s.z = z;
                t.localScale = s;
            }, endValue, Tweener.Lerp);

        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            Rotate(t, duration, () => t.eulerAngles, v => t.eulerAngles = v, () => endValue, mode);

        public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            Rotate(t, duration, () => t.localEulerAngles, v => t.localEulerAngles = v, () => endValue, mode);

        /// <summary>
        /// The quaternion becomes Euler angles and goes through Rotate, so this stub does not
        /// interpolate it as a quaternion as DOTween does, and the path between the two rotations
        /// can differ.
        /// </summary>
        public static Tweener DOLocalRotateQuaternion(this Transform t, Quaternion endValue, float duration) =>
            Rotate(t, duration, () => t.localEulerAngles, v => t.localEulerAngles = v, () => endValue.eulerAngles, RotateMode.Fast);

        // Turns the transform until its forward axis points at towards (seen from where it is when the tween starts).
        public static Tweener DOLookAt(this Transform t, Vector3 towards, float duration) =>
            Rotate(t, duration, () => t.eulerAngles, v => t.eulerAngles = v,
                () => Quaternion.LookRotation(towards - t.position).eulerAngles, RotateMode.Fast);

        // Fades the alpha of the material's main colour (_Color).
        public static Tweener DOFade(this Material m, float endValue, float duration) =>
            Tweener.Alpha(m, duration, () => m.GetColor("_Color"), c => m.SetColor("_Color", c), endValue);

        public static Tweener DOColor(this Material m, Color endValue, string property, float duration) =>
            Tweener.For(m, duration, () => m.GetColor(property), c => m.SetColor(property, c), endValue, Color.LerpUnclamped);

        public static Tweener DOFloat(this Material m, float endValue, string property, float duration) =>
            Tweener.For(m, duration, () => m.GetFloat(property), f => m.SetFloat(property, f), endValue, Tweener.Lerp);

        // Moves the line's start and end colours from the pair startValue to the pair endValue.
        public static Tweener DOColor(this LineRenderer line, Color2 startValue, Color2 endValue, float duration) =>
            new Tweener(line, duration, () => { }, f =>
            {
                line.startColor = Color.LerpUnclamped(startValue.ca, endValue.ca, f);
                line.endColor = Color.LerpUnclamped(startValue.cb, endValue.cb, f);
            });

        public static Tweener DOFade(this AudioSource source, float endValue, float duration) =>
            Tweener.For(source, duration, () => source.volume, v => source.volume = v, endValue, Tweener.Lerp);

        public static Tweener DOFieldOfView(this Camera cam, float endValue, float duration) =>
            Tweener.For(cam, duration, () => cam.fieldOfView, v => cam.fieldOfView = v, endValue, Tweener.Lerp);

        // Kills the tweens whose target is this component; with complete, they first jump to their end.
        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);

        /// <summary>
        /// Fast mode turns each Euler axis on its own the short way round, through ShortTurn, while
        /// DOTween's Fast mode takes the shortest path between the two rotations, so a turn about
        /// several axes can follow another path here. Every other mode turns by the plain
        /// difference to endValue, unlike DOTween's axis-add modes, which add endValue to the
        /// current rotation.
        /// </summary>
        static Tweener Rotate(Transform t, float duration, Func<Vector3> get, Action<Vector3> set, Func<Vector3> end, RotateMode mode)
        {
            Vector3 from = default, by = default;
            return new Tweener(t, duration, () =>
            {
                from = get();
                Vector3 to = end();
                by = mode == RotateMode.Fast
                    ? new Vector3(ShortTurn(from.x, to.x), ShortTurn(from.y, to.y), ShortTurn(from.z, to.z))
                    : to - from;
            }, f => set(from + by * f));
        }

        // The turn from one angle to another the short way round, in degrees (-180..180).
        static float ShortTurn(float from, float to)
        {
            float d = (to - from) % 360f;
            if (d > 180f) d -= 360f;
            else if (d < -180f) d += 360f;
            return d;
        }

        static Vector3 Snap(Vector3 v, bool snapping) =>
            snapping ? new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z)) : v;
    }
}
