/*
 * Drives the world map through a real game start against the game server: each test boots with the
 * HUD part synced, acts through HostUi clicks, player model fields or spawn point flags, then runs
 * frames until the client or the server log shows the result. Tests share static state through
 * WorldMapContentMap.WorldMapSettings and environment variables, which Dispose resets after each
 * test. The spawn point ids 1, 2 and 3, their positions and the map ids come from the server's
 * content, so the expected numbers hold only for that data.
 */
using System;
using System.Linq;
using System.Threading;
using MapsModule;
using PlayerModule.MyPlayer;
using UnityEngine;
using WorldMapModule;
using WorldMapModule.Logistics;
using Xunit;

/// <summary>
/// The world map's jobs through the start and the stand-in server: the map window from the HUD
/// button, the route over the spawn point links; then the rules they rest on.
/// </summary>
public class WorldMapTests : ServerTests
{
    public override void Dispose()
    {
        // The base disposal stops the server and clears the port variables before the static lock
        // is reset.
        base.Dispose();
        // The lock is static and outlives the test, so if an assertion fails before the in-test
        // reset, a map left locked here would break every later test.
        WorldMapContentMap.WorldMapSettings.worldMap_Locked = 0;
    }

    [Fact]
    public void TheMapButtonOpensTheWorldMapWithEveryTitleIconAndImageAndAClickSelectsTheIcon()
    {
        using (var boot = BootSynced<WorldMapHudController>())
        {
            Assert.True(HostUi.Click("WorldMapButton"));
            boot.Frames(5);
            var screen = HostUi.Screen();
            // Screen entries read as widget name, bracketed id, then text, so this asserts the
            // title of map 1.
            Assert.True(screen.Contains("WorldMapTitle [1]Island"), screen + boot.Output);
            Assert.Contains("label \"Shore\"", screen);
            Assert.Contains("label \"Arena gate\"", screen);
            Assert.NotNull(HostUi.Find("WorldMapImage [5]Sea"));

            var controller = Shared.Get<WorldMapController>();
            Assert.True(HostUi.Click("WorldMapIcon [4]Arena gate/button"));
            Assert.Equal(4, controller.SelectedIcon.Id);
            Assert.Contains("WorldMapIconSelectionOpened [map_selection_opened]", HostUi.Screen());
            // Clicking a second icon, the Hill, must swap the open selection state for the closed
            // one.
            Assert.True(HostUi.Click("WorldMapIcon [3]Hill/button"));
            Assert.Contains("WorldMapIconSelectionClosed [map_selection_closed]", HostUi.Screen());
        }
    }

    [Fact]
    public void WalkingIntoATransitionZoneOpensTheWorldMap()
    {
        using (var boot = BootSynced<WorldMapHudController>())
        {
            Assert.True(boot.FramesUntil(() => Shared.Get<GameModel>().levelLoaded), boot.Output);
            // This point lies in a transition zone of the loaded map, and two frames are enough
            // for the window to react.
            Shared.Get<MyPlayerModel>().model.Position = new Vector3(12, 33, 120);
            boot.Frames(2);
            Assert.True(Shared.Get<WorldMapController>().WorldMap.Visible, boot.Output);
        }
    }

    [Fact]
    public void AfterDeathThePlayerRespawnsAtTheNearestOpenedSpawnPointOfTheMap()
    {
        using (var boot = BootSynced<WorldMapHudController>())
        {
            Assert.True(boot.FramesUntil(() => Shared.Get<GameModel>().levelLoaded), boot.Output);
            var me = Shared.Get<MyPlayerModel>().model;
            // Hill at (20,40,20) is about 8.5 units from here and the point at (64,33,64) about
            // 54, so only whether Hill is open decides the respawn.
            me.Position = new Vector3(26, 40, 26);
            me.IsDead = true;
            boot.Frames(4);
            Assert.Equal(new Vector3(64, 33, 64), me.Position);

            // The flag is cleared first so that setting it again below is a fresh change to dead.
            me.IsDead = false;
            Shared.Get<SpawnModelsHolder>().spawnModels[2].Opened = true;
            me.Position = new Vector3(26, 40, 26);
            me.IsDead = true;
            boot.Frames(4);
            Assert.Equal(new Vector3(20, 40, 20), me.Position);
        }
    }

