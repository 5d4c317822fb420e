/*
 * Scans every chunk of the world grid held by the shared VoxelEngine's manager, and every voxel
 * inside each loaded chunk, collecting the non-zero voxel ids for which VoxelContentManager
 * reports loot. Results are keyed by world voxel coordinates and delivered once, through
 * GotLootableVoxels, at the end of the scan, so a listener subscribes before GetAllLootableVoxels
 * is called.
 */
using System;
using System.Collections.Generic;
using CraftyVoxelEngine;

namespace PrivVoxelsModule
{
    /// <summary>
    /// Finds every voxel of the loaded world that drops loot, by global key, with its id.
    /// </summary>
    public class LootableVoxelsGetter
    {
        /// <summary>
        /// Raised once per scan with a new dictionary; a world with no loaded chunks or no loot
        /// gives an empty one.
        /// </summary>
        public event Action<Dictionary<VoxelKey, int>> GotLootableVoxels;

        public void GetAllLootableVoxels()
        {
            var engine = Shared.Get<VoxelEngine>();
            var size = engine.manager.ChunkSize;
            var result = new Dictionary<VoxelKey, int>();
            // One mutable key serves as the loop counter for all three chunk axes.
            var chunkKey = default(VoxelKey);
            for (chunkKey.x = 0; chunkKey.x < engine.manager.sizeOfWorldInChunks.x; chunkKey.x++)
            {
                for (chunkKey.y = 0; chunkKey.y < engine.manager.sizeOfWorldInChunks.y; chunkKey.y++)
                {
                    for (chunkKey.z = 0; chunkKey.z < engine.manager.sizeOfWorldInChunks.z; chunkKey.z++)
                    {
                        var voxels = engine.manager.GetChunkData(chunkKey);
                        // Chunks with no data are skipped, so only loaded chunks contribute.
                        if (voxels == null)
                        {
                            continue;
                        }
                        for (int x = 0; x < size; x++)
                        {
                            for (int y = 0; y < size; y++)
                            {
                                for (int z = 0; z < size; z++)
                                {
                                    var local = new VoxelKey(x, y, z);
                                    int voxel = voxels[VoxelMath.KeyToIndexHex(local)];
                                    // Zero is excluded before the loot lookup is made.
                                    if (voxel != 0 && VoxelContentManager.IsVoxelHaveLoot(voxel))
                                    {
                                        // The global coordinate is the chunk index times the chunk
                                        // size plus the local offset: chunk (1,0,2), size 16 and
                                        // local (3,4,5) give (19,4,37).
                                        result[new VoxelKey(chunkKey.x * size + x, chunkKey.y * size + y, chunkKey.z * size + z)] = voxel;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            GotLootableVoxels.SafeInvoke(result);
        }
    }
}
