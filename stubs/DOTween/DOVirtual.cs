// Stand-in for DOTween's DG.Tweening.DOVirtual: DelayedCall, a tween that only waits and then calls back.
namespace DG.Tweening
{
    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            var s = DOTween.Sequence();
            s.AppendInterval(delay);
            s.OnComplete(callback);
            s.SetUpdate(ignoreTimeScale);
            return s;
        }
    }
}
