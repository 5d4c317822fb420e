// Stand-in for DOTween's Tween: the timeline shared by tweeners and sequences (delay, loops, ease, play state, callbacks).
using System;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal float duration;
        internal float delay;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease;
        internal bool autoKill = true;
        internal bool isRelative;

        /// <summary>The object a shortcut tween animates; the tween is killed once it is destroyed.</summary>
        internal UnityEngine.Object target;

        /// <summary>The sequence that drives this tween, or null for a tween the manager drives.</summary>
        internal Sequence parent;

        /// <summary>Fired once the tween reaches its end.</summary>
        public TweenCallback onComplete;
        internal TweenCallback onUpdate;

        internal bool isPlaying = true;
        internal bool isKilled;
        internal bool isStarted;
        internal bool isComplete;

        /// <summary>Time since the start, delay included.</summary>
        internal float elapsed;

        /// <summary>Loops run: infinite (-1) counts as one inside a sequence, 0 as one.</summary>
        internal int LoopsToRun => loops < 0 ? (parent != null ? 1 : -1) : Math.Max(loops, 1);

        /// <summary>Delay plus every loop (infinite for endless loops).</summary>
        internal float FullDuration
        {
            get
            {
                int n = LoopsToRun;
                return n < 0 ? float.PositiveInfinity : delay + duration * n;
            }
        }

        internal bool TargetDestroyed => !(target is null) && !target;

        /// <summary>Takes the start values when the tween first leaves its delay.</summary>
        internal abstract void Startup();

        /// <summary>Shows the given position (0..duration) of the given loop.</summary>
        internal abstract void ApplyLoop(int loop, float position);

        /// <summary>Puts the animated values back at the start (only once the tween has started).</summary>
        internal abstract void ApplyRewound();

        /// <summary>
        /// Moves to a time (delay included): starts the tween on leaving the delay, shows the value,
        /// fires OnUpdate, and OnComplete once on reaching the end of the last loop.
        /// </summary>
        internal void Goto(float time)
        {
            float previous = elapsed;
            elapsed = time;
            float t = time - delay;
            if (t < 0f)
            {
                if (isStarted && previous > delay)
                {
                    ApplyRewound();
                }
                isComplete = false;
                return;
            }
            if (!isStarted)
            {
                isStarted = true;
                Startup();
                if (isKilled)
                {
                    return;
                }
            }
            int n = LoopsToRun;
            bool done = n > 0 && t >= duration * n;
            int loop;
            float local;
            if (done)
            {
                loop = n - 1;
                local = duration;
            }
            else if (duration <= 0f)
            {
                loop = 0;
                local = 0f;
            }
            else
            {
                loop = (int)Math.Floor(t / duration);
                local = t - loop * duration;
            }
            bool backwards = loopType == LoopType.Yoyo && loop % 2 == 1;
            ApplyLoop(loop, backwards ? duration - local : local);
            if (isKilled)
            {
                return;
            }
            Fire(onUpdate);
            if (isKilled)
            {
                return;
            }
            if (done && !isComplete)
            {
                isComplete = true;
                if (parent == null)
                {
                    isPlaying = false;
                }
                Fire(onComplete);
                if (autoKill && parent == null)
                {
                    MarkKilled();
                }
            }
            else if (!done)
            {
                isComplete = false;
            }
        }

        /// <summary>Back to the start values and time 0, delay included; the play state is the caller's.</summary>
        internal void RewindTo0()
        {
            if (isStarted)
            {
                ApplyRewound();
            }
            elapsed = 0f;
            isComplete = false;
        }

        /// <summary>Jumps to the end (of the current loop for endless ones) and fires OnComplete if not yet complete.</summary>
        internal void CompleteNow()
        {
            if (isKilled)
            {
                return;
            }
            if (LoopsToRun > 0)
            {
                Goto(FullDuration);
                return;
            }
            if (!isStarted)
            {
                isStarted = true;
                Startup();
            }
            float t = Math.Max(0f, elapsed - delay);
            int loop = duration > 0f ? (int)Math.Floor(t / duration) : 0;
            bool backwards = loopType == LoopType.Yoyo && loop % 2 == 1;
            ApplyLoop(loop, backwards ? 0f : duration);
            if (!isComplete && !isKilled)
            {
                isComplete = true;
                isPlaying = false;
                Fire(onComplete);
            }
        }

        internal virtual void MarkKilled()
        {
            isKilled = true;
            isPlaying = false;
        }

        /// <summary>Runs a callback; an exception is logged and the tween goes on, as DOTween's safe mode does.</summary>
        internal static void Fire(TweenCallback callback)
        {
            if (callback == null)
            {
                return;
            }
            try
            {
                callback();
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogException(e);
            }
        }
    }
}
