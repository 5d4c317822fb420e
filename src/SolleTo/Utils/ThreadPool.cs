namespace SolleTo.Utils
{
    /// <summary>
    /// Holds the proxy through which thread classes reach the main thread's frames and focus
    /// changes.
    /// </summary>
    public static class ThreadPool
    {
        public static readonly ThreadPoolProxy Proxy = new ThreadPoolProxy();
    }
}
