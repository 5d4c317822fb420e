/*
 * Shows the known maps as rows in an NGUI table inside a window, lets the user pick one to load,
 * and can switch to a loading view with a progress bar. The constructor loads the prefab holders,
 * builds the window from a prefab and starts in list mode. Whenever the window is shown, the rows
 * are refreshed from the maps content map and a table reposition is requested, after which the
 * scroll view is reset. Load and switch clicks are only raised as events; the owner reacts by
 * calling SwitchMode and SetProgress.
 */
using System.Collections.Generic;
using System.Linq;
using SolleTo.Infrastructure;
using HudSystem;
using MapsModule;
using NguiTools;
using UnityEngine;
using WindowsModule;

namespace CraftyVoxelEngine.Editor
{
    public class VoxelEditorMapsWindow : GameWindow
    {
        private UIVoxelEditorMapWindowHierarchy windowHierarhy_;
        private List<UIVoxelEditorMapItemHierarchy> items_ = new List<UIVoxelEditorMapItemHierarchy>();
        private PrefabsManagerNGUI prefabsManager_;

        public event System.Action<MapsEntries> OnLoadMapClicked;
        public event System.Action OnSwitchModeClicked;
        
        private Mode currentMode_;

        public VoxelEditorMapsWindow() : base(true, false)
        {
            GetSharedObject(out prefabsManager_);

            prefabsManager_.Load(PrefabHolders.CraftyVoxelEngineEditorPrefabsHolder);
            HudState = 100500;
            
            // Starting from None makes the SwitchMode call below differ from the current mode, so
            // its visibility settings are actually applied.
            currentMode_ = Mode.None;
            Hierarchy.container.width = 1680;

            Build();
            // The window opens in list mode with the close button hidden.
            SwitchMode(Mode.List, false);
        }

        private void Build()
        {
            prefabsManager_.Load(PrefabHolders.CraftyVoxelEngineEditorUiPrefabsHolder);
            windowHierarhy_ = prefabsManager_.InstantiateNGUIIn<UIVoxelEditorMapWindowHierarchy>(PrefabNamesNGUI.UIVoxelEditorMapsWindow, Hierarchy.container.gameObject);
            ButtonSet.Up(windowHierarhy_.closeButton, ToggleWindow, ButtonSetGroup.InWindow);
            ButtonSet.Up(windowHierarhy_.switchButton, SwitchButtonClicked, ButtonSetGroup.InWindow);

            #region HANDLERS
            ViewChanged += HandleViewChanged;
            windowHierarhy_.table.onReposition += OnTableRepositioned;
            #endregion
        }

        private void SwitchButtonClicked()
        {
            OnSwitchModeClicked.SafeInvoke();
        }

        #region HANDLERS
        private void HandleViewChanged(object sender, BoolEventArguments e)
        {
            if (Visible)
            {
                UpdateTable();
                UpdateTablePosition();
            }
        }
        #endregion

        public void SwitchMode(Mode newMode, bool enableCloseBtn)
        {
            // Repeating the current mode returns early and ignores enableCloseBtn; after the
            // constructor, SwitchMode(Mode.List, true) leaves the close button hidden.
            if (currentMode_ == newMode)
                return;
            
            currentMode_ = newMode;
            windowHierarhy_.loadingContainer.SetActive(currentMode_ == Mode.Loading);
            windowHierarhy_.mapsListContainer.SetActive(currentMode_ == Mode.List);
            windowHierarhy_.switchButton.gameObject.SetActive(currentMode_ == Mode.List);
            windowHierarhy_.closeButton.gameObject.SetActive(enableCloseBtn);
        }

        public void ToggleWindow()
        {
            windowsManager.ToggleWindow(this);
        }

        private void UpdateTablePosition()
        {
            // The reposition runs later inside the table; when it finishes, onReposition calls
            // OnTableRepositioned, which resets the scroll view.
            windowHierarhy_.table.repositionNow = true;
        }

        private void OnTableRepositioned()
        {
            windowHierarhy_.scrollView.RestrictWithinBounds(true);
            windowHierarhy_.scrollView.ResetPosition();
        }

        private UIVoxelEditorMapItemHierarchy GetOrCreateMapItem(MapsEntries map)
        {
            UIVoxelEditorMapItemHierarchy result;
            
            // Rows are reused by comparing MapEntries with ==, and the first match is returned, so
            // each map gets a new row only once.
            foreach (var item in items_.Where(item => item.MapEntries == map))
            {
                return item;
            }
            
            result = Object.Instantiate(windowHierarhy_.tableItemPrefab);
            result.transform.SetParent(windowHierarhy_.table.transform);
            result.transform.localScale = Vector3.one;
            // The row is named by the map id padded to four digits, so id 7 gives "0007".
            result.name = map.id.ToString("D4");
            result.MapEntries = map;

            result.labelId.text = map.id.ToString();
            result.labelTypeId.text = map.type_id.ToString();
            result.labelTypeName.text = map.title;
            // The handler reads result.MapEntries when the button is clicked, not when this line
            // runs.
            ButtonSet.Up(result.buttonLoad, () => OnClickLoadMap(result.MapEntries), ButtonSetGroup.InWindow);

            items_.Add(result);
            return result;
        }

        private void UpdateTable()
        {
            // Every row is hidden first, so rows for maps no longer in the content map stay
            // hidden. Rows are kept and reused, never destroyed.
            foreach (var item in items_)
            {
                item.gameObject.SetActive(false);
            }

            foreach (var map in MapsModuleContentMap.Maps.Values)
            {
                var item = GetOrCreateMapItem(map);
                item.gameObject.SetActive(true);
            }
        }

        private void OnClickLoadMap(MapsEntries map)
        {
            OnLoadMapClicked.SafeInvoke(map);
        }

        public void SetProgress(float progress)
        {
            windowHierarhy_.progressBar.Set(progress, true);
        }

        public enum Mode
        {
            None,
            List,
            Loading
        }
    }
}
