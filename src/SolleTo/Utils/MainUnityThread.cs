/*
 * Runs a work delegate on the main loop instead of on a thread. It uses the shared UnityEvent
 * FixedUpdate when that is available, or else the thread pool proxy's Update event, and runs once
 * or, when Loop is set, on every tick.
 */
using System;
using SolleTo.Infrastructure;
using SolleTo.Utils;

namespace SolleTo.Utils
{
    public class MainUnityThread : IThread
    {
        public bool CancellationPending { get; private set; }
        public bool FocusedOnly { get; set; }
        public bool IsAlive { get; private set; }
        public bool IsBackground { get; set; }
        public bool Loop { get; set; }
        public int LoopSleepTime { get; set; }
        public float AllowedCalculationTime { get; set; }
        public string Name { get; set; }
        public string CurrentTask { get; set; }
        public Action OnComplete { get; set; }

        public HonestWork Work { get; set; }

        /// <summary>
        /// Unsubscribes from the same source that Start chose, since unityEvent_ is only set when
        /// the UnityEvent path was taken.
        /// </summary>
        public void Abort()
        {
            CancellationPending = true;
            if (unityEvent_ != null)
                unityEvent_.Unsubscribe(UnityEventType.FixedUpdate, DoWork);
            else if (ThreadPool.Proxy != null)
                ThreadPool.Proxy.Update -= DoWork;
            IsAlive = false;
        }

        public void Dispose()
        {
            Abort();
        }

        public void Start()
        {
            if (Shared.Inited && Shared.TryGet<UnityEvent>(out unityEvent_))
            {
                unityEvent_.Subscribe(UnityEventType.FixedUpdate, DoWork, Name);
            }
            else if (ThreadPool.Proxy != null)
            {
                ThreadPool.Proxy.Update += DoWork;
            }
            IsAlive = true;
        }

        /// <summary>
        /// A non-looping instance aborts itself after its first tick, so Work runs at most once.
        /// </summary>
        private void DoWork()
        {
            if (!CancellationPending)
                Work();

            if (!Loop)
                Abort();
        }

        private UnityEvent unityEvent_;
    }
}
