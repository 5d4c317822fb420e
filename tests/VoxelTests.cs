using System;
using System.IO;
using System.Linq;
using System.Reflection;
using CraftyVoxelEngine;
using CraftyVoxelEngine.Editor;
using MapZonesModule;
using PlayerModule.MyPlayer;
using TargetDesignation3D;
using UnityEngine;
using Xunit;

/// <summary>
/// The voxel engine's jobs through the start and the stand-in game server, whose sync names the
/// location, then the rules they rest on.
/// </summary>
public class VoxelTests : ServerTests
{
    [Fact]
    public void EnteringTheSyncedLocationLoadsItsMapAtTheSpawnPointAndLeavingResetsTheEngine()
    {
        using (var boot = BootAtLocation())
        {
            // The engine and the player model must both sit at (64, 33, 64). Voxel 2 at y 39 and 0
            // at y 40 pin the top of the filled column at x 20, z 20.
            var engine = Shared.Get<VoxelEngine>();
            Assert.Equal(1, Shared.Get<LocationModel>().MapId);
            Assert.True(engine.spawned);
            Assert.Equal(new Vector3(64, 33, 64), engine.Position);
            Assert.Equal(new Vector3(64, 33, 64), Shared.Get<MyPlayerModel>().model.Position);
            Assert.Equal(1, VoxelAt(10, 10, 10));
            Assert.Equal(2, VoxelAt(20, 39, 20));
            Assert.Equal(0, VoxelAt(20, 40, 20));

            // After leaving, the core no longer holds the voxel read above, and both spawned and
            // levelLoaded are false. This shows the engine was reset rather than only hidden.
            Shared.Controller.DisposeCurrent();
            Voxel voxel;
            Assert.False(engine.core.GetVoxel(new VoxelKey(10, 10, 10), out voxel));
            Assert.False(engine.spawned);
            Assert.False(Shared.Get<GameModel>().levelLoaded);
        }
    }

