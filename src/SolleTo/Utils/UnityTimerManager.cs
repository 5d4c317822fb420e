using System.Collections.Generic;
using SolleTo.Infrastructure;
using UnityEngine;

namespace SolleTo.Utils
{
    /// <summary>
    /// Starts timers and advances them on every Update of its context's UnityEvent.
    /// </summary>
    public class UnityTimerManager : SharedObject
    {
        private readonly List<UnityTimer> timers_ = new List<UnityTimer>();
        private readonly List<UnityTimer> advancing_ = new List<UnityTimer>();
        private UnityEvent unityEvent_;

        public override void Init()
        {
            GetSharedObject(out unityEvent_);
            unityEvent_.Subscribe(UnityEventType.Update, Update);
        }

        public override void Dispose()
        {
            if (unityEvent_ != null)
            {
                unityEvent_.Unsubscribe(UnityEventType.Update, Update);
            }
            timers_.Clear();
        }

        /// <summary>
        /// The timer runs at once. An unscaled timer counts real time, the others game time.
        /// </summary>
        public UnityTimer SetTimer(float duration, bool unscaled = false)
        {
            var timer = new UnityTimer(duration, unscaled);
            timers_.Add(timer);
            return timer;
        }

        private void Update()
        {
            advancing_.Clear();
            advancing_.AddRange(timers_);
            foreach (var timer in advancing_)
            {
                if (!timer.Advance(timer.Unscaled ? Time.unscaledDeltaTime : Time.deltaTime))
                {
                    timers_.Remove(timer);
                }
            }
        }
    }
}
