// Stand-in for DOTween's shortcut extensions (DG.Tweening ShortcutExtensions on Transform/Component and the UI module
// DOTweenModuleUI on CanvasGroup, Graphic, Image, Text, Outline, RectTransform).
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    internal static class Lerp
    {
        internal static float Float(float a, float b, float t) { return a + (b - a) * t; }

        internal static Vector3 V3(Vector3 a, Vector3 b, float t) { return new Vector3(Float(a.x, b.x, t), Float(a.y, b.y, t), Float(a.z, b.z, t)); }

        internal static Color WithAlpha(Color c, float alpha) { return new Color(c.r, c.g, c.b, alpha); }

        internal static float Snap(float v, bool snapping) { return snapping ? (float)System.Math.Round(v) : v; }

        internal static Vector3 Snap(Vector3 v, bool snapping) { return snapping ? new Vector3(Snap(v.x, true), Snap(v.y, true), Snap(v.z, true)) : v; }
    }

    public enum RotateMode { Fast }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return new TweenerCore<Vector3>(target, () => target.position, v => target.position = Lerp.Snap(v, snapping), endValue, duration, Lerp.V3);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return new TweenerCore<Vector3>(target, () => target.localPosition, v => target.localPosition = Lerp.Snap(v, snapping), endValue, duration, Lerp.V3);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return new TweenerCore<float>(target, () => target.localPosition.y, v => { Vector3 p = target.localPosition; target.localPosition = new Vector3(p.x, Lerp.Snap(v, snapping), p.z); }, endValue, duration, Lerp.Float);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new TweenerCore<Vector3>(target, () => target.localScale, v => target.localScale = v, endValue, duration, Lerp.V3);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return DOScale(target, new Vector3(endValue, endValue, endValue), duration);
        }

        /// <summary>
        /// RotateMode has only Fast here, and the mode argument is ignored. The Euler angles are
        /// lerped one axis at a time, so going from 350 to 10 degrees sweeps back through 180.
        /// DOTween's Fast mode would take the shortest 20-degree path instead.
        /// </summary>
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return new TweenerCore<Vector3>(target, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration, Lerp.V3);
        }

        /// <summary>Kills the tweens that have this component as target; returns how many.</summary>
        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.Kill(target, complete);
        }
    }

    public static class DOTweenModuleUI
    {
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return new TweenerCore<float>(target, () => target.alpha, v => target.alpha = v, endValue, duration, Lerp.Float);
        }

        private static Tweener FadeGraphic(Graphic target, float endValue, float duration)
        {
            return new TweenerCore<float>(target, () => target.color.a, v => target.color = Lerp.WithAlpha(target.color, v), endValue, duration, Lerp.Float);
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration) { return FadeGraphic(target, endValue, duration); }

        public static Tweener DOFade(this Image target, float endValue, float duration) { return FadeGraphic(target, endValue, duration); }

        public static Tweener DOFade(this Text target, float endValue, float duration) { return FadeGraphic(target, endValue, duration); }

        public static Tweener DOFade(this Outline target, float endValue, float duration)
        {
            return new TweenerCore<float>(target, () => target.effectColor.a, v => target.effectColor = Lerp.WithAlpha(target.effectColor, v), endValue, duration, Lerp.Float);
        }

        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            endValue = endValue < 0f ? 0f : (endValue > 1f ? 1f : endValue);
            return new TweenerCore<float>(target, () => target.fillAmount, v => target.fillAmount = v, endValue, duration, Lerp.Float);
        }
    }
}