    /// <summary>
    /// Leaves the location and enters the one the sync names again, as the start does.
    /// </summary>
    private static void ReenterLocation(Boot boot)
    {
        // Disposing first means EnterLocation runs on a reset engine, as on a real start.
        Shared.Controller.DisposeCurrent();
        // EnterLocation is a non-public instance method, so it is reached by reflection. If it is
        // renamed, GetMethod returns null and the Invoke call throws.
        typeof(GameStarter).GetMethod("EnterLocation", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(boot.Starter, null);
    }

    [Fact]
    public void ADestroyedPrivateVoxelComesBackAfterItsDelayAndTheServersListKeepsItHiddenUntilThen()
    {
        using (var boot = BootAtLocation())
        {
            // The hit removes the voxel locally at once. The server learns of it later, which is
            // why the log is polled for the priv_voxel_destroy command instead of being read right
            // away.
            Shared.Get<VoxelInteraction>().controller.HitVoxel(new VoxelKey(10, 32, 10));
            Assert.Equal(0, VoxelAt(10, 32, 10));
            Assert.True(boot.FramesUntil(() => serverLog_.ToString().Contains("\"voxel_id\":2,\"cmd\":\"priv_voxel_destroy\"")), serverLog_.ToString());

            // The voxel is still gone after re-entering, so the load applies the server's list of
            // destroyed voxels instead of restoring them all.
            ReenterLocation(boot);
            Assert.True(boot.FramesUntil(() => VoxelAt(10, 32, 10) == 0), boot.Output);
            // Fifty one-second frames leave it hidden and twelve more bring back voxel 2. The
            // restore delay therefore falls after 50 and by 62 seconds of frame time.
            boot.Frames(50, 1f);
            Assert.Equal(0, VoxelAt(10, 32, 10));
            boot.Frames(12, 1f);
            Assert.Equal(2, VoxelAt(10, 32, 10));
        }
    }

    /// <summary>
    /// Moves the player to x (on the island's ground, at z 64) and lets a frame pass.
    /// </summary>
    private static void WalkTo(Boot boot, float x, float z = 64.5f)
    {
        // Only the model's position changes. The one frame after it is what lets the per-frame
        // checks see the move.
        Shared.Get<MyPlayerModel>().model.Position = new Vector3(x, 33, z);
        boot.Frames(1);
    }

    [Fact]
    public void WalkingOffTheMapWarnsAtMostOnceASecond()
    {
        using (var boot = BootAtLocation())
        {
            WalkTo(boot, 12);
            WalkTo(boot, 7);
            // The test clears this label by hand after each warning, so a non-empty label
            // afterwards means the warning was written again.
            var label = UnityEngine.Object.FindObjectsOfType<TopMessageHierarchy>()[0].label;
            Assert.Equal(Localisations.Get("UI_You_Are_Leaving_Map"), label.text);
            var warning = label.text;
            label.text = string.Empty;
            // Steps to 6 and 5 come within the throttle window, so nothing is written even though
            // they go further out.
            WalkTo(boot, 6);
            WalkTo(boot, 5);
            Assert.Equal(string.Empty, label.text);
            // After 31 frames the next step out, to 4, writes the same text again.
            boot.Frames(31);
            WalkTo(boot, 4);
            Assert.Equal(warning, label.text);
            label.text = string.Empty;
            boot.Frames(31);
            // Stepping back from 4 to 6 after another interval writes nothing, so a step back
            // toward the map does not warn.
            WalkTo(boot, 6);
            Assert.Equal(string.Empty, label.text);
        }
    }

    [Fact]
    public void AZoneWithoutFightsClearsThePlayersConflictFlagAndEnteringAZoneCompletesItsTask()
    {
        using (var boot = BootAtLocation())
        {
            // The status object is read once and checked later, so the zone rules change it in
            // place rather than replacing it.
            var status = Shared.Get<MyPlayerModel>().model.conflictStatus;
            boot.Frames(31);
            // Assert.Equal with false is used because the flag is a nullable bool that later
            // becomes null, not false, in the zone without fights at (20, 20).
            Assert.Equal(false, status.InConflictByZoneRules);
            WalkTo(boot, 20, 20);
            boot.Frames(31);
            Assert.Null(status.InConflictByZoneRules);

            // The task is looked up by the IN_MAP_ZONE requirement with Key1 4. Walking to (100.5,
            // 100.5) completes it within the one frame WalkTo runs.
            var task = Shared.Get<RequirementsModule.RequirementController>().GetTaskModel(new MarketModule.StoreLotDisplayRequirementsEntries { RequirementId = "IN_MAP_ZONE", Key1 = 4, Value = 1 });
            Assert.False(task.Complete);
            WalkTo(boot, 100.5f, 100.5f);
            Assert.True(task.Complete);
        }
    }

    [Fact]
    public void TheCursorShowsOnTheVoxelAimedAtAndTheArrowTurnsToItsTargetAndHidesNearIt()
    {
        using (var boot = BootAtLocation())
        {
            var me = Shared.Get<MyPlayerModel>().model;
            var cursorManager = Shared.Get<VoxelTargetCursorManager>();
            // From (70.5, 33, 57.5) the aim lands on key (70, 34, 60). Three frames let the aim
            // and the cursor catch up.
            me.Position = new Vector3(70.5f, 33, 57.5f);
            boot.Frames(3);
            Assert.Equal(new VoxelKey(70, 34, 60), cursorManager.CurrentKey);
            Assert.Contains(EngineHost.RootObjects, root => root.name == "VoxelTargetCursor" && root.activeSelf);
            // From (64, 50, 64) nothing is aimed at, and the cursor's root object must go inactive
            // rather than stay on the last key.
            me.Position = new Vector3(64, 50, 64);
            boot.Frames(3);
            Assert.DoesNotContain(EngineHost.RootObjects, root => root.name == "VoxelTargetCursor" && root.activeSelf);

            var model = Shared.Get<TargetDesignation3DModel>();
            var arrow = Shared.Get<TargetDesignation3DManager>();
            Assert.True(arrow.Arrow.ready);
            // includeInactive is true so the holder is found even while the arrow hides it.
            var pointer = Shared.Get<PlayerCameraModule.PlayerCameraManager>().Transform.GetComponentInChildren<TargetDesignation3DModelHolder>(true).transform;
            // From the player at (64, 50, 64) the target at (80, 33, 64) lies straight along +x, a
            // yaw of 90 degrees. After 60 frames the pointer's y angle must have settled within 85
            // to 95.
            model.target = new Vector3(80, 33, 64);
            boot.Frames(60);
            Assert.InRange(pointer.eulerAngles.y, 85f, 95f);
            Assert.InRange(Vector3.Distance(arrow.ArrowModel.screenPosition, pointer.localPosition), 0f, 0.05f);

            // At (78, 33, 64) the target is only 2 units away. That sets hiddenByDistance and
            // moves the pointer to the arrow's hidden position.
            me.Position = new Vector3(78, 33, 64);
            boot.Frames(60);
            Assert.True(model.hiddenByDistance);
            Assert.InRange(Vector3.Distance(arrow.ArrowModel.hiddenPosition, pointer.localPosition), 0f, 0.05f);
        }
    }

    /// <summary>
    /// The labels of the rows the window shows (its row template, of no text, aside).
    /// </summary>
    private static string[] Shown<T>(Component window, Func<T, UILabel> label) where T : Component
    {
        // GetComponentsInChildren runs without includeInactive, so inactive rows are skipped.
        // Empty labels are dropped to leave out the template, and the rest keep hierarchy order.
        return window.GetComponentsInChildren<T>().Select(row => label(row).text).Where(text => !string.IsNullOrEmpty(text)).ToArray();
    }

    [Fact]
    public void TheVoxelEditorCountsTheMapsVoxelsListsItsDropsAndLoadsAnotherMap()
    {
        using (var boot = BootAtLocation(editor: true))
        {
            var editor = Shared.Get<DeveloperVoxelEditorController>();
            var hud = HudSystem.GuiModuleHolder.Get<VoxelEditorHud>();
            // Looking at the horizon, the block's info is hidden.
            boot.Frames(1);
            Assert.False(hud.InfoPanel.voxelName.gameObject.activeInHierarchy);

            var maps = editor.MapsWindow;
            Assert.True(maps.Visible);
            // The row template carries no MapEntries and is filtered out. The remaining titles
            // must match the content map's maps in its Values order.
            var mapRows = maps.Hierarchy.GetComponentsInChildren<UIVoxelEditorMapItemHierarchy>().Where(row => row.MapEntries != null).ToArray();
            Assert.Equal(MapsModule.MapsModuleContentMap.Maps.Values.Select(map => map.title), mapRows.Select(row => row.labelTypeName.text));

            hud.InfoPanel.statsButton.SendMessage("OnClick");
            var stats = editor.LevelStatsWindow.Hierarchy;
            // The stats window lists three voxel types, with counts 491520, 50335 and 9 in the
            // same row order.
            Assert.Equal(new[] { "Stone", "Dirt", "Glass" }, Shown<UIVoxelEditorLevelStatsItemHierarchy>(stats, row => row.titleLabel));
            Assert.Equal(new[] { "491520", "50335", "9" }, Shown<UIVoxelEditorLevelStatsItemHierarchy>(stats, row => row.countLabel));
            var hard = stats.GetComponentsInChildren<Filters.FiltersWidgetItemHierarchy>().Single(item => item.Label.text == "Hard");
            // With the Hard filter on, no row remains and the list's no-items label is shown.
            hard.Button.SendMessage("OnClick");
            Assert.Empty(Shown<UIVoxelEditorLevelStatsItemHierarchy>(stats, row => row.titleLabel));
            Assert.True(stats.GetComponentInChildren<NguiTools.FiltersListHierarchy>(true).NoItemsLabel.gameObject.activeSelf);
            hud.InfoPanel.statsButton.SendMessage("OnClick");

            hud.InfoPanel.artikulsButton.SendMessage("OnClick");
            var artikuls = Shared.Get<ArtikulSelectManager>();
            Assert.True(artikuls.IsVisible());
            var window = UnityEngine.Object.FindObjectsOfType<UIVoxelEditorStatsWindowHierarchy>()[0];
            Assert.Equal(new[] { "Stone block", "Dirt block", "Apple", "Pickaxe" }, Shown<UIArtikulSelectionTableItemHierarchy>(window, row => row.nameLabel));
            var apple = window.GetComponentsInChildren<UIArtikulSelectionTableItemHierarchy>().Single(row => row.nameLabel.text == "Apple");
            apple.toggleButton.SendMessage("OnClick");
            // Two frames let the toggle reach the manager before its selection is read.
            boot.Frames(2);
            Assert.Equal(new[] { "Apple" }, artikuls.GetSelectedArtikuls().Select(item => item.entry.title));
            window.GetComponentsInChildren<Filters.FiltersWidgetItemHierarchy>().Single(item => item.Label.text == "Selected").Button.SendMessage("OnClick");
            Assert.Equal(new[] { "Apple" }, Shown<UIArtikulSelectionTableItemHierarchy>(window, row => row.nameLabel));
            // After the search for Dirt, Dirt block is shown although only Apple is selected. So
            // the search result does not keep the Selected filter.
            window.filterWidget.SearchButton.SendMessage("OnClick");
            window.filterWidget.SearchInput.value = "Dirt";
            Assert.Equal(new[] { "Dirt block" }, Shown<UIArtikulSelectionTableItemHierarchy>(window, row => row.nameLabel));
            artikuls.ToggleWindow();

            // Loading map 2 closes the maps window, sets MapId to 2 and rebuilds the world at 4 by
            // 1 by 4 chunks, with voxel 1 at (10, 8, 10).
            mapRows.Single(row => row.MapEntries.id == 2).buttonLoad.SendMessage("OnClick");
            Assert.False(maps.Visible);
            Assert.Equal(2, Shared.Get<LocationModel>().MapId);
            Assert.Equal(new VoxelKey(4, 1, 4), Shared.Get<VoxelEngine>().manager.sizeOfWorldInChunks);
            Assert.Equal(1, VoxelAt(10, 8, 10));
        }
    }

    [Fact]
    public void TheAdditionalEditorsPanelTogglesCyclesItsEditorsAndRelaysAddSelectAndDelete()
    {
        using (var boot = BootAtLocation(editor: true))
        {
            var hud = HudSystem.GuiModuleHolder.Get<VoxelEditorHud>();
            var editors = Shared.Get<AdditionalEditorsManager>();
            hud.InfoPanel.extraEditorModeButton.SendMessage("OnClick");
            var panel = hud.Hierarchy.zonesInfoContainer.GetComponentInChildren<UIVoxelAdditionalEditorPanelHierarchy>();
            Assert.True(editors.IsEnable && panel.gameObject.activeInHierarchy);

            var titles = new System.Collections.Generic.List<string>();
            // Four clicks run through a ring of three states: Zones, Spawn points, an untitled
            // none, and back to Zones.
            for (var i = 0; i < 4; i++)
            {
                hud.InfoPanel.changeExtraEditorButton.SendMessage("OnClick");
                titles.Add(hud.Hierarchy.editorTitleLabel.text);
            }
            Assert.Equal(new[] { "Zones", "Spawn points", string.Empty, "Zones" }, titles);

            // The cursor on the free cell before the glass window (70, 34, 59).
            Shared.Get<MyPlayerModel>().model.Position = new Vector3(70.5f, 33, 57.5f);
            boot.Frames(3);
            var zones = Shared.Get<MapZonesManager>();
            var count = zones.mapZones.Count;
            // Add places a zone at the cursor, where GetZone finds it at (71, 35, 60). The panel
            // shows the id of the last zone in the list.
            panel.addButton.SendMessage("OnClick");
            Assert.Equal(count + 1, zones.mapZones.Count);
            Assert.True(zones.GetZone(0, new Vector3(71, 35, 60)) != null);
            Assert.Equal(zones.mapZones.ValuesList.Last().View.Data.id.ToString(), panel.idLabel.text);
            // Delete removes that same zone and clears the id label, restoring the count taken
            // before Add.
            panel.deleteButton.SendMessage("OnClick");
            Assert.Equal(count, zones.mapZones.Count);
            Assert.Equal(string.Empty, panel.idLabel.text);

            // A spawn point added, then no editor active: Delete reaches none.
            hud.InfoPanel.changeExtraEditorButton.SendMessage("OnClick");
            // MapSpawnPoints is read through the static content map, so the count is taken at this
            // point rather than assumed.
            var spawnPoints = MapsModule.MapsModuleContentMap.MapSpawnPoints.Count;
            panel.addButton.SendMessage("OnClick");
            Assert.Equal(spawnPoints + 1, MapsModule.MapsModuleContentMap.MapSpawnPoints.Count);
            hud.InfoPanel.changeExtraEditorButton.SendMessage("OnClick");
            panel.deleteButton.SendMessage("OnClick");
            Assert.Equal(spawnPoints + 1, MapsModule.MapsModuleContentMap.MapSpawnPoints.Count);
        }
    }

    [Fact]
    public void TheDebugPanelsHotkeyShowsItsButtonWhoseClickAndHotkeyToggleTheVoxelViewReset()
    {
        using (var boot = BootAtLocation())
        {
            var grid = Shared.Get<NguiTools.NguiManager>().FullArea.LeftSideGrid.gameObject;
            Assert.False(grid.activeSelf);
            // The key is held for exactly one frame, which is enough for the hotkey to show the
            // left grid with its single reset button.
            EngineHost.SetKey(KeyCode.F12, true);
            boot.Frames(1);
            EngineHost.SetKey(KeyCode.F12, false);
            Assert.True(grid.activeSelf);
            var label = grid.GetComponentInChildren<UILabel>();
            Assert.Equal("Reset Voxel View (Y)", label.text);

            var engine = Shared.Get<VoxelEngine>();
            grid.GetComponentInChildren<UIButton>().SendMessage("OnClick");
            // The direction is sampled one frame after the click, so the change measured between
            // frames is the ResetOnUpdate mode at work.
            boot.Frames(1);
            var direction = engine.Direction;
            boot.Frames(1);
            Assert.Equal("ResetOnUpdate", label.text);
            Assert.NotEqual(direction, engine.Direction);

            EngineHost.SetKey(KeyCode.Y, true);
            boot.Frames(1);
            EngineHost.SetKey(KeyCode.Y, false);
            direction = engine.Direction;
            // Under NeverReset the direction holds over two frames, and no ResetVoxelView line
            // appears in the output.
            boot.Frames(2);
            Assert.Equal("NeverReset", label.text);
            Assert.Equal(direction, engine.Direction);
            Assert.DoesNotContain("ResetVoxelView", boot.Output);
        }
    }
}
