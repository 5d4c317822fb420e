/// <summary>
/// A piece of work that a worker thread runs, with an optional validator checked before it and an
/// optional callback invoked after it.
/// </summary>
public interface IAsyncWork
{
    bool CallbackInUnityThread { get; set; }
    int WorkType { get; set; }
    string DebugName { get; set; }
    bool HasCallback { get; }
    bool HasWork { get; }
    bool HasValidator { get; }
    SolleTo.Utils.AverageDurationAccount Account { get; set; }

    bool Validate();
    void DoWork();
    void InvokeCallback();

    event System.Action<object> RawCallback;
}
