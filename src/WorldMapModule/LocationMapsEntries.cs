/*
 * One location map row: an id, a centre position parsed from a ';'-separated string, and a width
 * and height, giving the rectangle on the world map it covers.
 */
using SolleTo.Content;
using UnityEngine;

namespace WorldMapModule
{
    /// <summary>
    /// A location's own map: the rectangle of the world map it covers.
    /// </summary>
    public class LocationMapsEntries : ContentItem
    {
        public int id;
        public string position;
        public int size_w;
        public int size_h;

        public Vector2 Position { get; private set; }

        public Rect Rect
        {
            // Position is the centre. For example, a position of 100;50 with a size of 40x20 gives
            // a rect from (80,40), 40 wide and 20 high.
            get { return new Rect(Position.x - size_w / 2f, Position.y - size_h / 2f, size_w, size_h); }
        }

        public override void Deserialize()
        {
            id = TryGetInt("id", 0);
            intKey = id;
            position = TryGetString("position", string.Empty);
            size_w = TryGetInt("size_w", 0);
            size_h = TryGetInt("size_h", 0);
            // Position, and so Rect, hold the parsed value only after Deserialize has run.
            Position = Vector3Utils.SafeParse(position, ';');
            base.Deserialize();
        }
    }
}
