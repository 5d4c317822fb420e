using System.Diagnostics;

namespace SolleTo.Utils
{
    /// <summary>
    /// Times the spans between Start and End under one name and keeps their count and total, so
    /// ToString gives the average in milliseconds.
    /// </summary>
    public class AverageDurationAccount
    {
        public string name;

        private long startTicks_;
        private long totalTicks_;
        private int count_;
        private string lastComment_;

        public void Start()
        {
            startTicks_ = Stopwatch.GetTimestamp();
        }

        /// <summary>
        /// comment is kept with the last span and shown by ToString.
        /// </summary>
        public void End(string comment = null)
        {
            long span = Stopwatch.GetTimestamp() - startTicks_;
            lock (this)
            {
                totalTicks_ += span;
                count_++;
                lastComment_ = comment;
            }
        }

        public override string ToString()
        {
            double average = count_ == 0 ? 0 : totalTicks_ * 1000.0 / Stopwatch.Frequency / count_;
            return string.Format("{0}: {1:f3} ms average over {2} {3}", name, average, count_, lastComment_);
        }
    }
}
