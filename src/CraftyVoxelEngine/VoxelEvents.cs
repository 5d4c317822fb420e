using System;

namespace CraftyVoxelEngine
{
    /// <summary>
    /// What the engine tells its listeners: a chunk was loaded or changed.
    /// </summary>
    public class VoxelEvents
    {
        public event Action<MessageChunkChanged> ChunkChanged;

        internal void InvokeChunkChanged(VoxelKey chunkKey)
        {
            ChunkChanged.SafeInvoke(new MessageChunkChanged { chunkKey = chunkKey });
        }
    }
}
