using System.Collections.Generic;
using UnityEngine;

namespace CraftyVoxelEngine
{
    /// <summary>
    /// The voxel world: the chunks the map loaded, and the changes made since over them, kept apart
    /// so a change can be undone back to the map's voxel. A chunk inside the world counts as loaded
    /// once the map is; chunks within the view range of the engine's position are in view.
    /// </summary>
    public class VoxelChunkManager
    {
        private readonly int size_;
        private readonly Dictionary<VoxelKey, ShortVoxel[]> chunks_ = new Dictionary<VoxelKey, ShortVoxel[]>();
        private readonly Dictionary<VoxelKey, ShortVoxel> diffs_ = new Dictionary<VoxelKey, ShortVoxel>();
        private readonly HashSet<VoxelKey> inView_ = new HashSet<VoxelKey>();
        private bool loaded_;

        public VoxelKey sizeOfWorldInChunks;

        public bool lockRaycast;

        public int ChunkSize
        {
            get { return size_; }
        }

        public VoxelChunkManager(int chunkSize)
        {
            size_ = chunkSize;
        }

        /// <summary>
        /// The voxel ids of a chunk with the changes applied, or null for a chunk that holds no voxel.
        /// </summary>
        public ushort[] GetChunkData(VoxelKey chunkKey)
        {
            var voxels = GetChunkDataWithRot(chunkKey);
            if (voxels == null)
            {
                return null;
            }
            var result = new ushort[voxels.Length];
            for (int i = 0; i < voxels.Length; i++)
            {
                result[i] = voxels[i].value;
            }
            return result;
        }

        /// <summary>
        /// A copy of a chunk's voxels with the changes applied, or null for a chunk that holds no voxel.
        /// </summary>
        public ShortVoxel[] GetChunkDataWithRot(VoxelKey chunkKey)
        {
            ShortVoxel[] chunk;
            chunks_.TryGetValue(chunkKey, out chunk);
            ShortVoxel[] result = chunk != null ? (ShortVoxel[]) chunk.Clone() : null;
            foreach (var diff in diffs_)
            {
                if (diff.Key / size_ != chunkKey)
                {
                    continue;
                }
                if (result == null)
                {
                    result = new ShortVoxel[size_ * size_ * size_];
                }
                result[VoxelMath.KeyToIndexHex(diff.Key % size_)] = diff.Value;
            }
            return result;
        }

        /// <summary>
        /// 1 while the chunk is within the view range, else 0.
        /// </summary>
        public int GetChunkViewState(VoxelKey chunkKey)
        {
            return inView_.Contains(chunkKey) ? 1 : 0;
        }

        /// <summary>
        /// 3 (data read) for a chunk of the loaded world, else 0.
        /// </summary>
        public int GetChunkDataState(VoxelKey chunkKey)
        {
            return IsLoaded(chunkKey) ? 3 : 0;
        }

        /// <summary>
        /// 9 (ready to draw) for a chunk of the loaded world, else 0.
        /// </summary>
        public int GetChunkTargetDataState(VoxelKey chunkKey)
        {
            return IsLoaded(chunkKey) ? 9 : 0;
        }

        internal ShortVoxel GetVoxel(VoxelKey globalKey)
        {
            ShortVoxel voxel;
            if (diffs_.TryGetValue(globalKey, out voxel))
            {
                return voxel;
            }
            ShortVoxel[] chunk;
            if (chunks_.TryGetValue(globalKey / size_, out chunk))
            {
                return chunk[VoxelMath.KeyToIndexHex(globalKey % size_)];
            }
            return ShortVoxel.empty;
        }

        internal bool IsLoaded(VoxelKey chunkKey)
        {
            return loaded_ && chunkKey.x >= 0 && chunkKey.y >= 0 && chunkKey.z >= 0 &&
                   chunkKey.x < sizeOfWorldInChunks.x && chunkKey.y < sizeOfWorldInChunks.y && chunkKey.z < sizeOfWorldInChunks.z;
        }

        /// <summary>
        /// Starts a world of the given size in chunks with no voxel in it.
        /// </summary>
        internal void Load(VoxelKey sizeInChunks)
        {
            Clear();
            sizeOfWorldInChunks = sizeInChunks;
            loaded_ = true;
        }

        /// <summary>
        /// Writes a voxel of the map itself, under any change made at its key.
        /// </summary>
        internal void SetMapVoxel(VoxelKey globalKey, ShortVoxel voxel)
        {
            var chunkKey = globalKey / size_;
            ShortVoxel[] chunk;
            if (!chunks_.TryGetValue(chunkKey, out chunk))
            {
                chunk = new ShortVoxel[size_ * size_ * size_];
                chunks_.Add(chunkKey, chunk);
            }
            chunk[VoxelMath.KeyToIndexHex(globalKey % size_)] = voxel;
        }

        internal void SetVoxel(VoxelKey globalKey, ShortVoxel voxel)
        {
            diffs_[globalKey] = voxel;
        }

        /// <summary>
        /// Drops the change at the key, so the map's voxel shows again; false when there was none.
        /// </summary>
        internal bool ResetDiff(VoxelKey globalKey)
        {
            return diffs_.Remove(globalKey);
        }

        /// <summary>
        /// Puts in view the chunks of the loaded world within range of the position, and no others.
        /// </summary>
        internal void UpdateView(Vector3 position, float range)
        {
            inView_.Clear();
            if (!loaded_)
            {
                return;
            }
            var from = new VoxelKey(position - Vector3.one * range) / size_;
            var to = new VoxelKey(position + Vector3.one * range) / size_;
            for (int x = Mathf.Max(from.x, 0); x <= Mathf.Min(to.x, sizeOfWorldInChunks.x - 1); x++)
            {
                for (int y = Mathf.Max(from.y, 0); y <= Mathf.Min(to.y, sizeOfWorldInChunks.y - 1); y++)
                {
                    for (int z = Mathf.Max(from.z, 0); z <= Mathf.Min(to.z, sizeOfWorldInChunks.z - 1); z++)
                    {
                        inView_.Add(new VoxelKey(x, y, z));
                    }
                }
            }
        }

        internal void ClearView()
        {
            inView_.Clear();
        }

        internal void Clear()
        {
            chunks_.Clear();
            diffs_.Clear();
            inView_.Clear();
            loaded_ = false;
            sizeOfWorldInChunks = default(VoxelKey);
        }
    }
}
