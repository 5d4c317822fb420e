/*
 * Content row for a placed building: it reads type, title, map point, hologram thresholds, default
 * text and camera strings, and turns the map point text into a cached world position on first use.
 */
using SolleTo.Utils.Unity;
using UnityEngine;

namespace BuildingsModule
{
    public class BuildingsEntries : SolleTo.Content.ContentItem
    {
        public string CameraPosition { get; set; }
        public string CameraRotation { get; set; }
        public string DefaultText { get; set; }
        public int HologramBuildingUpgradeId { get; set; }
        public int HologramPlayerLevel { get; set; }
        public int Id { get; set; }
        public int Level { get; set; }
        public string MapPoint { get; set; }
        public string Title { get; set; }
        public int TypeId { get; set; }

        /// <summary>
        /// Id and TypeId under the names the island's callers read.
        /// </summary>
        public int id { get { return Id; } }
        public int type_id { get { return TypeId; } }

        /// <summary>
        /// Columns map one to one onto properties, with 0 or an empty string as fallbacks; intKey
        /// takes Id before the base call.
        /// </summary>
        public override void Deserialize()
        {
            Id = TryGetInt("id", default(int));
            intKey = Id;
            TypeId = TryGetInt("type_id", default(int));
            Title = TryGetString("title", string.Empty);
            MapPoint = TryGetString("map_point", string.Empty);
            HologramPlayerLevel = TryGetInt("hologram_player_level", default(int));
            HologramBuildingUpgradeId = TryGetInt("hologram_building_upgrade_id", default(int));
            DefaultText = TryGetString("default_text", string.Empty);
            CameraPosition = TryGetString("camera_position", string.Empty);
            CameraRotation = TryGetString("camera_rotation", string.Empty);

            base.Deserialize();
        }

        /// <summary>
        /// Parses MapPoint with ';' as separator on the first read and stores the result; later
        /// reads, even after MapPoint is reassigned, return the stored vector.
        /// </summary>
        public Vector3 Position {
            get {
                if (position_.HasValue) {
                    return position_.Value;
                }
                position_ = Vector3Utils.SafeParse(MapPoint, ';');
                return position_.Value;
            }
        }

        /// <summary>
        /// Null until Position is first read.
        /// </summary>
        Vector3? position_;
    }
}
