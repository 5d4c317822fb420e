/*
 * Looks up single voxels by global key. Each chunk's voxel array is cached after its first fetch
 * from the engine's manager, so later lookups in that chunk skip the fetch. The cache is static,
 * shared by all callers and engines, and holds arrays until ClearVoxelCache empties it.
 */
using System.Collections.Generic;
using UnityEngine;
using CraftyVoxelEngine;

public class VoxelUtils
{
    private static Dictionary<VoxelKey, ShortVoxel[]> chunksCache_ = null;

    public static ShortVoxel GetVoxel(VoxelEngine engine, VoxelKey globalKey)
    {
        if (chunksCache_ == null)
        {
            chunksCache_ = new Dictionary<VoxelKey, ShortVoxel[]>();
        }


        // Only ChunkSize.x is used for both the chunk coordinate and the local offset.
        VoxelKey chunkCoord = globalKey/ engine.settings.ChunkSize.x;
        VoxelKey localKey = globalKey % engine.settings.ChunkSize.x;
        ShortVoxel[] voxelData = null;
        if (!chunksCache_.TryGetValue(chunkCoord, out voxelData))
        {
             voxelData =  engine.manager.GetChunkDataWithRot(chunkCoord);
            // A chunk for which the manager returns null is not cached, so it is requested again
            // next time and this lookup yields ShortVoxel.empty.
            if(voxelData != null)
            {
                chunksCache_.Add(chunkCoord, voxelData);
                int index = VoxelMath.KeyToIndexHex(localKey);
                return voxelData[index];
            }
        }
        else
        {
            int index = VoxelMath.KeyToIndexHex(localKey);
            return voxelData[index];
        }


        return ShortVoxel.empty;

    }

    /// <summary>
    /// Creates the cache if needed, otherwise empties it, so stale chunk arrays are fetched again.
    /// </summary>
    public static void ClearVoxelCache()
    {
        if(chunksCache_ == null)
        {
            chunksCache_ = new Dictionary<VoxelKey, ShortVoxel[]>();
        }
        else
        {
            chunksCache_.Clear();
        }
    }

}
