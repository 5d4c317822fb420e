using CraftyVoxelEngine.Content;
using HudSystem;
using MapsModule;
using MapZonesModule;
using MyPlayerInput;
using PlayerModule.MyPlayer;
using SolleTo.Infrastructure;
using UnityEngine;

namespace CraftyVoxelEngine.Editor
{
    /// <summary>
    /// The voxel editor (the Editor game state): its HUD, whose buttons open the level stats and the
    /// artikuls windows and drive the additional editors (zones, spawn points), and the maps window,
    /// shown at the start, that loads the map to edit. The cursor (currentKey) is the free cell the
    /// player aims at; the info panel follows the player, the cursor and the voxel aimed at. The
    /// NoClip and Fly buttons toggle the player's modes of the same names.
    /// </summary>
    public class DeveloperVoxelEditorController : SharedObject
    {
        public VoxelKey currentKey;

        private VoxelEngine engine_;
        private VoxelInteractionModel interactionModel_;
        private VoxelEditorModel model_;
        private MyPlayerModel myPlayerModel_;
        private MyPlayerInputModel playerInput_;
        private AdditionalEditorsManager editors_;
        private ArtikulSelectManager artikuls_;
        private UnityEvent unityEvent_;
        private VoxelEditorHud hud_;

        public VoxelEditorLevelStatsWindow LevelStatsWindow { get; private set; }

        public VoxelEditorMapsWindow MapsWindow { get; private set; }

        /// <summary>
        /// The map's zones are built with their boxes, to be edited.
        /// </summary>
        public override void Init()
        {
            MapZonesManager zones;
            if (TryGetSharedObject(out zones))
            {
                zones.EditorMode = true;
            }
        }

        public override void OnDataLoaded()
        {
            GetSharedObject(out engine_);
            GetSharedObject(out interactionModel_);
            GetSharedObject(out model_);
            GetSharedObject(out myPlayerModel_);
            GetSharedObject(out playerInput_);
            GetSharedObject(out editors_);
            GetSharedObject(out artikuls_);
            GetSharedObject(out unityEvent_);

            editors_.DeveloperEditorController = this;
            editors_.AddEditor(new MapZonesEditor());
            editors_.AddEditor(new SpawnPointsEditor());
            editors_.Load(model_.MapId);

            hud_ = GuiModuleHolder.Add<VoxelEditorHud>();
            LevelStatsWindow = new VoxelEditorLevelStatsWindow();
            MapsWindow = new VoxelEditorMapsWindow();
            ButtonSet.Up(hud_.InfoPanel.statsButton, LevelStatsWindow.ToggleWindow, ButtonSetGroup.Hud);
            ButtonSet.Up(hud_.InfoPanel.artikulsButton, artikuls_.ToggleWindow, ButtonSetGroup.Hud);
            ButtonSet.Up(hud_.InfoPanel.extraEditorModeButton, editors_.ToggleMode, ButtonSetGroup.Hud);
            ButtonSet.Up(hud_.InfoPanel.changeExtraEditorButton, editors_.ChangeEditor, ButtonSetGroup.Hud);
            ButtonSet.Up(hud_.Hierarchy.SaveButton.button, editors_.SaveAll, ButtonSetGroup.Hud);
            ButtonSet.Up(hud_.Hierarchy.NoClipButton.button, () => playerInput_.noClip = !playerInput_.noClip, ButtonSetGroup.Hud);
            ButtonSet.Up(hud_.Hierarchy.FlyButton.button, () => playerInput_.flying = !playerInput_.flying, ButtonSetGroup.Hud);
            editors_.itemAdded += HandleItemAdded;
            MapsWindow.OnLoadMapClicked += LoadMap;
            MapsWindow.OnSwitchModeClicked += MapsWindow.ToggleWindow;
            MapsWindow.ToggleWindow();

            unityEvent_.Subscribe(UnityEventType.Update, Update);
        }

        public override void Dispose()
        {
            if (unityEvent_ != null)
            {
                unityEvent_.Unsubscribe(UnityEventType.Update, Update);
                editors_.itemAdded -= HandleItemAdded;
                MapsWindow.OnLoadMapClicked -= LoadMap;
                LevelStatsWindow.Dispose();
                MapsWindow.Dispose();
                GuiModuleHolder.Remove<VoxelEditorHud>();
            }
        }

        /// <summary>
        /// Loads the map into the engine in place of the one in it, with its zones, and gives it to
        /// the editors; the maps window shows the progress, then closes.
        /// </summary>
        private void LoadMap(MapsEntries map)
        {
            MapsWindow.SwitchMode(VoxelEditorMapsWindow.Mode.Loading, false);
            MapsWindow.SetProgress(0f);
            engine_.voxelActions.ResetAll();
            GetSharedObject<LocationModel>().MapId = map.id;
            model_.MapId = map.id;
            GetSharedObject<VoxelLoader>().LoadMap(map);
            MapZonesManager zones;
            if (TryGetSharedObject(out zones))
            {
                zones.HandleMapFileChanged();
            }
            editors_.Load(map.id);
            MapsWindow.SetProgress(1f);
            MapsWindow.SwitchMode(VoxelEditorMapsWindow.Mode.List, true);
            MapsWindow.ToggleWindow();
        }

        /// <summary>
        /// The item just added is selected: the editors panel shows its id and info.
        /// </summary>
        private void HandleItemAdded(GameObject item)
        {
            editors_.SelectItem(item);
        }

        private void Update()
        {
            var position = myPlayerModel_.model.Position;
            hud_.InfoPanel.playerXPositionLabel.text = position.x.ToString("0.#");
            hud_.InfoPanel.playerYPositionLabel.text = position.y.ToString("0.#");
            hud_.InfoPanel.playerZPositionLabel.text = position.z.ToString("0.#");
            var hit = interactionModel_.rayHit;
            hud_.InfoPanel.voxelInfoPanel.SetActive(hit.success);
            if (!hit.success)
            {
                return;
            }
            currentKey = hit.Free;
            hud_.InfoPanel.cursorXPositionLabel.text = currentKey.x.ToString();
            hud_.InfoPanel.cursorYPositionLabel.text = currentKey.y.ToString();
            hud_.InfoPanel.cursorZPositionLabel.text = currentKey.z.ToString();
            Voxel voxel;
            VoxelsEntries entry;
            if (engine_.core.GetVoxel(hit.Full, out voxel) && VoxelContentMap.Voxels.TryGetValue(voxel.Value, out entry))
            {
                hud_.InfoPanel.voxelId.text = entry.id.ToString();
                hud_.InfoPanel.voxelName.text = entry.title;
                hud_.InfoPanel.voxelHealth.text = entry.durability.ToString();
            }
        }
    }
}
