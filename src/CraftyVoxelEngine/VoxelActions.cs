using System;
using System.Collections.Generic;
using SolleTo.Infrastructure;

namespace CraftyVoxelEngine
{
    /// <summary>
    /// What can be asked of the engine: voxels set and undone, the world reset, and a voxel's meshes
    /// built. Every change raises ChunkChanged once for each chunk it touched.
    /// </summary>
    public class VoxelActions
    {
        private readonly VoxelChunkManager manager_;
        private readonly VoxelEvents events_;
        private readonly int size_;

        public VoxelActions(VoxelChunkManager manager, VoxelEvents events, int chunkSize)
        {
            manager_ = manager;
            events_ = events;
            size_ = chunkSize;
        }

        /// <summary>
        /// Builds the meshes of a voxel id and hands them to the callback: at once when immediate,
        /// else on the next update. The stand-in engine builds one empty mesh.
        /// </summary>
        public void RenderVoxel(int voxelId, bool immediate, Action<DataSerializable> callback)
        {
            var message = new MessageVoxelRendered { meshHolder = new[] { new Mesh() } };
            if (immediate)
            {
                callback.SafeInvoke(message);
            }
            else
            {
                UnityEvent.OnNextUpdate(() => callback.SafeInvoke(message));
            }
        }

        /// <summary>
        /// Empties the world: the map's chunks and every change.
        /// </summary>
        public void ResetAll()
        {
            manager_.Clear();
        }

        public void SetVoxel(VoxelKey globalKey, ushort value, byte rotation)
        {
            SetMultypleVoxels(new[] { new KeyedVoxel(globalKey, value, rotation) });
        }

        public void SetMultypleVoxels(KeyedVoxel[] voxels)
        {
            var changed = new HashSet<VoxelKey>();
            foreach (var item in voxels)
            {
                manager_.SetVoxel(item.key, new ShortVoxel { value = item.voxel.Value, rotation = item.voxel.Rotation });
                changed.Add(item.key / size_);
            }
            foreach (var chunkKey in changed)
            {
                events_.InvokeChunkChanged(chunkKey);
            }
        }

        /// <summary>
        /// Undoes the change at the key, so the map's own voxel is back.
        /// </summary>
        public void ResetSingleDiff(VoxelKey globalKey)
        {
            if (manager_.ResetDiff(globalKey))
            {
                events_.InvokeChunkChanged(globalKey / size_);
            }
        }
    }
}
