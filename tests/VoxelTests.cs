using System;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Text.Json.Nodes;
using CraftyVoxelEngine;
using CreativeModeModule;
using ExceptionsModule;
using MapZonesModule;
using PlayerModule;
using PlayerModule.MyPlayer;
using SolleTo.Requirements;
using UnityEngine;
using Xunit;

/// <summary>
/// The voxel engine's jobs through the start and the stand-in game server, whose sync names the
/// location, then the rules they rest on.
/// </summary>
public class VoxelTests : IDisposable
{
    private readonly GameServer.Server server_ = new GameServer.Server(0, 0);
    private readonly StringWriter serverLog_ = new StringWriter();

    public VoxelTests()
    {
        server_.Log = TextWriter.Synchronized(serverLog_);
        server_.Start();
    }

    public void Dispose()
    {
        server_.Dispose();
        Environment.SetEnvironmentVariable("GAME_SERVER_PORT", null);
        Environment.SetEnvironmentVariable("GAME_SERVER_HTTP_PORT", null);
    }

    private Boot BootAtLocation()
    {
        var boot = new Boot(() =>
        {
            Environment.SetEnvironmentVariable("GAME_SERVER_PORT", server_.TcpPort.ToString());
            Environment.SetEnvironmentVariable("GAME_SERVER_HTTP_PORT", server_.HttpPort.ToString());
        });
        Assert.True(boot.FramesUntil(() => Shared.Get<GameModel>().levelLoaded), boot.Output);
        return boot;
    }

    private static ushort VoxelAt(int x, int y, int z)
    {
        Voxel voxel;
        Assert.True(Shared.Get<VoxelEngine>().core.GetVoxel(new VoxelKey(x, y, z), out voxel));
        return voxel.Value;
    }

