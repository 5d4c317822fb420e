/*
 * Reads one durability-type content row. Each column comes from TryGetInt or TryGetString, and a
 * missing key falls back to 0 or an empty string. The PascalCase properties return the same
 * snake_case fields.
 */
using SoundsListModule;

namespace CraftyVoxelEngine.Content
{
    public class DurabilityTypesEntries : SolleTo.Content.ContentItem
    {
        public SoundsHolder sounds;

        public int id;
        public string title;
        public int dig_sound_group_id;
        public int move_sound_group_id;

        /// <summary>
        /// The same columns under the names the PascalCase callers read.
        /// </summary>
        public int Id { get { return id; } }
        public int DigSoundGroupId { get { return dig_sound_group_id; } }
        public int MoveSoundGroupId { get { return move_sound_group_id; } }

        public override void Deserialize()
        {
            id = TryGetInt(VoxelContentKeys.id, 0);
            // The row id is copied into intKey before base.Deserialize runs.
            intKey = id;
            title = TryGetString(VoxelContentKeys.title, string.Empty);
            dig_sound_group_id = TryGetInt(VoxelContentKeys.dig_sound_group_id, 0);
            move_sound_group_id = TryGetInt(VoxelContentKeys.move_sound_group_id, 0);

            base.Deserialize();
        }
    }
}
