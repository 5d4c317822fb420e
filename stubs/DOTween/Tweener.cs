// Stand-in for DOTween's Tweener: animates one value from its start to its end value through a getter and a setter.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public abstract class Tweener : Tween
    {
        internal bool snapping;

        /// <summary>Swaps start and end now: the value jumps to the given end value and animates back to the current one.</summary>
        internal abstract void MakeFrom();
    }

    /// <summary>
    /// A tweener over a value type with a lerp; the start value is read when the delay ends (or at From()).
    /// A getter or setter that throws kills the tween (with a warning), as DOTween's safe mode does.
    /// </summary>
    internal sealed class ValueTweener<T> : Tweener
    {
        private readonly DOGetter<T> getter_;
        private readonly DOSetter<T> setter_;
        private readonly Func<T, T, float, T> lerp_;
        private readonly Func<T, T, T> add_;
        private readonly Func<T, T> snap_;
        private readonly T endValue_;
        private T from_;
        private T to_;

        internal ValueTweener(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration,
            Func<T, T, float, T> lerp, Func<T, T, T> add, Func<T, T> snap)
        {
            getter_ = getter;
            setter_ = setter;
            endValue_ = endValue;
            this.duration = duration;
            lerp_ = lerp;
            add_ = add;
            snap_ = snap;
        }

        internal override void Startup()
        {
            if (!TryGet(out T current))
            {
                return;
            }
            from_ = current;
            to_ = isRelative ? add_(current, endValue_) : endValue_;
        }

        internal override void MakeFrom()
        {
            if (!TryGet(out T current))
            {
                return;
            }
            from_ = isRelative ? add_(current, endValue_) : endValue_;
            to_ = current;
            isStarted = true;
            Set(from_);
        }

        internal override void ApplyLoop(int loop, float position)
        {
            float p = EaseCurves.Evaluate(ease, duration > 0f ? position / duration : 1f);
            T value = p == 1f ? to_ : p == 0f ? from_ : lerp_(from_, to_, p);
            Set(snapping ? snap_(value) : value);
        }

        internal override void ApplyRewound() => Set(from_);

        private bool TryGet(out T value)
        {
            try
            {
                value = getter_();
                return true;
            }
            catch (Exception e)
            {
                value = default;
                Debug.LogWarning("DOTween: a getter threw, the tween is killed: " + e.Message);
                MarkKilled();
                return false;
            }
        }

        private void Set(T value)
        {
            try
            {
                setter_(value);
            }
            catch (Exception e)
            {
                Debug.LogWarning("DOTween: a setter threw, the tween is killed: " + e.Message);
                MarkKilled();
            }
        }
    }

    /// <summary>Turns a transform from its rotation to the one given as Euler angles, the short way round.</summary>
    internal sealed class RotationTweener : Tweener
    {
        private readonly Transform transform_;
        private readonly bool local_;
        private readonly Vector3 endValue_;
        private Quaternion from_;
        private Quaternion to_;

        internal RotationTweener(Transform transform, bool local, Vector3 endValue, float duration)
        {
            transform_ = transform;
            local_ = local;
            endValue_ = endValue;
            this.duration = duration;
            target = transform;
        }

        private Quaternion Current => local_ ? transform_.localRotation : transform_.rotation;

        internal override void Startup()
        {
            from_ = Current;
            to_ = isRelative ? from_ * Quaternion.Euler(endValue_) : Quaternion.Euler(endValue_);
        }

        internal override void MakeFrom()
        {
            to_ = Current;
            from_ = isRelative ? to_ * Quaternion.Euler(endValue_) : Quaternion.Euler(endValue_);
            isStarted = true;
            Set(from_);
        }

        internal override void ApplyLoop(int loop, float position)
        {
            float p = EaseCurves.Evaluate(ease, duration > 0f ? position / duration : 1f);
            Set(p == 1f ? to_ : p == 0f ? from_ : Quaternion.SlerpUnclamped(from_, to_, p));
        }

        internal override void ApplyRewound() => Set(from_);

        private void Set(Quaternion value)
        {
            if (!transform_)
            {
                MarkKilled();
                return;
            }
            if (local_)
            {
                transform_.localRotation = value;
            }
            else
            {
                transform_.rotation = value;
            }
        }
    }
}
