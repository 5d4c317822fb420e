namespace SolleTo.Infrastructure.FileSystem
{
    /// <summary>
    /// Loads one file into its FileHolder. The subclass sets State and calls InvokeLoaded when the
    /// data is in place.
    /// </summary>
    public abstract class LoadFileTask : AsynchronousTask
    {
        protected LoadFileTask(FileHolder file)
        {
            File = file;
        }

        public FileHolder File { get; private set; }

        public LoadState State { get; protected set; }

        /// <summary>
        /// Polls a load that finishes over several frames.
        /// </summary>
        public abstract void UnityUpdate();

        /// <summary>
        /// Raises the file's Loaded, then completes the task.
        /// </summary>
        protected void InvokeLoaded()
        {
            File.InvokeLoaded();
            Complete();
        }
    }
}
