/*
 * Maps a voxel model record, reading id, title, filename, hand scale and flags. Missing fields
 * become 0 or empty strings, and Id is also stored as intKey.
 */
using SolleTo;
using SolleTo.Content;

namespace CraftyVoxelEngine
{
    public class VoxelModelsEntries : ContentItem
    {
        public bool used;

        public string Filename { get; set; }

        public int Flags { get; set; }

        public int Id { get; set; }

        public float ScaleInHand { get; set; }

        public string Title { get; set; }

        public override void Deserialize()
        {
            Id = TryGetInt("id", 0);
            intKey = Id;
            Title = TryGetString("title", string.Empty);
            Filename = TryGetString("filename", string.Empty);
            ScaleInHand = TryGetFloat("scale_in_hand", 0f);
            Flags = TryGetInt("flags", 0);
            base.Deserialize();
        }

        /// <summary>
        /// Adds the voxel model folder in front of Filename. An empty Filename returns the folder
        /// alone.
        /// </summary>
        public string GetFullFilenamePath()
        {
            return "content/voxel_models/" + Filename;
        }
    }
}
