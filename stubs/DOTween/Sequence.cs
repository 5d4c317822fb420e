// Stand-in for DOTween's Sequence: a timeline of nested tweens and callbacks placed at given times.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        private struct Item
        {
            internal float at;
            internal Tween tween;
            internal TweenCallback callback;
        }

        private readonly List<Item> items_ = new List<Item>();
        private float lastInsertAt_;

        /// <summary>Timeline position last shown (-1 before anything ran).</summary>
        private float position_ = -1f;
        private int loop_;

        internal Sequence()
        {
            ease = Ease.Linear;
        }

        internal void AddTween(float at, Tween tween)
        {
            if (tween == null || tween.parent != null || tween.isKilled)
            {
                return;
            }
            tween.parent = this;
            tween.isPlaying = false;
            items_.Add(new Item { at = at, tween = tween });
            lastInsertAt_ = at;
            duration = Math.Max(duration, at + tween.FullDuration);
        }

        internal void AddCallback(float at, TweenCallback callback)
        {
            items_.Add(new Item { at = at, callback = callback });
            duration = Math.Max(duration, at);
        }

        internal float LastInsertAt => lastInsertAt_;

        internal override void Startup()
        {
        }

        /// <summary>
        /// Shows a position of a loop. Crossing into another loop first finishes the previous pass; a Restart
        /// loop then rewinds the nested tweens, so callbacks at time 0 fire again.
        /// </summary>
        internal override void ApplyLoop(int loop, float position)
        {
            float eased = duration > 0f ? EaseCurves.Evaluate(ease, position / duration) * duration : 0f;
            eased = Math.Min(Math.Max(eased, 0f), duration);
            if (loop != loop_)
            {
                bool previousBackwards = loopType == LoopType.Yoyo && loop_ % 2 == 1;
                MoveTo(previousBackwards ? 0f : duration);
                if (loopType == LoopType.Restart)
                {
                    MoveTo(0f);
                    position_ = -1f;
                }
                loop_ = loop;
            }
            MoveTo(eased);
        }

        internal override void ApplyRewound()
        {
            if (position_ > 0f)
            {
                MoveTo(0f);
            }
            position_ = -1f;
            loop_ = 0;
        }

        internal override void MarkKilled()
        {
            base.MarkKilled();
            foreach (Item item in items_)
            {
                item.tween?.MarkKilled();
            }
        }

        /// <summary>
        /// Forward: callbacks in (last, to] fire and the nested tweens that overlap are moved, in the order added.
        /// Backward: the nested tweens already reached are moved back in reverse order, so the earliest start values win.
        /// </summary>
        private void MoveTo(float to)
        {
            float from = position_;
            position_ = to;
            if (to >= from)
            {
                for (int i = 0; i < items_.Count && !isKilled; i++)
                {
                    Item item = items_[i];
                    if (item.callback != null)
                    {
                        if (from < item.at && item.at <= to)
                        {
                            Fire(item.callback);
                        }
                    }
                    else if (item.at <= to && item.at + item.tween.FullDuration > from && Alive(item.tween))
                    {
                        item.tween.Goto(Clamp(to - item.at, item.tween.FullDuration));
                    }
                }
            }
            else
            {
                for (int i = items_.Count - 1; i >= 0 && !isKilled; i--)
                {
                    Item item = items_[i];
                    if (item.tween != null && item.at <= from && item.tween.isStarted && Alive(item.tween))
                    {
                        item.tween.Goto(Clamp(to - item.at, item.tween.FullDuration));
                    }
                }
            }
        }

        private static bool Alive(Tween tween)
        {
            if (!tween.isKilled && tween.TargetDestroyed)
            {
                tween.MarkKilled();
            }
            return !tween.isKilled;
        }

        private static float Clamp(float value, float max) => Math.Min(Math.Max(value, 0f), max);
    }
}
