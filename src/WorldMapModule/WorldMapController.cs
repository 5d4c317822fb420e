using System;
using HudSystem;
using SolleTo.Infrastructure;
using UnityEngine;
using WindowsModule;

namespace WorldMapModule
{
    /// <summary>
    /// Owns the world map window: opens and toggles it, answers where its icons stand, and selects
    /// the icon the player clicks (open or closed spawn point).
    /// </summary>
    public class WorldMapController : SharedObject
    {
        /// <summary>
        /// True once the window exists, so the map may be opened.
        /// </summary>
        public bool enable;

        private WindowsManager windowsManager_;
        private SpawnModelsHolder spawnModelsHolder_;
        private WorldMapIconSelections iconSelections_;

        public event Action<WorldMapObjectsEntries> IconSelected;

        public WorldMapScreen WorldMap { get; private set; }

        public WorldMapObjectsEntries SelectedIcon { get; private set; }

        public Transform WorldMapGlobalTextureTransform
        {
            get { return WorldMap.Hierarhy.globalPanelMoveComponent.contentWidget.transform; }
        }

        /// <summary>
        /// Transition zones (type 1) open the world map when the player walks in.
        /// </summary>
        public override void Init()
        {
            Shared.Get<MapZonesModule.MapZoneTypesManager>().AddMapZoneType(MapZonesModule.MapZoneTypeId.TRANSITION, typeof(ExitMapZone));
        }

        public override void OnDataLoaded()
        {
            GetSharedObject(out windowsManager_);
            GetSharedObject(out spawnModelsHolder_);
            WorldMap = GuiModuleHolder.Add<WorldMapScreen>();
            WorldMap.IconClicked += HandleIconClicked;
            iconSelections_ = new WorldMapIconSelections(WorldMap);
            enable = true;
        }

        public override void Dispose()
        {
            enable = false;
            if (WorldMap == null)
            {
                return;
            }
            iconSelections_.Dispose();
            WorldMap.IconClicked -= HandleIconClicked;
            GuiModuleHolder.Remove<WorldMapScreen>();
            WorldMap = null;
        }

        /// <summary>
        /// Opens the map; placePlayerAtMapCenter centres it on the icon of the player's map.
        /// </summary>
        public void ShowWorldMap(bool changeState = false, bool placePlayerAtMapCenter = false, bool animated = true)
        {
            WorldMap.Open();
            if (placePlayerAtMapCenter)
            {
                MapsModule.MapsEntries map;
                MapsModule.MapsModuleContentMap.Maps.TryGetValue(Shared.Get<LocationModel>().MapId, out map);
                var entry = WorldMap.Elements.GetIconWithCurrentMapSpawnPoint(map);
                if (entry != null)
                {
                    var position = WorldMapGlobalTextureTransform.TransformPoint(WorldMap.GetIconCenterPosition(entry.Id));
                    WorldMap.Hierarhy.globalPanelMoveComponent.FocusOnPosition(position, animated);
                }
            }
        }

        public void ToggleWorldMap()
        {
            windowsManager_.ToggleWindow(WorldMap);
        }

        public Vector2? GetIconPointerAnchorCoordinatesOnMap(int entryId)
        {
            return WorldMap.Elements.GetPointerAnchorPosition(entryId);
        }

        private void HandleIconClicked(WorldMapObjectsEntries entry)
        {
            SelectedIcon = entry;
            var model = spawnModelsHolder_.GetSpawnPointModel(entry);
            var opened = model == null || model.Opened;
            iconSelections_.SelectItem(entry, opened ? WorldMapIconSelections.SelectionType.Opened : WorldMapIconSelections.SelectionType.Closed);
            IconSelected.SafeInvoke(entry);
        }
    }
}
