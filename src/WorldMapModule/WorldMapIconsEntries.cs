/*
 * One world map picture row: its id, type, file name and colour string, read with 0 or empty
 * defaults, with the id used as the int key.
 */
using SolleTo.Content;

namespace WorldMapModule
{
    /// <summary>
    /// A world map picture: its file (under Resources' worldmap folder), type and tint.
    /// </summary>
    public class WorldMapIconsEntries : ContentItem
    {
        public int id;
        public int type_id;
        public string icon;
        public string icon_color;

        public int TypeId { get { return type_id; } }
        public string IconColor { get { return icon_color; } }

        public string GetFullIconPath()
        {
            // Builds a path relative to the worldmap folder. For example, an icon named "castle"
            // gives "worldmap/castle".
            return "worldmap/" + icon;
        }

        public override void Deserialize()
        {
            id = TryGetInt("id", 0);
            intKey = id;
            type_id = TryGetInt("type_id", 0);
            icon = TryGetString("icon", string.Empty);
            icon_color = TryGetString("icon_color", string.Empty);
            base.Deserialize();
        }
    }
}