    [Fact]
    public void ALockedMapRefusesBeforeCombatDoesAndCombatRefusesTheOpenMap()
    {
        using (var boot = BootSynced<WorldMapHudController>())
        {
            var window = Shared.Get<WorldMapController>().WorldMap;
            // Both refusals are set up at once, so the first message shown shows which check comes
            // first.
            Shared.Get<MyPlayerModel>().model.combat.InCombat = true;
            WorldMapContentMap.WorldMapSettings.worldMap_Locked = 1;
            Assert.True(HostUi.Click("WorldMapButton"));
            Assert.True(boot.FramesUntil(() => HostUi.Screen().Contains("World map locked")), HostUi.Screen());

            WorldMapContentMap.WorldMapSettings.worldMap_Locked = 0;
            Assert.True(HostUi.Click("WorldMapButton"));
            Assert.True(boot.FramesUntil(() => HostUi.Screen().Contains("Travel restricted in combat")), HostUi.Screen());
            Assert.False(window.Visible);
        }
    }

    [Fact]
    public void TheRouteBetweenTwoSpawnPointsIsTheShortestOverTheLinks()
    {
        using (var boot = BootSynced<WorldMapHudController>())
        {
            Assert.Equal(100, Shared.Get<LogisticsController>().MakePath(2, 3).pathLength);
            var route = Shared.Get<LogisticsController>().MakePath(1, 3);
            Assert.True(route.pathFound);
            // Each pair holds a leg length, not a running total: 1→2 is 30 and 2→3 is 100, so the
            // whole route is 30 + 100 = 130, which matches the 2→3 path alone being 100.
            Assert.Equal(new[] { (1, 0), (2, 30), (3, 100) }, route.path.Select(p => (p.id, p.distance)));
            Assert.Equal(130, route.pathLength);
            // An id with no spawn point gives no path rather than an exception.
            Assert.False(Shared.Get<LogisticsController>().MakePath(1, 99).pathFound);
        }
    }

    [Fact]
    public void ADriveCountsDownSpendsFuelAndLoadsTheSpawnPointAndAnInstantTripGoesAtOnce()
    {
        using (var boot = BootSynced<WorldMapHudController>())
        {
            Assert.True(boot.FramesUntil(() => Shared.Get<GameModel>().levelLoaded), boot.Output);
            Shared.Get<SpawnModelsHolder>().spawnModels[2].Opened = true;
            Assert.True(HostUi.Click("WorldMapButton"));
            boot.Frames(5);
            Assert.True(HostUi.Click("WorldMapIcon [3]Hill/button"));
            // The server counts whole seconds: the trip starts early in one and the sync below
            // comes in the next, so one second lies behind it and two ahead.
            while (DateTimeOffset.UtcNow.Millisecond > 700)
                Thread.Sleep(10);
            var departure = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            Assert.True(HostUi.Click("driveButton"));
            Assert.True(boot.FramesUntil(() => Shared.Get<GameModel>().relocation.Value), boot.Output);
            // Currency 4 is the fuel the drive spends, so its amount must drop as soon as
            // relocation starts.
            Assert.Equal(16, Shared.Get<MyPlayerModel>().money.GetMoneyAmount(4));
            // A countdown of under ten minutes must appear on the drive label.
            Assert.Contains("driveLabel \"0:0", HostUi.Screen());
            // A sync on the way keeps the distance covered: the countdown goes on.
            var left = Shared.Get<RelocationModel>((int) GameContext.WorldMap).timeLeft;
            // Waiting for the next whole second makes sure the server's clock has moved past the
            // departure second before the sync.
            while (DateTimeOffset.UtcNow.ToUnixTimeSeconds() == departure)
                Thread.Sleep(10);
            // Only output written after this offset is searched, so an earlier sync message cannot
            // satisfy the wait.
            var before = boot.Output.Length;
            RelocationModule.RelocationModuleController.Sync();
            Assert.True(boot.FramesUntil(() => boot.Output.IndexOf("RelocationModule: Player", before) >= 0), boot.Output);
            Assert.InRange(Shared.Get<RelocationModel>((int) GameContext.WorldMap).timeLeft, 0, left - 1);

            var location = Shared.Get<LocationModel>();
            // Arrival loads a new location, so real time has to pass as well as frames: up to 100
            // rounds of 100 ms, about ten seconds, until spawn point 2 is current, the HUD is back
            // and the level has loaded.
            for (var i = 0; i < 100 && !(location.SpawnPointId == 2 && Shared.TryGet(out WorldMapHudController hud) && Shared.Get<GameModel>().levelLoaded); i++)
            {
                Thread.Sleep(100);
                boot.Frames(1, 0.1f);
            }
            Assert.Equal(2, location.SpawnPointId);
            Assert.True(boot.FramesUntil(() => Shared.Get<GameModel>().levelLoaded && Shared.Get<RelocationModel>((int) GameContext.WorldMap).IsRelocating == false), boot.Output);
            Assert.Equal(new Vector3(20, 40, 20), Shared.Get<MyPlayerModel>().model.Position);
            // The item in hand goes on the trip.
            Shared.Get<MyPlayerModel>().model.SelectedArtikul = 31;
            Assert.True(boot.FramesUntil(() => serverLog_.ToString().Contains("\"s\":31")), boot.Output);

            Assert.True(HostUi.Click("WorldMapButton"));
            boot.Frames(2);
            Assert.True(HostUi.Click("WorldMapIcon [4]Arena gate/button"));
            // The Arena gate offers no drive button, so only the instant trip is taken from here.
            Assert.Null(HostUi.Find("driveButton"));
            Assert.True(HostUi.Click("instantButton"));
            Assert.True(boot.FramesUntil(() => location.MapId == 2 && Shared.TryGet(out WorldMapHudController hud) && Shared.Get<GameModel>().levelLoaded), boot.Output);
            Assert.Equal(3, location.SpawnPointId);
            Assert.Equal(31, Shared.Get<MyPlayerModel>().model.SelectedArtikul);
            // The left location took its alert light with it.
            Assert.Single(UnityEngine.Object.FindObjectsOfType<VoxelAlertLightHierarchy>());
        }
    }

