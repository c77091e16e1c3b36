// Stand-in for DOTween's Ease enum and easing equations (Robert Penner's, as DOTween uses them).
using System;

namespace DG.Tweening
{
    public enum Ease
    {
        Unset, Linear,
        InSine, OutSine, InOutSine,
        InQuad, OutQuad, InOutQuad,
        InCubic, OutCubic, InOutCubic,
        InQuart, OutQuart, InOutQuart,
        InQuint, OutQuint, InOutQuint,
        InExpo, OutExpo, InOutExpo,
        InCirc, OutCirc, InOutCirc,
        InElastic, OutElastic, InOutElastic,
        InBack, OutBack, InOutBack,
        InBounce, OutBounce, InOutBounce,
    }

    internal static class EaseManager
    {
        private const float PiOver2 = (float)(Math.PI / 2);
        private const float TwoPi = (float)(Math.PI * 2);

        internal static float Evaluate(Ease ease, float t, float overshootOrAmplitude, float period)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1f - (float)Math.Cos(t * PiOver2);
                case Ease.OutSine: return (float)Math.Sin(t * PiOver2);
                case Ease.InOutSine: return -0.5f * ((float)Math.Cos(Math.PI * t) - 1f);
                case Ease.InQuad: return In(t, 2);
                case Ease.InOutQuad: return InOut(t, 2);
                case Ease.InCubic: return In(t, 3);
                case Ease.OutCubic: return Out(t, 3);
                case Ease.InOutCubic: return InOut(t, 3);
                case Ease.InQuart: return In(t, 4);
                case Ease.OutQuart: return Out(t, 4);
                case Ease.InOutQuart: return InOut(t, 4);
                case Ease.InQuint: return In(t, 5);
                case Ease.OutQuint: return Out(t, 5);
                case Ease.InOutQuint: return InOut(t, 5);
                case Ease.InExpo: return t == 0f ? 0f : (float)Math.Pow(2, 10 * (t - 1f));
                case Ease.OutExpo: return t == 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
                case Ease.InOutExpo:
                    if (t == 0f || t == 1f) { return t; }
                    return t < 0.5f ? 0.5f * (float)Math.Pow(2, 20 * t - 10) : 1f - 0.5f * (float)Math.Pow(2, -20 * t + 10);
                case Ease.InCirc: return 1f - (float)Math.Sqrt(1f - t * t);
                case Ease.OutCirc: return (float)Math.Sqrt(1f - (t - 1f) * (t - 1f));
                case Ease.InOutCirc:
                    return t < 0.5f ? 0.5f * (1f - (float)Math.Sqrt(1f - 4f * t * t)) : 0.5f * ((float)Math.Sqrt(1f - (2f * t - 2f) * (2f * t - 2f)) + 1f);
                case Ease.InElastic: return 1f - OutElastic(1f - t, period == 0f ? 0.3f : period) ;
                case Ease.OutElastic: return OutElastic(t, period == 0f ? 0.3f : period);
                case Ease.InOutElastic:
                    return t < 0.5f ? 0.5f * (1f - OutElastic(1f - 2f * t, period == 0f ? 0.45f : period)) : 0.5f * OutElastic(2f * t - 1f, period == 0f ? 0.45f : period) + 0.5f;
                case Ease.InBack: return t * t * ((overshootOrAmplitude + 1f) * t - overshootOrAmplitude);
                case Ease.OutBack:
                {
                    float u = t - 1f;
                    return u * u * ((overshootOrAmplitude + 1f) * u + overshootOrAmplitude) + 1f;
                }
                case Ease.InOutBack:
                {
                    float s = overshootOrAmplitude * 1.525f;
                    float u = 2f * t;
                    if (u < 1f) { return 0.5f * (u * u * ((s + 1f) * u - s)); }
                    u -= 2f;
                    return 0.5f * (u * u * ((s + 1f) * u + s) + 2f);
                }
                case Ease.InBounce: return 1f - OutBounce(1f - t);
                case Ease.OutBounce: return OutBounce(t);
                case Ease.InOutBounce: return t < 0.5f ? 0.5f * (1f - OutBounce(1f - 2f * t)) : 0.5f * OutBounce(2f * t - 1f) + 0.5f;
                default: return Out(t, 2); // Unset and OutQuad: DOTween's default ease
            }
        }

        private static float In(float t, int power) { return (float)Math.Pow(t, power); }

        private static float Out(float t, int power) { return 1f - (float)Math.Pow(1f - t, power); }

        private static float InOut(float t, int power)
        {
            return t < 0.5f ? 0.5f * (float)Math.Pow(2f * t, power) : 1f - 0.5f * (float)Math.Pow(2f - 2f * t, power);
        }

        private static float OutElastic(float t, float period)
        {
            if (t == 0f || t == 1f) { return t; }
            float s = period / 4f;
            return (float)Math.Pow(2, -10 * t) * (float)Math.Sin((t - s) * TwoPi / period) + 1f;
        }

        private static float OutBounce(float t)
        {
            if (t < 1f / 2.75f) { return 7.5625f * t * t; }
            if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
            if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
            t -= 2.625f / 2.75f;
            return 7.5625f * t * t + 0.984375f;
        }
    }
}
