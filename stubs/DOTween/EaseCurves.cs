// Stand-in for DOTween's ease evaluation: the standard easing curves, mapping a 0..1 time to a 0..1 (or overshooting) progress.
using System;

namespace DG.Tweening
{
    internal static class EaseCurves
    {
        /// <summary>
        /// Fixed here, whereas DOTween reads the overshoot from each tween's own settings, which
        /// default to this value.
        /// </summary>
        private const float Back = 1.70158f;

        /// <summary>
        /// Progress at time t (0..1). 0 and 1 map exactly to 0 and 1, so tweens start and end on their values.
        /// Unset uses DOTween's default (OutQuad); the Flash family, which blinks in the real library, is read as the matching Quad curve.
        /// </summary>
        internal static float Evaluate(Ease ease, float t)
        {
            if (t <= 0f)
            {
                return 0f;
            }
            if (t >= 1f)
            {
                return 1f;
            }
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.InSine:
                    return 1f - (float)Math.Cos(t * Math.PI / 2);
                case Ease.OutSine:
                    return (float)Math.Sin(t * Math.PI / 2);
                case Ease.InOutSine:
                    return -0.5f * ((float)Math.Cos(Math.PI * t) - 1f);
                case Ease.InQuad:
                case Ease.InFlash:
                    return t * t;
                case Ease.Unset:
                case Ease.OutQuad:
                case Ease.OutFlash:
                    return t * (2f - t);
                case Ease.InOutQuad:
                case Ease.Flash:
                case Ease.InOutFlash:
                    return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
                case Ease.InCubic:
                    return InPower(t, 3);
                case Ease.OutCubic:
                    return OutPower(t, 3);
                case Ease.InOutCubic:
                    return InOutPower(t, 3);
                case Ease.InQuart:
                    return InPower(t, 4);
                case Ease.OutQuart:
                    return OutPower(t, 4);
                case Ease.InOutQuart:
                    return InOutPower(t, 4);
                case Ease.InQuint:
                    return InPower(t, 5);
                case Ease.OutQuint:
                    return OutPower(t, 5);
                case Ease.InOutQuint:
                    return InOutPower(t, 5);
                case Ease.InExpo:
                    return (float)Math.Pow(2, 10 * (t - 1));
                case Ease.OutExpo:
                    return 1f - (float)Math.Pow(2, -10 * t);
                case Ease.InOutExpo:
                    return t < 0.5f ? 0.5f * (float)Math.Pow(2, 20 * t - 10) : 1f - 0.5f * (float)Math.Pow(2, -20 * t + 10);
                case Ease.InCirc:
                    return 1f - (float)Math.Sqrt(1 - t * t);
                case Ease.OutCirc:
                    return (float)Math.Sqrt(1 - (t - 1) * (t - 1));
                case Ease.InOutCirc:
                    return t < 0.5f
                        ? 0.5f * (1f - (float)Math.Sqrt(1 - 4 * t * t))
                        : 0.5f * ((float)Math.Sqrt(1 - (2 * t - 2) * (2 * t - 2)) + 1f);
                case Ease.InElastic:
                    return 1f - OutElastic(1f - t);
                case Ease.OutElastic:
                    return OutElastic(t);
                case Ease.InOutElastic:
                    return t < 0.5f ? 0.5f * (1f - OutElastic(1f - 2f * t)) : 0.5f * (1f + OutElastic(2f * t - 1f));
                case Ease.InBack:
                    return InBack(t);
                case Ease.OutBack:
                    return 1f - InBack(1f - t);
                case Ease.InOutBack:
                    // This uses the plain overshoot for both halves, whereas DOTween's InOutBack
                    // scales the overshoot by 1.525, so the back swing is smaller here.
                    return t < 0.5f ? 0.5f * InBack(2f * t) : 0.5f * (2f - InBack(2f - 2f * t));
                case Ease.InBounce:
                    return 1f - OutBounce(1f - t);
                case Ease.OutBounce:
                    return OutBounce(t);
                case Ease.InOutBounce:
                    return t < 0.5f ? 0.5f * (1f - OutBounce(1f - 2f * t)) : 0.5f * (1f + OutBounce(2f * t - 1f));
                default:
                    return t;
            }
        }

        private static float InPower(float t, int power) => (float)Math.Pow(t, power);

        private static float OutPower(float t, int power) => 1f - (float)Math.Pow(1f - t, power);

        private static float InOutPower(float t, int power)
        {
            return t < 0.5f ? 0.5f * (float)Math.Pow(2f * t, power) : 1f - 0.5f * (float)Math.Pow(2f - 2f * t, power);
        }

        private static float InBack(float t) => t * t * ((Back + 1f) * t - Back);

        /// <summary>A decaying sine that overshoots and settles on 1 (period 0.3).</summary>
        private static float OutElastic(float t)
        {
            const double period = 0.3;
            return (float)(Math.Pow(2, -10 * t) * Math.Sin((t - period / 4) * (2 * Math.PI) / period) + 1);
        }

        /// <summary>Four parabolic bounces of falling height, the last landing on 1.</summary>
        private static float OutBounce(float t)
        {
            const float n = 7.5625f;
            const float d = 2.75f;
            if (t < 1f / d)
            {
                return n * t * t;
            }
            if (t < 2f / d)
            {
                t -= 1.5f / d;
                return n * t * t + 0.75f;
            }
            if (t < 2.5f / d)
            {
                t -= 2.25f / d;
                return n * t * t + 0.9375f;
            }
            t -= 2.625f / d;
            return n * t * t + 0.984375f;
        }
    }
}
