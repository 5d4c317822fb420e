using System;
using System.Diagnostics;
using System.Threading;
using SolleTo.Concurrent;

/// <summary>
/// One worker thread that runs its queued works in order. A work whose validator fails is dropped;
/// a work with a callback is handed to WorkCompleted on this thread once it has run.
/// </summary>
public class AsyncWorkController : IDisposable
{
    /// <summary>
    /// While set, the thread takes no new work; the work already running finishes.
    /// </summary>
    public volatile bool pause;

    /// <summary>
    /// Set while the thread is running works.
    /// </summary>
    public volatile bool working;

    public event Action<AsyncWork> WorkCompleted;

    private readonly ConcurrentQueue<AsyncWork> queue_;
    private readonly AutoResetEvent signal_ = new AutoResetEvent(false);
    private readonly float desiredExecutionTime_;
    private readonly Thread thread_;
    private volatile bool disposed_;

    /// <summary>
    /// desiredExecutionTime is how many milliseconds the thread runs works back to back before it
    /// sleeps a millisecond to let other threads in.
    /// </summary>
    public AsyncWorkController(string name, float desiredExecutionTime)
    {
        desiredExecutionTime_ = desiredExecutionTime;
        queue_ = new ConcurrentQueue<AsyncWork>(name, ConcurrentQueueMode.Locked);
        thread_ = new Thread(Run);
        thread_.Name = name;
        thread_.IsBackground = true;
        thread_.Start();
    }

    public bool IsAlive
    {
        get { return thread_.IsAlive; }
    }

    public bool TryEnqueue(AsyncWork work)
    {
        bool added = queue_.TryEnqueue(work);
        signal_.Set();
        return added;
    }

    /// <summary>
    /// Drops the queued works; the thread ends after the work it is running.
    /// </summary>
    public void Dispose()
    {
        disposed_ = true;
        queue_.Clear();
        signal_.Set();
    }

    private void Run()
    {
        var batch = new Stopwatch();
        while (!disposed_)
        {
            // working is raised before pause is read, so a pause set meanwhile sees this thread
            // as working until it stops.
            working = true;
            Thread.MemoryBarrier();
            AsyncWork work;
            if (pause || !queue_.TryDequeue(out work))
            {
                working = false;
                batch.Reset();
                if (pause)
                    Thread.Sleep(1);
                else
                    signal_.WaitOne();
                continue;
            }

            if (!batch.IsRunning)
                batch.Start();
            Execute(work);

            if (batch.ElapsedMilliseconds >= desiredExecutionTime_)
            {
                working = false;
                batch.Reset();
                Thread.Sleep(1);
            }
        }
        working = false;
    }

    private void Execute(AsyncWork work)
    {
        IAsyncWork w = work.Work;
        try
        {
            if (w.HasValidator && !w.Validate())
                return;

            if (w.HasWork)
            {
                if (w.Account != null)
                    w.Account.Start();
                w.DoWork();
                if (w.Account != null)
                    w.Account.End();
            }

            if (w.HasCallback && WorkCompleted != null)
                WorkCompleted(work);
        }
        catch (Exception ex)
        {
            // Reported rather than rethrown, so one failing work does not end the thread.
            Exc.Report(3012, "Exception in " + work, null, null, ex);
        }
    }
}
