/*
 * Runs a work delegate on a BackgroundWorker, either once or repeatedly with a sleep between
 * passes until cancelled, and raises OnComplete when the worker finishes.
 */
using System;
using System.ComponentModel;

namespace SolleTo.Utils
{
    public class BackgroundWorkerThread : IThread
    {
        public bool CancellationPending { get; set; }
        public bool IsBackground { get; set; }
        public bool Loop { get; set; }
        public bool FocusedOnly { get; set; }
        public int LoopSleepTime { get; set; }
        public float AllowedCalculationTime { get; set; }
        public string Name { get; set; }
        public string CurrentTask { get; set; }
        public Action OnComplete { get; set; }

        public HonestWork Work { get; set; }

        public bool IsAlive
        {
            get { return !CancellationPending; }
        }

        /// <summary>
        /// IsAlive turns false as soon as this sets CancellationPending. The worker itself is only
        /// signalled when it was started in Loop mode, because that is the only case with
        /// cancellation support.
        /// </summary>
        public void Abort()
        {
            CancellationPending = true;
            if (worker_.WorkerSupportsCancellation)
                worker_.CancelAsync();

            Work = null;
        }

        public void Dispose()
        {
            Abort();
        }

        /// <summary>
        /// Whether handlers get attached is decided from OnComplete and Work at this point; with
        /// Work null the worker starts with nothing to do. A LoopSleepTime of 0 becomes 33, and a
        /// negative value disables sleeping.
        /// </summary>
        public void Start()
        {
            if (LoopSleepTime == 0)
                LoopSleepTime = 33;

            worker_ = new BackgroundWorker();

            if (OnComplete != null)
            {
                worker_.RunWorkerCompleted += (s, a) =>
                {
                    OnComplete();
                };
            }
            if (Work != null)
            {
                if (Loop)
                {
                    worker_.DoWork += DoLoop;
                }
                else
                {
                    worker_.DoWork += (s, a) =>
                    {
                        Work();
                    };
                }
            }
            worker_.WorkerSupportsCancellation = Loop;
            worker_.RunWorkerAsync();

        }

        /// <summary>
        /// Checks CancellationPending before each pass, so Abort stops the loop once the current
        /// Work call returns. A developer setting can switch the sleep off globally.
        /// </summary>
        private void DoLoop(object sender, DoWorkEventArgs e)
        {
            while (true)
            {
                if (CancellationPending)
                    return;

                Work();

                if (LoopSleepTime > 0 && !DeveloperSettings.disableThreadSleepTime)
                    System.Threading.Thread.Sleep(LoopSleepTime);
            }
        }

        private BackgroundWorker worker_;
    }
}
