/*
 * Keeps the names VoxelContentMap reads by as static strings that get their values only inside
 * Deserialize. VoxelContentMap.Deserialize calls it first, before any ReadInt, so its table
 * lookups never get a null name. Every value is the exact text of its field's name, fixed in code
 * rather than read from data.
 */
namespace CraftyVoxelEngine.Content
{
    /// <summary>
    /// Table and column names of VoxelContentMap; null until Deserialize runs.
    /// </summary>
    public class VoxelContentKeys
    {
        /// <summary>
        /// voxels and durability_types are the two VoxelContentMap passes to ReadInt as table
        /// names.
        /// </summary>
        public static string voxels;
        public static string durability_types;
        public static string id;
        public static string model_id;
        public static string title;
        public static string tool_type_id;
        public static string drop_artikul_id;
        public static string drop_bonus_id;
        public static string durability_type_id;
        public static string durability;
        public static string transparency;
        public static string texture_transparency;
        public static string light_color;
        public static string logic_flags;
        public static string options_flags;
        public static string sound_group_id;
        public static string landing_sound_id;
        public static string map_restore_timeout;
        public static string restorable;
        public static string dig_sound_group_id;
        public static string move_sound_group_id;

        /// <summary>
        /// Gives each field the text of its own name, so voxels gets "voxels" and so on; calling it
        /// again reassigns the same strings and leaves every name unchanged.
        /// </summary>
        public static void Deserialize()
        {
            voxels = "voxels";
            durability_types = "durability_types";
            id = "id";
            model_id = "model_id";
            title = "title";
            tool_type_id = "tool_type_id";
            drop_artikul_id = "drop_artikul_id";
            drop_bonus_id = "drop_bonus_id";
            durability_type_id = "durability_type_id";
            durability = "durability";
            transparency = "transparency";
            texture_transparency = "texture_transparency";
            light_color = "light_color";
            logic_flags = "logic_flags";
            options_flags = "options_flags";
            sound_group_id = "sound_group_id";
            landing_sound_id = "landing_sound_id";
            map_restore_timeout = "map_restore_timeout";
            restorable = "restorable";
            dig_sound_group_id = "dig_sound_group_id";
            move_sound_group_id = "move_sound_group_id";
        }
    }
}
