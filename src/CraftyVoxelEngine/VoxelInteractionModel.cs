namespace CraftyVoxelEngine
{
    /// <summary>
    /// What the player aims at in the voxel world of the current map: the voxel the camera's ray
    /// hits.
    /// </summary>
    public class VoxelInteractionModel : SharedObject
    {
        public VoxelRaycastHit rayHit;

        /// <summary>
        /// How far the item in hand reaches voxels.
        /// </summary>
        public float selectedItemDistance;
    }
}
