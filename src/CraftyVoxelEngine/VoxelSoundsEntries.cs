/*
 * Maps a record that links a voxel to a sound through id, voxel_id and sound_id. Each is 0 when
 * missing, and Id is also stored as intKey.
 */
using SolleTo;
using SolleTo.Content;

namespace CraftyVoxelEngine
{
    public class VoxelSoundsEntries : ContentItem
    {
        public int Id { get; set; }

        public int SoundId { get; set; }

        public int VoxelId { get; set; }

        public override void Deserialize()
        {
            Id = TryGetInt("id", 0);
            intKey = Id;
            VoxelId = TryGetInt("voxel_id", 0);
            SoundId = TryGetInt("sound_id", 0);
            base.Deserialize();
        }
    }
}
