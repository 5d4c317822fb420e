using CraftyVoxelEngine.Content;
using InventoryModule;
using PlayerModule.MyPlayer;
using PrivVoxelsModule;
using TcpIpVoxels;

namespace CraftyVoxelEngine
{
    /// <summary>
    /// Builds and digs voxels of the current map, once the rules allowed it, and tells the server:
    /// a lootable voxel dug as the player's private voxel, anything else through the voxels API.
    /// </summary>
    public class VoxelInteractionController
    {
        private readonly VoxelEngine engine_;
        private readonly VoxelInteractionModel model_;

        public VoxelInteractionController(VoxelEngine engine, VoxelInteractionModel model)
        {
            engine_ = engine;
            model_ = model;
        }

        /// <summary>
        /// Puts the block the player has selected in the free cell aimed at; nothing when the
        /// selected artikul is no block.
        /// </summary>
        public void SetVoxel()
        {
            var artikul = InventoryModuleController.GetArticul(Shared.Get<MyPlayerModel>().model.SelectedArtikul);
            if (artikul == null || artikul.VoxelId <= 0)
            {
                return;
            }
            var globalKey = model_.rayHit.Free;
            engine_.voxelActions.SetVoxel(globalKey, (ushort) artikul.VoxelId, 0);
            IMyVoxelsOnline voxelsOnline;
            if (Shared.TryGet(out voxelsOnline))
            {
                voxelsOnline.SendCreateVoxel(artikul.id, globalKey, null);
            }
        }

        /// <summary>
        /// Digs out the voxel at the key; air, unknown voxels and those of no durability stay.
        /// </summary>
        public void HitVoxel(VoxelKey globalKey)
        {
            Voxel voxel;
            VoxelsEntries entry;
            if (!engine_.core.GetVoxel(globalKey, out voxel) || !VoxelContentMap.Voxels.TryGetValue(voxel.Value, out entry) || entry.durability <= 0)
            {
                return;
            }
            engine_.voxelActions.SetVoxel(globalKey, 0, 0);
            PrivVoxelsOnline privVoxels;
            IMyVoxelsOnline voxelsOnline;
            if (VoxelContentManager.IsVoxelHaveLoot(voxel.Value) && Shared.TryGet(out privVoxels))
            {
                privVoxels.SendVoxelDestroyed(voxel.Value, globalKey);
            }
            else if (Shared.TryGet(out voxelsOnline))
            {
                voxelsOnline.SendDestroyVoxel(globalKey, null, voxel.Value, voxel.Rotation);
            }
        }
    }
}
