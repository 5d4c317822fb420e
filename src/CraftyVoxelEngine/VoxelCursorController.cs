using SolleTo.Infrastructure;
using TargetDesignation3D;

namespace CraftyVoxelEngine
{
    /// <summary>
    /// Keeps the target cursor on the voxel the player aims at, on the current map, and hides it
    /// while the player aims at none.
    /// </summary>
    public class VoxelCursorController : SharedObject
    {
        private VoxelInteractionModel model_;
        private VoxelTargetCursorManager cursor_;
        private UnityEvent unityEvent_;

        public override void OnDataLoaded()
        {
            GetSharedObject(out model_);
            GetSharedObject(out unityEvent_);
            if (TryGetSharedObject(out cursor_))
            {
                unityEvent_.Subscribe(UnityEventType.Update, Update);
            }
        }

        public override void Dispose()
        {
            if (cursor_ != null)
            {
                unityEvent_.Unsubscribe(UnityEventType.Update, Update);
            }
        }

        private void Update()
        {
            if (model_.rayHit.success)
            {
                cursor_.Show(model_.rayHit.Full.ToVector());
            }
            else
            {
                cursor_.Hide();
            }
        }
    }
}
