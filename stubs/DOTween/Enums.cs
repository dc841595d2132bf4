// Stand-in for DOTween's DG.Tweening enums, delegates and Color2 (Ease, LoopType, RotateMode, TweenCallback): the public shapes the game's code names.
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public delegate void TweenCallback<in T>(T value);

    /// <summary>
    /// DOTween's Ease continues past InOutBounce with the Flash eases and internal values, but this
    /// stub stops at InOutBounce.
    /// </summary>
    public enum Ease
    {
        Unset,
        Linear,
        InSine, OutSine, InOutSine,
        InQuad, OutQuad, InOutQuad,
        InCubic, OutCubic, InOutCubic,
        InQuart, OutQuart, InOutQuart,
        InQuint, OutQuint, InOutQuint,
        InExpo, OutExpo, InOutExpo,
        InCirc, OutCirc, InOutCirc,
        InElastic, OutElastic, InOutElastic,
        InBack, OutBack, InOutBack,
        InBounce, OutBounce, InOutBounce
    }

    public enum LoopType
    {
        Restart,
        Yoyo,
        Incremental
    }

    public enum RotateMode
    {
        Fast,
        FastBeyond360,
        WorldAxisAdd,
        LocalAxisAdd
    }

    /// <summary>
    /// Lacks the +, - and * operators of DOTween's Color2.
    /// </summary>
    public struct Color2
    {
        public Color ca;
        public Color cb;

        public Color2(Color ca, Color cb)
        {
            this.ca = ca;
            this.cb = cb;
        }
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening.Plugins.Options
{
    public struct NoOptions { }

    public struct FloatOptions
    {
        public bool snapping;
    }

    public struct VectorOptions
    {
        public bool snapping;
    }

    public struct QuaternionOptions
    {
        public RotateMode rotateMode;
    }

    public struct ColorOptions
    {
        public bool alphaOnly;
    }
}
