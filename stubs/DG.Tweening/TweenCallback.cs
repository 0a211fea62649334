// Stand-in for DOTween's TweenCallback: the delegate of a tween's callbacks.
namespace DG.Tweening
{
    public delegate void TweenCallback();
}
