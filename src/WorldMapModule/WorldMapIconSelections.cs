/*
 * Shows one selection marker on the world map, choosing its prefab by whether the selected object
 * is opened or closed. Each marker type is created the first time it is needed and then reused.
 * lastMapIconSelection_ tracks the one that is currently shown. Markers follow the map's zoom
 * through the Scaled event, and the shown marker is hidden when the map screen closes.
 */
using System;
using System.Collections.Generic;
using NguiTools;
using SolleTo.Infrastructure;

namespace WorldMapModule
{
    public class WorldMapIconSelections : IDisposable
    {
        public enum SelectionType
        {
            Opened, Closed
        }

        public WorldMapIconSelections(WorldMapScreen worldMapScreen)
        {
            worldMapScreen_ = worldMapScreen;
            worldMapScreen_.OnVisibleChanged += HandleWordMapVisibleChanged;
            worldMapScreen_.Hierarhy.globalPanelMoveComponent.Scaled += HandleWorldMapScaled;
            Shared.Get(out prefabsManager_, Contexts.WorldMap);
        }

        public void SelectItem(WorldMapObjectsEntries worldMapObjectEntries, SelectionType selectionType)
        {
            // Only one marker is shown at a time, so the previous one is hidden first, even when
            // it is the same type.
            ClearSelection();
            // TryGetValue sets lastMapIconSelection_ to null on a miss. CreateSelection then
            // assigns the new marker to it and stores it.
            if (!iconSelections_.TryGetValue(selectionType, out lastMapIconSelection_))
            {
                CreateSelection(selectionType);   
            }
            // Places the marker at the icon centre that the screen reports for this object's id.
            lastMapIconSelection_.Show(worldMapScreen_.GetIconCenterPosition(worldMapObjectEntries.Id));
        }

        public void ClearSelection()
        {
            if (lastMapIconSelection_ != null)
            {
                lastMapIconSelection_.Hide();
                lastMapIconSelection_ = null;
            }
        }

        public void Dispose()
        {
            ClearSelection();
            worldMapScreen_.OnVisibleChanged -= HandleWordMapVisibleChanged;
            worldMapScreen_.Hierarhy.globalPanelMoveComponent.Scaled -= HandleWorldMapScaled;
        }

        private void HandleWordMapVisibleChanged(bool visible)
        {
            if (!visible)
            {
                ClearSelection();
            }
        }

        private void HandleWorldMapScaled()
        {
            // Every marker created so far is rescaled, hidden ones included, so a reused marker
            // already has the right scale when shown.
            foreach (var mapIconSelectionController in iconSelections_.Values)
            {
                mapIconSelectionController.SetScale(worldMapScreen_.Hierarhy.globalPanelMoveComponent.InvertedScale);
            }
        }

        private void CreateSelection(SelectionType selectionType)
        {
            var prefabName = selectionType == SelectionType.Opened ? PrefabNamesNgui.WorldMapIconSelectionOpened : PrefabNamesNgui.WorldMapIconSelectionClosed;
            var prefabInstance = prefabsManager_.InstantiateNGUIIn<UIWidget>(prefabName, worldMapScreen_.Hierarhy.globalPanelMoveComponent.gameObject);
            lastMapIconSelection_ = new MapIconSelectionController(prefabInstance);
            // The scale is set at creation too, because earlier Scaled events did not reach this
            // marker.
            lastMapIconSelection_.SetScale(worldMapScreen_.Hierarhy.globalPanelMoveComponent.InvertedScale);
            iconSelections_.Add(selectionType, lastMapIconSelection_);
        }

        private WorldMapScreen worldMapScreen_;
        private PrefabsManagerNGUI prefabsManager_;
        private MapIconSelectionController lastMapIconSelection_;
        private readonly Dictionary<SelectionType, MapIconSelectionController> iconSelections_ = new Dictionary<SelectionType, MapIconSelectionController>();
    }
}
