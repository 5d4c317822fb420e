/*
 * Maps a content record that links a durability type to a sound. It reads id, durability_type_id
 * and sound_id, using 0 for any missing field, and also stores Id as intKey.
 */
using SolleTo;
using SolleTo.Content;

namespace CraftyVoxelEngine
{
    public class DurabilityTypeSoundsEntries : ContentItem
    {
        public int DurabilityTypeId { get; set; }

        public int Id { get; set; }

        public int SoundId { get; set; }

        public override void Deserialize()
        {
            Id = TryGetInt("id", 0);
            intKey = Id;
            DurabilityTypeId = TryGetInt("durability_type_id", 0);
            SoundId = TryGetInt("sound_id", 0);
            base.Deserialize();
        }
    }
}
