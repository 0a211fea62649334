// Stand-in for DOTween's RotateMode: Fast turns each angle the short way round, FastBeyond360 turns
// by the plain difference of the angles (so 0 to 360 is a whole turn).
namespace DG.Tweening
{
    /// <summary>
    /// No axis-add modes here, unlike DOTween's RotateMode.
    /// </summary>
    public enum RotateMode
    {
        Fast,
        FastBeyond360
    }
}
