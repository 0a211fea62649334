// Stand-in for DOTween's Ease: the shape of a tween's motion from start to end (OutQuad when unset).
namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        OutQuad,
        InOutSine,
        OutExpo,
        InOutExpo,
        InOutCirc,
        InOutElastic,
        InOutBounce
    }
}
