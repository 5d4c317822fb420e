namespace CraftyVoxelEngine
{
    /// <summary>
    /// Base of the messages the engine hands to its listeners and callbacks.
    /// </summary>
    public abstract class DataSerializable
    {
    }
}
