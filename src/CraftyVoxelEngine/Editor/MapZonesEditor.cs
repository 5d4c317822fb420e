/*
 * Edits the map's zones by treating each zone's debug box as the object the editor moves:
 * selection matches a GameObject against the boxes of the manager's views, and UpdateSelectItem
 * copies the box's transform back into the zone. Save and MoveToGround both end in that copy. The
 * box's position is its centre, while a zone is placed by its corner, so half the scale is taken
 * off on the way back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MapsModule;
using MapZonesModule;
using UnityEngine;

namespace CraftyVoxelEngine.Editor
{
    /// <summary>
    /// Edits the zones of the map through their boxes: a zone is added at a point, selected by its
    /// box, resized and moved by moving its box, and deleted with its content row.
    /// </summary>
    public class MapZonesEditor : IAdditionalEditor
    {
        private readonly MapZonesManager zones_;
        /// <summary>
        /// The selected zone's view, null when nothing is selected; Load and DeleteItem clear it.
        /// </summary>
        private MapZoneDebugView selected_;

        public MapZonesEditor()
        {
            Shared.Get(out zones_);
        }

        public event Action<GameObject> itemAdded;

        public GameObject SelectedItem
        {
            get { return selected_ != null ? selected_.DebugHierarchy.gameObject : null; }
        }

        public bool IsAbleScale()
        {
            return true;
        }

        public bool IsAbleRotate()
        {
            return false;
        }

        /// <summary>
        /// The selected zone takes its box's place and size.
        /// </summary>
        public void UpdateSelectItem()
        {
            if (selected_ == null)
            {
                return;
            }
            var box = selected_.DebugHierarchy.transform;
            selected_.SetSize(box.localScale);
            // Centre to corner: a box at (10, 5, 10) scaled (4, 4, 4) puts the zone's corner at
            // (8, 3, 8).
            selected_.SetPosition(box.position - box.localScale * 0.5f);
        }

        public int GetEditorType()
        {
            return Editors.Zones;
        }

        public void Load(int mapId)
        {
            // Zones are read from the manager on each call, so loading only drops the selection.
            selected_ = null;
        }

        public void SetEnabled(bool isEnable)
        {
            foreach (var item in GetItems())
            {
                item.SetActive(isEnable);
            }
        }

        public void Save()
        {
            UpdateSelectItem();
        }

        public bool SelectItem(GameObject obj)
        {
            // Any object that is not a zone box clears the selection and returns false.
            selected_ = Views().FirstOrDefault(view => view.DebugHierarchy.gameObject == obj);
            return selected_ != null;
        }

        public List<GameObject> GetItems()
        {
            return Views().Select(view => view.DebugHierarchy.gameObject).ToList();
        }

        /// <summary>
        /// A zone of no type, 4 voxels a side, with its corner at the position.
        /// </summary>
        public void AddItem(Vector3 position)
        {
            // The id is one past the highest key in the content map, or 1 when it is empty, since
            // DefaultIfEmpty gives 0.
            var entry = new MapZonesEntries
            {
                id = MapsModuleContentMap.MapZones.Keys.DefaultIfEmpty().Max() + 1,
                map_id = Shared.Get<LocationModel>().MapId,
                zone_position = Vector3Utils.ToString(position),
                zone_size = "4;4;4"
            };
            entry.intKey = entry.id;
            entry.title = "Zone " + entry.id;
            MapsModuleContentMap.MapZones.Add(entry.id, entry);
            // The new zone becomes the selection, and its box is what itemAdded listeners receive.
            selected_ = (MapZoneDebugView) zones_.AddZone(entry);
            itemAdded.SafeInvoke(selected_.DebugHierarchy.gameObject);
        }

        public void DeleteItem()
        {
            if (selected_ != null)
            {
                zones_.DeleteZone(selected_);
                selected_ = null;
            }
        }

        public void ToggleInfoWindow()
        {
        }

        public void GetSelectedInfo(out string id, out string info)
        {
            id = selected_ != null ? selected_.Data.id.ToString() : string.Empty;
            info = selected_ != null ? selected_.Data.title : string.Empty;
        }

        public void OpenItemInWebBrowser()
        {
        }

        /// <summary>
        /// Lowers the selected zone's box onto the ground under it.
        /// </summary>
        public void MoveToGround()
        {
            if (selected_ != null)
            {
                var box = selected_.DebugHierarchy.transform;
                // Ground is sought under the box's lower corner and the centre is set half a scale
                // above the point found: a centre at y 20 with scale 4 has its corner at 18, and a
                // voxel hit at y 10 puts the corner at 11 and the centre at 13.
                box.position = EditorGround.Below(box.position - box.localScale * 0.5f) + box.localScale * 0.5f;
                UpdateSelectItem();
            }
        }

        private IEnumerable<MapZoneDebugView> Views()
        {
            // Zones whose view is not a MapZoneDebugView are skipped and cannot be edited.
            return zones_.mapZones.Values.Select(zone => zone.View).OfType<MapZoneDebugView>();
        }
    }
}
