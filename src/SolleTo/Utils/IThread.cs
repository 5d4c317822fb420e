using System;

namespace SolleTo.Utils
{
    /// <summary>
    /// A thread that runs Work once, or in a loop while Loop is set, until Abort.
    /// </summary>
    public interface IThread : IDisposable
    {
        bool CancellationPending { get; }
        bool FocusedOnly { get; set; }
        bool IsAlive { get; }
        bool IsBackground { get; set; }
        bool Loop { get; set; }
        int LoopSleepTime { get; set; }
        float AllowedCalculationTime { get; set; }
        string Name { get; set; }
        string CurrentTask { get; set; }
        Action OnComplete { get; set; }
        HonestWork Work { get; set; }

        void Abort();
        void Start();
    }
}
