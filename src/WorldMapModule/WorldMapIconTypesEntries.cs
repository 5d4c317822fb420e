using SolleTo.Content;

namespace WorldMapModule
{
    /// <summary>
    /// An icon type: the zoom from which its icons show, and whether they scale with the map.
    /// </summary>
    public class WorldMapIconTypesEntries : ContentItem
    {
        public int id;
        public float view_zoom;
        public int zoom_with_map;

        public float ViewZoom { get { return view_zoom; } }
        public ZoomWithMap ZoomWithMap { get { return (ZoomWithMap) zoom_with_map; } }

        public override void Deserialize()
        {
            id = TryGetInt("id", 0);
            intKey = id;
            view_zoom = TryGetFloat("view_zoom", 0f);
            zoom_with_map = TryGetInt("zoom_with_map", 0);
            base.Deserialize();
        }
    }
}
