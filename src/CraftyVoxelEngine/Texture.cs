/*
 * Holds texture content records and a per-texture data holder. Deserialize fills each field from
 * the record, using empty strings and 0 as defaults, and sets intKey to Id.
 */
using SolleTo;
using SolleTo.Content;
using UnityEngine;

namespace CraftyVoxelEngine
{
    public class TexturesEntries : ContentItem
    {
        public string Filename { get; set; }

        public int Flags { get; set; }

        public int Id { get; set; }

        public string NormalMapFilename { get; set; }

        public string SpecularMapFilename { get; set; }

        public string Title { get; set; }

        public override void Deserialize()
        {
            Id = TryGetInt("id", 0);
            intKey = Id;
            Title = TryGetString("title", string.Empty);
            Filename = TryGetString("filename", string.Empty);
            NormalMapFilename = TryGetString("normal_map_filename", string.Empty);
            SpecularMapFilename = TryGetString("specular_map_filename", string.Empty);
            Flags = TryGetInt("flags", 0);
            base.Deserialize();
        }

        /// <summary>
        /// Adds the texture folder in front of Filename. An empty Filename gives just the folder
        /// path.
        /// </summary>
        public string GetFullFilenamePath()
        {
            return "content/textures/" + Filename;
        }
    }

    public class TextureData
    {
        public int id;

        public int sides;

        public Vector2 uv;

        public byte flags;
    }
}
