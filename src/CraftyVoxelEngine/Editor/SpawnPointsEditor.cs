using System;
using System.Collections.Generic;
using System.Linq;
using MapsModule;
using UnityEngine;

namespace CraftyVoxelEngine.Editor
{
    /// <summary>
    /// Edits the spawn points of the map through a marker at each: a point is added at a position,
    /// selected by its marker, moved and turned by moving and turning it, and deleted with its
    /// content row.
    /// </summary>
    public class SpawnPointsEditor : IAdditionalEditor
    {
        private readonly Dictionary<GameObject, MapSpawnPointsEntries> markers_ = new Dictionary<GameObject, MapSpawnPointsEntries>();
        private GameObject selected_;

        public event Action<GameObject> itemAdded;

        public GameObject SelectedItem
        {
            get { return selected_; }
        }

        public bool IsAbleScale()
        {
            return false;
        }

        public bool IsAbleRotate()
        {
            return true;
        }

        /// <summary>
        /// The selected point takes its marker's place and turn.
        /// </summary>
        public void UpdateSelectItem()
        {
            if (selected_ != null)
            {
                markers_[selected_].position = Vector3Utils.ToString(selected_.transform.position);
                markers_[selected_].rotation = Vector3Utils.ToString(selected_.transform.eulerAngles);
            }
        }

        public int GetEditorType()
        {
            return Editors.SpawnPoints;
        }

        /// <summary>
        /// A marker for each spawn point of the map, in place of the markers of the map before.
        /// </summary>
        public void Load(int mapId)
        {
            foreach (var marker in markers_.Keys)
            {
                UnityEngine.Object.Destroy(marker);
            }
            markers_.Clear();
            selected_ = null;
            foreach (var entry in MapsModuleContentMap.MapSpawnPoints.Values.Where(point => point.map_id == mapId))
            {
                AddMarker(entry);
            }
        }

        public void SetEnabled(bool isEnable)
        {
            foreach (var marker in markers_.Keys)
            {
                marker.SetActive(isEnable);
            }
        }

        public void Save()
        {
            UpdateSelectItem();
        }

        public bool SelectItem(GameObject obj)
        {
            selected_ = obj != null && markers_.ContainsKey(obj) ? obj : null;
            return selected_ != null;
        }

        public List<GameObject> GetItems()
        {
            return markers_.Keys.ToList();
        }

        /// <summary>
        /// An opened spawn point at the position.
        /// </summary>
        public void AddItem(Vector3 position)
        {
            var entry = new MapSpawnPointsEntries
            {
                id = MapsModuleContentMap.MapSpawnPoints.Keys.DefaultIfEmpty().Max() + 1,
                map_id = Shared.Get<LocationModel>().MapId,
                position = Vector3Utils.ToString(position),
                rotation = Vector3Utils.ToString(Vector3.zero),
                opened = 1
            };
            entry.intKey = entry.id;
            MapsModuleContentMap.MapSpawnPoints.Add(entry.id, entry);
            selected_ = AddMarker(entry);
            itemAdded.SafeInvoke(selected_);
        }

        public void DeleteItem()
        {
            if (selected_ != null)
            {
                MapsModuleContentMap.MapSpawnPoints.Remove(markers_[selected_].id);
                markers_.Remove(selected_);
                UnityEngine.Object.Destroy(selected_);
                selected_ = null;
            }
        }

        public void ToggleInfoWindow()
        {
        }

        public void GetSelectedInfo(out string id, out string info)
        {
            id = selected_ != null ? markers_[selected_].id.ToString() : string.Empty;
            info = selected_ != null ? markers_[selected_].position : string.Empty;
        }

        public void OpenItemInWebBrowser()
        {
        }

        /// <summary>
        /// Puts the selected point on the ground under it.
        /// </summary>
        public void MoveToGround()
        {
            if (selected_ != null)
            {
                selected_.transform.position = EditorGround.Below(selected_.transform.position);
                UpdateSelectItem();
            }
        }

        private GameObject AddMarker(MapSpawnPointsEntries entry)
        {
            var marker = new GameObject("SpawnPoint " + entry.id);
            marker.transform.position = entry.Position;
            marker.transform.eulerAngles = Vector3Utils.SafeParse(entry.rotation, ';');
            markers_.Add(marker, entry);
            return marker;
        }
    }
}
