namespace SolleTo.Infrastructure.FileSystem
{
    public enum LoadState
    {
        /// <summary>
        /// The load has not finished.
        /// </summary>
        None,
        Loaded
    }
}
