namespace CraftyVoxelEngine
{
    /// <summary>
    /// What the player aims at in the voxel world of the current map: the voxel the camera's ray
    /// hits, and whether the map is built in creative mode.
    /// </summary>
    public class VoxelInteractionModel : SharedObject
    {
        public VoxelRaycastHit rayHit;
        public bool isCreativeMode;

        /// <summary>
        /// How far the item in hand reaches voxels.
        /// </summary>
        public float selectedItemDistance;
    }
}