    [Fact]
    public void EnteringTheSyncedLocationLoadsItsMapAtTheSpawnPointAndLeavingResetsTheEngine()
    {
        using (var boot = BootAtLocation())
        {
            var engine = Shared.Get<VoxelEngine>();
            Assert.Equal(1, Shared.Get<LocationModel>().MapId);
            Assert.True(engine.spawned);
            Assert.Equal(new Vector3(64, 33, 64), engine.Position);
            Assert.Equal(new Vector3(64, 33, 64), Shared.Get<MyPlayerModel>().model.Position);
            Assert.Equal(1, VoxelAt(10, 10, 10));
            Assert.Equal(2, VoxelAt(20, 39, 20));
            Assert.Equal(0, VoxelAt(20, 40, 20));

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
        Shared.Controller.DisposeCurrent();
        typeof(GameStarter).GetMethod("EnterLocation", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(boot.Starter, null);
    }

    [Fact]
    public void ADestroyedPrivateVoxelComesBackAfterItsDelayAndTheServersListKeepsItHiddenUntilThen()
    {
        using (var boot = BootAtLocation())
        {
            Shared.Get<VoxelInteraction>().controller.HitVoxel(new VoxelKey(10, 32, 10));
            Assert.Equal(0, VoxelAt(10, 32, 10));
            Assert.True(boot.FramesUntil(() => serverLog_.ToString().Contains("\"voxel_id\":2,\"cmd\":\"priv_voxel_destroy\"")), serverLog_.ToString());

            ReenterLocation(boot);
            Assert.True(boot.FramesUntil(() => VoxelAt(10, 32, 10) == 0), boot.Output);
            boot.Frames(50, 1f);
            Assert.Equal(0, VoxelAt(10, 32, 10));
            boot.Frames(12, 1f);
            Assert.Equal(2, VoxelAt(10, 32, 10));
        }
    }

    /// <summary>
    /// Touches the screen for the given time, as the host's tap and hold do.
    /// </summary>
    private static void Touch(Boot boot, float seconds)
    {
        EngineHost.SetMouse(new Vector3(100, 100, 0), true);
        boot.Frames(2 + (int) (seconds * 30));
        EngineHost.SetMouse(new Vector3(100, 100, 0), false);
        boot.Frames(8);
    }

    [Fact]
    public void BuildPutsTheSelectedBlockInTheFreeCellAimedAtAndDigClearsTheVoxel()
    {
        using (var boot = BootAtLocation())
        {
            // In front of the glass window (x 70, z 60), the camera 1.6 above the feet.
            var me = Shared.Get<MyPlayerModel>().model;
            me.Position = new Vector3(70.5f, 33, 57.5f);
            me.SelectedArtikul = 30;
            boot.Frames(2);
            Touch(boot, 0f);
            Assert.Equal(1, VoxelAt(70, 34, 59));
            Assert.True(boot.FramesUntil(() => serverLog_.ToString().Contains("\"artikul_id\":30,\"x\":70,\"y\":34,\"z\":59,\"cmd\":\"voxel_create\"")), serverLog_.ToString());

            me.SelectedArtikul = 20;
            Touch(boot, 0.5f);
            Assert.Equal(0, VoxelAt(70, 34, 59));
            Touch(boot, 0.5f);
            Assert.Equal(0, VoxelAt(70, 34, 60));
            Assert.True(boot.FramesUntil(() => serverLog_.ToString().Contains("\"type\":0,\"x\":70,\"y\":34,\"z\":60,\"voxel_id\":3,\"cmd\":\"voxel_destroy\"")), serverLog_.ToString());

            // In the garden, a no-build zone (x and z 96 to 112), aiming down at the ground.
            var refused = new System.Collections.Generic.List<int>();
            Shared.Get<ExceptionsManager>().AddHandler(args => { refused.Add(args.id); return true; }, ExcMap.VOXEL_INTERACTION_FORBIDDEN_BUILD_BY_REGION, ExcMap.VOXEL_INTERACTION_FORBIDDEN_DIG_BY_REGION);
            me.Position = new Vector3(100.5f, 33, 100.5f);
            Shared.Get<VoxelInteractionModel>().rayHit = Shared.Get<VoxelRaycastManager>().Raycast(new Vector3(100.5f, 34.6f, 100.5f), new Vector3(0, -1, 0), 8);
            var interaction = Shared.Get<VoxelInteraction>();
            Assert.False(interaction.logic.AllowBuild(false));
            Assert.False(interaction.logic.AllowDig(false, new VoxelKey(100, 32, 100)));
            Assert.Equal(new[] { ExcMap.VOXEL_INTERACTION_FORBIDDEN_BUILD_BY_REGION, ExcMap.VOXEL_INTERACTION_FORBIDDEN_DIG_BY_REGION }, refused);
        }
    }

    /// <summary>
    /// Moves the player to x (on the island's ground, at z 64) and lets a frame pass.
    /// </summary>
    private static void WalkTo(Boot boot, float x, float z = 64.5f)
    {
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
            var label = UnityEngine.Object.FindObjectsOfType<TopMessageHierarchy>()[0].label;
            Assert.Equal(Localisations.Get("UI_You_Are_Leaving_Map"), label.text);
            var warning = label.text;
            label.text = string.Empty;
            WalkTo(boot, 6);
            WalkTo(boot, 5);
            Assert.Equal(string.Empty, label.text);
            boot.Frames(31);
            WalkTo(boot, 4);
            Assert.Equal(warning, label.text);
            label.text = string.Empty;
            boot.Frames(31);
            WalkTo(boot, 6);
            Assert.Equal(string.Empty, label.text);
        }
    }

    [Fact]
    public void AZoneWithoutFightsClearsThePlayersConflictFlagAndEnteringAZoneSignalsItsTask()
    {
        using (var boot = BootAtLocation())
        {
            var status = Shared.Get<MyPlayerModel>().model.conflictStatus;
            boot.Frames(31);
            Assert.Equal(false, status.InConflictByZoneRules);
            WalkTo(boot, 20, 20);
            boot.Frames(31);
            Assert.Null(status.InConflictByZoneRules);

            IRequirement requirement;
            Assert.True(Shared.Get<RequirementModel>().TryGetRequirement("IN_MAP_ZONE", out requirement));
            var task = requirement.GetTask();
            task.Init(4);
            var changed = 0;
            task.Changed += () => changed++;
            WalkTo(boot, 100.5f, 100.5f);
            Assert.Equal(1, changed);
            task.Dispose();
        }
    }

    [Fact]
    public void TheCreativePaletteMarksTheLockedVoxelsAndAClickSelectsAnUnlockedOne()
    {
        using (var boot = BootAtLocation())
        {
            var palette = new UnlockableVoxelsSubwindow();
            palette.SetVisible(true);
            var slots = palette.WindowHierarchy.GetComponentsInChildren<InventoryViewModule.SlotView>();
            Assert.Equal(new[] { "Stone block", "Dirt block", "Glass block" }, slots.Select(slot => slot.label.text));
            Assert.Equal(new[] { false, false, true }, slots.Select(slot => slot.goLockedIcon_.activeSelf));

            var me = Shared.Get<MyPlayerModel>().model;
            slots[2].button.SendMessage("OnClick");
            Assert.NotEqual(32, me.SelectedArtikul);
            slots[1].button.SendMessage("OnClick");
            Assert.Equal(31, me.SelectedArtikul);

            server_.Push("artikul_unlocked", JsonNode.Parse("""{"unlocked_artikul_update": [{"artikul_id": 32, "ctime": 0}]}""").AsObject());
            Assert.True(boot.FramesUntil(() => !slots[2].goLockedIcon_.activeSelf), boot.Output);
            slots[2].button.SendMessage("OnClick");
            Assert.Equal(32, me.SelectedArtikul);
            palette.Dispose();
        }
    }
}
