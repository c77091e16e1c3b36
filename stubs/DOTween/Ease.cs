// Stand-in for DOTween's Ease enum and easing equations (Robert Penner's, as DOTween uses them).
using System;

namespace DG.Tweening
{
    public enum Ease
    {
        Unset, Linear, InOutSine, InQuad, OutQuad, InQuint, OutExpo,
    }

    internal static class EaseManager
    {
        internal static float Evaluate(Ease ease, float t, float overshootOrAmplitude, float period)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InOutSine: return -0.5f * ((float)Math.Cos(Math.PI * t) - 1f);
                case Ease.InQuad: return In(t, 2);
                case Ease.InQuint: return In(t, 5);
                case Ease.OutExpo: return t == 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
                default: return Out(t, 2); // Unset and OutQuad: DOTween's default ease
            }
        }

        private static float In(float t, int power) { return (float)Math.Pow(t, power); }

        private static float Out(float t, int power) { return 1f - (float)Math.Pow(1f - t, power); }
    }
}
