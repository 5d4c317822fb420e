using SolleTo.Infrastructure;

namespace CraftyVoxelEngine
{
    /// <summary>
    /// Hands the voxel content to the engine while the game loads.
    /// </summary>
    public class LoadVoxelsContentTask : AsynchronousTask
    {
        public override void Start()
        {
            VoxelContentManager contentManager;
            Shared.Get(out contentManager);
            contentManager.PreloadVoxelsData();
            contentManager.AssignVoxelsData();
            Complete();
        }
    }
}
