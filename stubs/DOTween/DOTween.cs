// Stand-in for DOTween's static entry points: DOTween.To/Sequence/Init and DOVirtual.Float.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        /// <summary>Only makes sure the frame driver exists; recycling, safe mode and logging are fixed.</summary>
        public static void Init(bool recycleAllByDefault, bool useSafeMode, LogBehaviour logBehaviour)
        {
            TweenManager.EnsureDriver();
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return TweenManager.Add(new ValueTweener<float>(getter, setter, endValue, duration,
                (a, b, t) => a + (b - a) * t, (a, b) => a + b, v => (float)Math.Round(v)));
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return TweenManager.Add(new ValueTweener<Vector3>(getter, setter, endValue, duration,
                (a, b, t) => new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t),
                (a, b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z),
                v => new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z))));
        }

        public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
        {
            return TweenManager.Add(new ValueTweener<Color>(getter, setter, endValue, duration,
                (a, b, t) => new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t),
                (a, b) => new Color(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a),
                v => v));
        }

        /// <summary>An empty sequence that plays from the next frame; fill it with Append, Join, Insert...</summary>
        public static Sequence Sequence()
        {
            return TweenManager.Add(new Sequence());
        }
    }

    public static class DOVirtual
    {
        /// <summary>Tweens a float from one value to another, passing each value to the callback.</summary>
        public static Tweener Float(float from, float to, float duration, TweenCallback<float> onVirtualUpdate)
        {
            float value = from;
            return DOTween.To(() => value, v =>
            {
                value = v;
                onVirtualUpdate?.Invoke(v);
            }, to, duration);
        }
    }
}
