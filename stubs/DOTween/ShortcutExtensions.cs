// Stand-in for DOTween's shortcut extensions (ShortcutExtensions, DOTweenModuleUI and the sprite/camera/material modules): the DO* methods the game calls on Unity objects, each a tween of the object's own property with the object as its target.
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        // ----- helpers -----

        static float Snap(float v, bool snapping) { return snapping ? (float)Math.Round(v) : v; }

        static Vector3 Snap(Vector3 v, bool snapping)
        {
            return snapping ? new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z)) : v;
        }

        static Vector2 Snap(Vector2 v, bool snapping)
        {
            return snapping ? new Vector2((float)Math.Round(v.x), (float)Math.Round(v.y)) : v;
        }

        static TweenerCore<Vector3, Vector3, VectorOptions> Vector3Tween(object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            var t = TweenManager.Create<Vector3, Vector3, VectorOptions>(getter, setter, endValue, duration, v => v, v => v, Interp.Vector3);
            t.target = target;
            return t;
        }

        /// <summary>A Vector3 tween of one axis (0 x, 1 y, 2 z): the other axes keep their values at each step.</summary>
        static TweenerCore<Vector3, Vector3, VectorOptions> AxisTween(object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, int axis, float endValue, float duration, bool snapping)
        {
            var end = new Vector3(axis == 0 ? endValue : 0f, axis == 1 ? endValue : 0f, axis == 2 ? endValue : 0f);
            var t = Vector3Tween(target, getter, v =>
            {
                var cur = getter();
                if (axis == 0) cur.x = Snap(v.x, snapping);
                else if (axis == 1) cur.y = Snap(v.y, snapping);
                else cur.z = Snap(v.z, snapping);
                setter(cur);
            }, end, duration);
            t.onStartup = tw =>
            {
                var e = tw.startValue;
                if (axis == 0) e.x = endValue;
                else if (axis == 1) e.y = endValue;
                else e.z = endValue;
                tw.endValue = e;
            };
            return t;
        }

        static TweenerCore<Vector2, Vector2, VectorOptions> Vector2Tween(object target, DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
        {
            var t = TweenManager.Create<Vector2, Vector2, VectorOptions>(getter, setter, endValue, duration, v => v, v => v, Interp.Vector2);
            t.target = target;
            return t;
        }

        static TweenerCore<float, float, FloatOptions> FloatTween(object target, DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            var t = TweenManager.Create<float, float, FloatOptions>(getter, setter, endValue, duration, v => v, v => v, Interp.Float);
            t.target = target;
            return t;
        }

        static TweenerCore<Color, Color, ColorOptions> ColorTween(object target, DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
        {
            var t = TweenManager.Create<Color, Color, ColorOptions>(getter, setter, endValue, duration, v => v, v => v, Interp.Color);
            t.target = target;
            return t;
        }

        /// <summary>An alpha-only color tween: only the alpha is written at each step.</summary>
        static TweenerCore<Color, Color, ColorOptions> FadeTween(object target, DOGetter<Color> getter, DOSetter<Color> setter, float endAlpha, float duration)
        {
            var t = ColorTween(target, getter, c =>
            {
                var cur = getter();
                cur.a = c.a;
                setter(cur);
            }, new Color(0f, 0f, 0f, endAlpha), duration);
            t.plugOptions.alphaOnly = true;
            t.onStartup = tw =>
            {
                var e = tw.startValue;
                e.a = endAlpha;
                tw.endValue = e;
            };
            return t;
        }

        static TweenerCore<Quaternion, Vector3, QuaternionOptions> EulerTween(object target, DOGetter<Quaternion> getter, DOSetter<Quaternion> setter, Vector3 endValue, float duration, RotateMode mode)
        {
            var t = TweenManager.Create<Quaternion, Vector3, QuaternionOptions>(getter, setter, endValue, duration,
                q => q.eulerAngles, v => Quaternion.Euler(v), Interp.Vector3);
            t.target = target;
            t.plugOptions.rotateMode = mode;
            // Only Fast rewrites the end value. With WorldAxisAdd or LocalAxisAdd, the end value
            // is still reached as absolute Euler angles, so those modes act like FastBeyond360
            // here. DOTween instead adds the given rotation about the world or local axes.
            if (mode == RotateMode.Fast)
            {
                // The shortest way round on each axis.
                t.onStartup = tw =>
                {
                    var s = tw.startValue;
                    var e = tw.endValue;
                    tw.endValue = new Vector3(s.x + WrapAngle(e.x - s.x), s.y + WrapAngle(e.y - s.y), s.z + WrapAngle(e.z - s.z));
                };
            }
            return t;
        }

        static float WrapAngle(float a)
        {
            a %= 360f;
            if (a > 180f) a -= 360f;
            else if (a < -180f) a += 360f;
            return a;
        }

        // ----- Transform -----

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Vector3Tween(target, () => target.position, v => target.position = Snap(v, snapping), endValue, duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return AxisTween(target, () => target.position, v => target.position = v, 0, endValue, duration, snapping);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Vector3Tween(target, () => target.localPosition, v => target.localPosition = Snap(v, snapping), endValue, duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return AxisTween(target, () => target.localPosition, v => target.localPosition = v, 0, endValue, duration, snapping);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return AxisTween(target, () => target.localPosition, v => target.localPosition = v, 1, endValue, duration, snapping);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Vector3Tween(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, float endValue, float duration)
        {
            return Vector3Tween(target, () => target.localScale, v => target.localScale = v, new Vector3(endValue, endValue, endValue), duration);
        }

        /// <summary>Shakes the scale by punch, vibrato times, fading out, and ends at the starting scale.</summary>
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            if (vibrato < 1) vibrato = 1;
            if (elasticity < 0f) elasticity = 0f;
            if (elasticity > 1f) elasticity = 1f;
            // The shake is one sine curve with vibrato half-swings, whatever the duration. DOTween
            // builds its punch from (int)(vibrato * duration) points instead. For example, vibrato
            // 10 over 0.5 seconds gives 10 half-swings here but 5 points in DOTween.
            var t = TweenManager.Create<Vector3, Vector3, VectorOptions>(() => target.localScale, v => target.localScale = v, punch, duration,
                v => v, v => v,
                (start, p, k) =>
                {
                    // Each swing past the rest point is scaled by elasticity; the whole shake decays to 0.
                    double phase = k * vibrato * Math.PI;
                    double swing = Math.Sin(phase);
                    if (swing < 0) swing *= elasticity;
                    float f = (float)(swing * (1.0 - k));
                    return new Vector3(start.x + p.x * f, start.y + p.y * f, start.z + p.z * f);
                });
            t.target = target;
            t.easeType = Ease.Linear;
            return t;
        }

        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return EulerTween(target, () => target.rotation, q => target.rotation = q, endValue, duration, mode);
        }

        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return EulerTween(target, () => target.localRotation, q => target.localRotation = q, endValue, duration, mode);
        }

        public static TweenerCore<Quaternion, Quaternion, NoOptions> DOLocalRotateQuaternion(this Transform target, Quaternion endValue, float duration)
        {
            var t = TweenManager.Create<Quaternion, Quaternion, NoOptions>(() => target.localRotation, q => target.localRotation = q, endValue, duration,
                q => q, q => q, Interp.Quaternion);
            t.target = target;
            return t;
        }

        // ----- RectTransform -----

        public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return Vector2Tween(target, () => target.anchoredPosition, v => target.anchoredPosition = Snap(v, snapping), endValue, duration);
        }

        public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            var t = Vector2Tween(target, () => target.anchoredPosition, v =>
            {
                var cur = target.anchoredPosition;
                cur.x = Snap(v.x, snapping);
                target.anchoredPosition = cur;
            }, new Vector2(endValue, 0f), duration);
            t.onStartup = tw => tw.endValue = new Vector2(endValue, tw.startValue.y);
            return t;
        }

        public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            var t = Vector2Tween(target, () => target.anchoredPosition, v =>
            {
                var cur = target.anchoredPosition;
                cur.y = Snap(v.y, snapping);
                target.anchoredPosition = cur;
            }, new Vector2(0f, endValue), duration);
            t.onStartup = tw => tw.endValue = new Vector2(tw.startValue.x, endValue);
            return t;
        }

        public static TweenerCore<Vector2, Vector2, VectorOptions> DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return Vector2Tween(target, () => target.sizeDelta, v => target.sizeDelta = Snap(v, snapping), endValue, duration);
        }

        // ----- UI -----

        public static TweenerCore<Color, Color, ColorOptions> DOFade(this Graphic target, float endValue, float duration)
        {
            return FadeTween(target, () => target.color, c => target.color = c, endValue, duration);
        }

        public static TweenerCore<Color, Color, ColorOptions> DOColor(this Graphic target, Color endValue, float duration)
        {
            return ColorTween(target, () => target.color, c => target.color = c, endValue, duration);
        }

        public static TweenerCore<float, float, FloatOptions> DOFillAmount(this Image target, float endValue, float duration)
        {
            if (endValue > 1f) endValue = 1f;
            else if (endValue < 0f) endValue = 0f;
            return FloatTween(target, () => target.fillAmount, v => target.fillAmount = v, endValue, duration);
        }

        public static TweenerCore<float, float, FloatOptions> DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return FloatTween(target, () => target.alpha, v => target.alpha = v, endValue, duration);
        }

        // ----- Sprite, material, camera, line -----

        public static TweenerCore<Color, Color, ColorOptions> DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            return FadeTween(target, () => target.color, c => target.color = c, endValue, duration);
        }

        public static TweenerCore<float, float, FloatOptions> DOFloat(this Material target, float endValue, string property, float duration)
        {
            // DOTween checks target.HasProperty(property) first and returns null, with a warning,
            // for a missing property. This stub skips that check and always creates the tween.
            return FloatTween(target, () => target.GetFloat(property), v => target.SetFloat(property, v), endValue, duration);
        }

        public static TweenerCore<float, float, FloatOptions> DOFieldOfView(this Camera target, float endValue, float duration)
        {
            return FloatTween(target, () => target.fieldOfView, v => target.fieldOfView = v, endValue, duration);
        }

        public static Tweener DOColor(this LineRenderer target, Color2 startValue, Color2 endValue, float duration)
        {
            var t = TweenManager.Create<Color2, Color2, ColorOptions>(() => startValue, c =>
            {
                target.startColor = c.ca;
                target.endColor = c.cb;
            }, endValue, duration, c => c, c => c, Interp.Color2);
            t.target = target;
            return t;
        }

        // ----- Kill -----

        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.Kill(target, complete);
        }

    }
}
