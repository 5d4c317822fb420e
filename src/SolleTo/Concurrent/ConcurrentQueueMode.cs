namespace SolleTo.Concurrent
{
    /// <summary>
    /// How a ConcurrentQueue guards its items across threads.
    /// </summary>
    public enum ConcurrentQueueMode
    {
        /// <summary>
        /// Every operation takes the queue's lock.
        /// </summary>
        Locked
    }
}