    [Fact]
    public void AClosedSpawnPointOffersNoTripAndADriveWithoutFuelBuysTheShortfallInstead()
    {
        using (var boot = BootSynced<WorldMapHudController>())
        {
            Assert.True(HostUi.Click("WorldMapButton"));
            boot.Frames(5);
            Assert.True(HostUi.Click("WorldMapIcon [3]Hill/button"));
            // The whole row of trip buttons stays hidden while Hill is closed.
            Assert.False(Shared.Get<WorldMapController>().WorldMap.Hierarhy.ChangeLocationButtonsHierarchy.widget.gameObject.activeSelf);
            Assert.All(new[] { "driveButton", "walkButton", "instantButton" }, button => Assert.Null(HostUi.Find(button)));

            Shared.Get<SpawnModelsHolder>().spawnModels[2].Opened = true;
            var money = Shared.Get<MyPlayerModel>().money;
            // With one unit of fuel the drive cannot be paid for.
            money.SetMoneyAmount(4, 1);
            Assert.True(HostUi.Click("WorldMapIcon [3]Hill/button"));
            Assert.True(HostUi.Click("driveButton"));
            // Instead of travelling, the click buys fuel: currency 4 rises from 1 to 23 and
            // currency 1 drops to 997, and no move request reaches the server log.
            Assert.True(boot.FramesUntil(() => money.GetMoneyAmount(4) == 23), boot.Output);
            Assert.Equal(997, money.GetMoneyAmount(1));
            Assert.DoesNotContain("\"move\"", serverLog_.ToString());
        }
    }

    [Fact]
    public void ApproachingAClosedSpawnPointThatUnlocksAtApproachOpensItThroughTheServer()
    {
        using (var boot = BootSynced<WorldMapHudController>())
        {
            Assert.True(boot.FramesUntil(() => Shared.Get<GameModel>().levelLoaded), boot.Output);
            var hill = Shared.Get<SpawnModelsHolder>().spawnModels[2];
            // This is one unit off Hill's spawn position in x and z, close enough to count as an
            // approach.
            Shared.Get<MyPlayerModel>().model.Position = new Vector3(21, 40, 21);
            Assert.True(boot.FramesUntil(() => hill.Opened), boot.Output);
            // The opening must go through a server request, not only a local flag change.
            Assert.Contains("open_spawn_point", serverLog_.ToString());
        }
    }
}
