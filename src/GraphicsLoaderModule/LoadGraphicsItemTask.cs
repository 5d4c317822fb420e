namespace GraphicsLoaderModule
{
    using SolleTo.Infrastructure;
    using SolleTo.Infrastructure.FileSystem;

    /// <summary>
    /// Loads the file the item's service names for the id through FilesManager and has the service
    /// instantiate it. Completes without an instance when there is no file.
    /// </summary>
    public class LoadGraphicsItemTask : AsynchronousTask
    {
        protected readonly GraphicsItemController item_;
        private readonly int id_;

        public LoadGraphicsItemTask(GraphicsItemController item, int id)
        {
            item_ = item;
            id_ = id;
        }

        public override void Start()
        {
            string fileName;
            if (!item_.Service.TryGetFileName(id_, out fileName))
            {
                Complete();
                return;
            }
            Shared.Get<FilesManager>().AddLoadBundleTask(fileName, HandleFileLoaded);
        }

        private void HandleFileLoaded(FileHolder file)
        {
            if (file != null && file.loadedAssetBundle != null)
            {
                item_.Service.Instantiate(item_, file);
            }
            Complete();
        }
    }
}
