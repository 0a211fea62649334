// Stand-in for DOTween's TweenExtensions: WaitForCompletion, for a coroutine to wait on a tween.
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenExtensions
    {
        // Keeps a coroutine waiting until the tween has completed or been killed.
        public static CustomYieldInstruction WaitForCompletion(this Tween t) => new WaitForTween(t);

        sealed class WaitForTween : CustomYieldInstruction
        {
            readonly Tween tween;

            internal WaitForTween(Tween tween) { this.tween = tween; }

            public override bool keepWaiting => tween.active;
        }
    }
}
