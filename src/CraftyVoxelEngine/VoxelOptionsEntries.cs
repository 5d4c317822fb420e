/*
 * Maps a named voxel option record with id, name and value. Missing fields become 0 or empty
 * strings, and Id is also stored as intKey.
 */
using SolleTo;
using SolleTo.Content;

namespace CraftyVoxelEngine
{
    public class VoxelOptionsEntries : ContentItem
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Value { get; set; }

        public override void Deserialize()
        {
            Id = TryGetInt("id", 0);
            intKey = Id;
            Name = TryGetString("name", string.Empty);
            Value = TryGetString("value", string.Empty);
            base.Deserialize();
        }
    }
}
