// Stand-in for DOTween's LoopType: Restart starts each loop again from the start value, Yoyo goes
// back and forth.
namespace DG.Tweening
{
    /// <summary>
    /// No Incremental here, unlike DOTween's LoopType.
    /// </summary>
    public enum LoopType
    {
        Restart,
        Yoyo
    }
}
