/*
 * Fills the static Voxels and DurabilityTypes dictionaries from their tables, then runs the base
 * step; settings load on their own through DeserializeSettings into a fresh VoxelsSettings entry.
 */
using System.Collections.Generic;
using SolleTo.Content;

namespace CraftyVoxelEngine.Content
{
    /// <summary>
    /// The voxel tables: the blocks, their durability types, and the voxel settings.
    /// </summary>
    public class VoxelContentMap : ContentMapBase
    {
        public static Dictionary<int, VoxelsEntries> Voxels;
        public static Dictionary<int, DurabilityTypesEntries> DurabilityTypes;
        public static VoxelsSettingsEntry VoxelsSettings;

        public override void Deserialize()
        {
            // Must come first, because the table names are null until this call sets them.
            VoxelContentKeys.Deserialize();
            Voxels = ReadInt<VoxelsEntries>(VoxelContentKeys.voxels);
            DurabilityTypes = ReadInt<DurabilityTypesEntries>(VoxelContentKeys.durability_types);
            base.Deserialize();
        }

        public override void DeserializeSettings()
        {
            VoxelsSettings = new VoxelsSettingsEntry();
            VoxelsSettings.Deserialize();
        }
    }
}
