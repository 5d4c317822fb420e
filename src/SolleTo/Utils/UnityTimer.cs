using System;

namespace SolleTo.Utils
{
    /// <summary>
    /// A countdown that UnityTimerManager advances each frame. It raises Completed when the duration
    /// has passed, then starts again when repeat is set, or else stays completed. A disabled timer
    /// does not advance.
    /// </summary>
    public class UnityTimer
    {
        private float elapsed_;

        public bool repeat;
        public bool enable = true;

        public UnityTimer(float duration, bool unscaled)
        {
            Duration = duration;
            Unscaled = unscaled;
        }

        public event Action Completed;

        public float Duration { get; private set; }

        public bool Unscaled { get; private set; }

        public bool IsCompleted { get; private set; }

        public bool IsStopped { get; private set; }

        public void Reset()
        {
            elapsed_ = 0f;
            IsCompleted = false;
        }

        public void Stop()
        {
            IsStopped = true;
        }

        /// <summary>
        /// Returns false once the timer is stopped or completed for good, so the manager drops it.
        /// </summary>
        public bool Advance(float deltaTime)
        {
            if (IsStopped || IsCompleted)
            {
                return false;
            }
            if (!enable)
            {
                return true;
            }
            elapsed_ += deltaTime;
            if (elapsed_ < Duration)
            {
                return true;
            }
            if (repeat)
            {
                elapsed_ = Duration > 0f ? elapsed_ % Duration : 0f;
            }
            else
            {
                IsCompleted = true;
            }
            Completed.SafeInvoke();
            return !IsCompleted && !IsStopped;
        }
    }
}
