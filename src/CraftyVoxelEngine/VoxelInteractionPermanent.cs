namespace CraftyVoxelEngine
{
    /// <summary>
    /// Reaches the current map's voxel interaction from the permanent layer; disabled between maps.
    /// </summary>
    public class VoxelInteractionPermanent : SharedObject
    {
        public VoxelInteraction interaction;

        public bool Enable
        {
            get { return interaction != null; }
        }

        public void SetInteraction(VoxelInteraction voxelInteraction)
        {
            interaction = voxelInteraction;
        }
    }
}
