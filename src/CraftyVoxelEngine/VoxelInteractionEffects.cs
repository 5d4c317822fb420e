namespace CraftyVoxelEngine
{
    /// <summary>
    /// The effects of building and digging on the current map (cracks, dust, sounds).
    /// </summary>
    public class VoxelInteractionEffects : SharedObject
    {
    }
}
