/*
 * Runs a work delegate on a dedicated System.Threading thread, either once followed by OnComplete
 * or in a loop that keeps a watchdog deadline. In loop mode, DoLoop sets lastIterationMoment_
 * before each Work call and clears it afterwards. CheckForFreeze, driven by the thread pool
 * proxy's Update, reports and restarts the thread once that deadline passes. HandleFocus stops and
 * restarts a FocusedOnly loop as the application loses and regains focus.
 */
namespace SolleTo.Utils
{
    using System;
    using System.Threading;
    using UnityEngine;
    using SolleTo.Infrastructure;

    public class SystemThread : IThread
    {
        public SystemThread()
        {
            AllowedCalculationTime = 10;
            FocusedOnly = false;
        }

        public bool CancellationPending { get; set; }
        public string CurrentTask { get; set; }
        public bool FocusedOnly { get; set; }

        public bool IsAlive
        {
            get { return (thread_ != null && thread_.IsAlive); }
        }

        public bool IsBackground { get; set; }
        public bool Loop { get; set; }
        public int LoopSleepTime { get; set; }
        public float AllowedCalculationTime { get; set; }
        public string Name { get; set; }
        public Action OnComplete { get; set; }

        public HonestWork Work { get; set; }

        /// <summary>
        /// Also unhooks the focus handler; HandleFocus re-adds it on lost focus so that the thread
        /// can be restarted later.
        /// </summary>
        public void Abort()
        {
            if (ThreadPool.Proxy != null)
            {
                ThreadPool.Proxy.Update -= CheckForFreeze;
                ThreadPool.Proxy.ApplicationFocusChanged -= HandleFocus;
            }
            CancellationPending = true;
            if (thread_ != null)
            {
                // Looping threads outside the editor are not aborted; they end at their next
                // check of CancellationPending or of whether they are still the current thread.
                if (!Loop || CompileConstants.EDITOR)
                    thread_.Abort();
            }
            thread_ = null;
        }

        public void Dispose()
        {
            Abort();
        }

        /// <summary>
        /// The focus handler is removed before it is added, so repeated Start calls, including
        /// restarts from CheckForFreeze and HandleFocus, keep a single focus subscription.
        /// Background threads run at the lowest priority.
        /// </summary>
        public void Start()
        {
            CancellationPending = false;
            if (LoopSleepTime == 0)
                LoopSleepTime = 33;

            ThreadStart ts;
            if (Loop)
            {
                ts = DoLoop;
                if (ThreadPool.Proxy != null)
                {
                    ThreadPool.Proxy.Update += CheckForFreeze;
                    ThreadPool.Proxy.ApplicationFocusChanged -= HandleFocus;
                    ThreadPool.Proxy.ApplicationFocusChanged += HandleFocus;
                }
            }
            else
            {
                ts = () =>
                {
                    if (Work != null)
                        Work();
                    if (OnComplete != null)
                        OnComplete();
                };
            }
            thread_ = new Thread(ts);
            thread_.IsBackground = IsBackground;
            if (IsBackground)
                thread_.Priority = System.Threading.ThreadPriority.Lowest;
            if (Name != null)
                thread_.Name = Name;

            thread_.Start();
        }

        /// <summary>
        /// Example: with AllowedCalculationTime 10 and a Work call starting at 100, the deadline is
        /// 110. If an Update sees 110.5 while that call is still running, the freeze is reported
        /// and the thread restarted. The deadline is pushed forward first so the following frames
        /// do not report again before the new loop sets its own.
        /// </summary>
        private void CheckForFreeze()
        {
            if (lastIterationMoment_ != null 
                && UnityEvent.realtimeSinceStartup > lastIterationMoment_.GetValueOrDefault())
            {
                lastIterationMoment_ = UnityEvent.realtimeSinceStartup + AllowedCalculationTime;
                Exc.Report(3013, Name + ": " + CurrentTask, this);
                Abort();
                Start();
            }
        }

        /// <summary>
        /// A loop whose thread_ no longer points at it, after Abort or a restart, exits without
        /// touching lastIterationMoment_, which now belongs to the new thread. It sleeps
        /// LoopSleepTime only when Work reports it had nothing to do; otherwise it sleeps 1 ms, so
        /// busy loops still yield.
        /// </summary>
        private void DoLoop()
        {
            while (true)
            {
                if (CancellationPending || thread_ != Thread.CurrentThread)
                {
                    if (thread_ == Thread.CurrentThread)
                        lastIterationMoment_ = null;
                    break;
                }

                lastIterationMoment_ = UnityEvent.realtimeSinceStartup + AllowedCalculationTime;
                bool hadWork = Work();
                lastIterationMoment_ = null;

                if (LoopSleepTime > 0 && !DeveloperSettings.disableThreadSleepTime && !hadWork)
                    System.Threading.Thread.Sleep(LoopSleepTime);
                else
                    System.Threading.Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Focus changes are ignored unless FocusedOnly is set, and gaining focus calls Start
        /// without a prior Abort.
        /// </summary>
        private void HandleFocus(bool focusStatus)
        {
            if (FocusedOnly)
            {
                if (focusStatus)
                {
                    Log.Warning("Restart thread {0} on gained focus", Name);
                    Start();
                }
                else
                {
                    Log.Warning("Abort thread {0} on lost focus", Name);
                    Abort();
                    if (ThreadPool.Proxy != null)
                        ThreadPool.Proxy.ApplicationFocusChanged += HandleFocus;
                }
            }
        }

        private System.Nullable<float> lastIterationMoment_ = null;
        private Thread thread_;
    }
}
