/*
 * One world map object row. Deserialize reads every column with 0 or empty defaults, uses the id
 * as the int key, and parses the position and the title and icon offsets from ';'-separated
 * strings into vectors. The getters return these parsed vectors rather than the raw strings.
 * Because Position has a public setter, code that moves an object changes only the vector, and the
 * position string stays as it was read.
 */
using SolleTo.Content;
using UnityEngine;

namespace WorldMapModule
{
    /// <summary>
    /// An object on the world map: a location icon, a title or an image, at a map position, linked to
    /// a spawn point where it is a travel goal.
    /// </summary>
    public class WorldMapObjectsEntries : ContentItem
    {
        public int id;
        public string title;
        public int map_spawn_point_id;
        public int icon_id;
        public string position;
        public string title_offset;
        public string icon_offset;
        public int size_w;
        public int size_h;
        public int text_size;
        public string text_color;
        public int outline;
        public int admin_only;
        public int type;

        public int Id { get { return id; } }
        public string Title { get { return title; } }
        public int MapSpawnPointId { get { return map_spawn_point_id; } }
        public int IconId { get { return icon_id; } }
        public int SizeW { get { return size_w; } }
        public int SizeH { get { return size_h; } }
        public int TextSize { get { return text_size; } }
        public string TextColor { get { return text_color; } }
        public int Outline { get { return outline; } }
        /// <summary>
        /// Kept as a raw int flag, so callers compare it themselves.
        /// </summary>
        public int AdminOnly { get { return admin_only; } }
        /// <summary>
        /// The cast is not checked, so an int with no matching enum member still becomes a value of
        /// that type.
        /// </summary>
        public LocationMapEntryType LocationEntryType { get { return (LocationMapEntryType) type; } }

        /// <summary>
        /// The position on the map; settable, as the finder places its markers there.
        /// </summary>
        public Vector2 Position { get; set; }
        /// <summary>
        /// Always the same value as Position, including after Position is set.
        /// </summary>
        public Vector2 PositionVector { get { return Position; } }
        public Vector2 TitleOffsetVector { get; private set; }
        public Vector2 IconOffsetVector { get; private set; }

        public bool HasSize()
        {
            // Both sides must be positive, so 64x0 counts as no size.
            return size_w > 0 && size_h > 0;
        }

        public override void Deserialize()
        {
            id = TryGetInt("id", 0);
            intKey = id;
            title = TryGetString("title", string.Empty);
            map_spawn_point_id = TryGetInt("map_spawn_point_id", 0);
            icon_id = TryGetInt("icon_id", 0);
            position = TryGetString("position", string.Empty);
            title_offset = TryGetString("title_offset", string.Empty);
            icon_offset = TryGetString("icon_offset", string.Empty);
            size_w = TryGetInt("size_w", 0);
            size_h = TryGetInt("size_h", 0);
            text_size = TryGetInt("text_size", 0);
            text_color = TryGetString("text_color", string.Empty);
            outline = TryGetInt("outline", 0);
            admin_only = TryGetInt("admin_only", 0);
            type = TryGetInt("type", 0);
            // Parsed after the raw strings are read, since they are the source.
            Position = Vector3Utils.SafeParse(position, ';');
            TitleOffsetVector = Vector3Utils.SafeParse(title_offset, ';');
            IconOffsetVector = Vector3Utils.SafeParse(icon_offset, ';');
            base.Deserialize();
        }
    }
}
