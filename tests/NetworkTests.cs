/*
 * Boots the game against the test game server on fresh ports and checks its network layer. The
 * first sync fills the bank, experience, ammo and ads sync models, and pushes later update those
 * models or raise typed events on their listeners. Commands reach the server, and each reply goes
 * to the callback of the command that asked for it. Several handlers for one push run in sort
 * order, an unknown push is reported once, and the same sync works over HTTP. A server that goes
 * away or is never there is reported, and commands are then not sent.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using CombatOnline;
using ExceptionsModule;
using EquipmentModule;
using ExperienceModule;
using BankModule;
using Online;
using PlayerModule;
using RemoteDataModule;
using Xunit;

/// <summary>
/// The network's jobs through the start and the stand-in game server, which each test starts on free
/// ports and points the game at, then the rules they rest on.
/// </summary>
public class NetworkTests : ServerTests
{
    [Fact]
    public void TheStartConnectsSyncsAndReportsTheServersEnd()
    {
        using (var boot = BootSynced<IAmmoOnline>())
        {
            // Get with an out parameter hands back the sync model the start already filled from
            // the sync reply.
            SyncModelsManager.Get(out BankSyncModel bank);
            SyncModelsManager.Get(out ExpLevelSyncModel exp);
            SyncModelsManager.Get(out AmmoSyncModel ammo);
            // Money is keyed by id: the sync gives 1000 under 1 and 25 under 2.
            Assert.Equal(1000, bank.Money[1].money);
            Assert.Equal(25, bank.Money[2].money);
            Assert.Equal(3, exp.Level);
            Assert.Equal(250, exp.ExpAcc);
            Assert.Equal(30, ammo.Weapons[101].ammo);
            Assert.Equal(8, ammo.Weapons[10].ammo);
            // A weapons_update for item 10 replaces its ammo of 8 with 5 in the same model object
            // already held.
            server_.Push("weapons_update", JsonNode.Parse("""{"weapons_update": [{"item_id": 10, "ammo": 5}]}""").AsObject());
            Assert.True(boot.FramesUntil(() => ammo.Weapons[10].ammo == 5), boot.Output);
            Assert.DoesNotContain("No handler", boot.Output);
            SyncModelsManager.Get(out AdsModule.AdsSyncModel ads);
            Assert.Equal(1700000000, ads.AdsLimit.ctime);
            Assert.Equal(2, ads.AdsLimit.viewCount);

            var disconnected = false;
            ExceptionArgs reported = null;
            // Both hooks go in before the server stops, so neither the disconnect nor the report
            // can be missed.
            Shared.Get<OnlineConnection>().Messenger.Disconnected += () => disconnected = true;
            // The handler records the args and returns true, since the value of the assignment is
            // never null.
            Shared.Get<ExceptionsManager>().AddHandler(args => (reported = args) != null, ExcMap.SOCKET_ERROR);
            // The port is read before Dispose so the expected context can be built after the
            // server is gone.
            var port = server_.TcpPort;
            server_.Dispose();
            Assert.True(boot.FramesUntil(() => disconnected && reported != null), boot.Output);
            // The socket error's context names the lost endpoint as host and TCP port.
            Assert.Equal("127.0.0.1:" + port, reported.context);
        }
    }

    [Fact]
    public void AmmoCommandsReachTheServerAndRaiseTheirReplies()
    {
        using (var boot = BootSynced<IAmmoOnline>())
        {
            var ammo = Shared.Get<IAmmoOnline>();
            MissResponse miss = null;
            WeaponReloadResponse reload = null;
            // The events are subscribed before the commands are sent, so neither reply can arrive
            // unheard.
            ammo.MissResponceReceived += response => miss = response;
            ammo.WeaponReloadResponceReceived += response => reload = response;
            ammo.SendMiss();
            ammo.SendWeaponReload(new[] { new StringInt { name = "rifle_clip", count = 2 } });
            Assert.True(boot.FramesUntil(() => miss != null && reload != null), boot.Output);

            // The miss reply lists both weapons in the order 101 then 10, and the reload reply
            // shows the pistol at 7, which is 8 less the one round the miss used.
            Assert.Equal(new[] { 101, 10 }, miss.weapons.Select(weapon => weapon.itemId));
            // The miss took a round from the pistol in hand.
            Assert.Equal(new[] { 30, 7 }, reload.weapons.Select(weapon => weapon.ammo));
            // The logged command carries its fields first and "cmd" last, as "shots":1 is followed
            // by the command name.
            Assert.Contains("\"shots\":1,\"cmd\":\"miss\"", serverLog_.ToString());
            Assert.Contains("\"cartridge_slots\":[{\"name\":\"rifle_clip\",\"count\":2}],\"cmd\":\"weapon_reload\"", serverLog_.ToString());
        }
    }

    [Fact]
    public void PushesReachTheirListenersTypedEvents()
    {
        using (var boot = BootSynced<IAmmoOnline>())
        {
            AdsLimitMessage adsLimit = null;
            LinkedAccountMessage account = null;
            FbGiftCountersMessage counters = null;
            PrivVoxelMessage voxel = null;
            DeathMessage death = null;
            ReadyMessage ready = null;
            Shared.Get<AdsListener>().AdsLimitMessageReceived += message => adsLimit = message;
            Shared.Get<AccountLinkListener>().LinkedAccountMessageReceived += message => account = message;
            Shared.Get<FacebookFriendsListener>().FbGiftCountersMessageReceived += message => counters = message;
            Shared.Get<PrivVoxelsListener>().PrivVoxelMessageReceived += message => voxel = message;
            Shared.Get<CombatOnlineListener>().DeathMessageReceived += message => death = message;
            Shared.Get<CombatOnlineListener>().ReadyMessageReceived += message => ready = message;

            // Each push raises its own listener's event. The ready message is not pushed here: it
            // is expected after the SendSync below.
            Push("ads_limit", "{\"ctime\": 1700000000, \"view_cnt\": 3}");
            Push("linked_account", "{\"type_id\": 2, \"account_id\": \"fb-77\", \"account_name\": \"Ann\"}");
            Push("fb_gift_counters", "{\"limit_time\": 60, \"limit_count\": 4, \"bonus_count\": 1}");
            Push("priv_voxel", "{\"voxelId\": 9, \"x\": 1, \"y\": 2, \"z\": 3, \"destroyTime\": 30}");
            Push("death", "{\"pers_id\": \"p1\", \"reason\": \"fall\", \"spawn_position\": {\"x\": 4.5, \"y\": 6, \"z\": -1}}");
            Shared.Get<ISyncOnlineController>().SendSync("test");
            Assert.True(boot.FramesUntil(() => adsLimit != null && account != null && counters != null && voxel != null
                && death != null && ready != null), boot.Output);

            Assert.Equal(1700000000, adsLimit.ctime);
            Assert.Equal(3, adsLimit.viewCount);
            Assert.Equal("fb-77", account.accountId);
            Assert.Equal(4, counters.limitCount);
            // A tuple checks three fields of the voxel message in one assertion.
            Assert.Equal((9, 3, 30), (voxel.voxelId, voxel.z, voxel.destroyTime));
            Assert.Equal("fall", death.reason);
            Assert.Equal(4.5, death.spawnPosition.x);
            Assert.Equal(100, ready.health);
        }
    }

    [Fact]
    public void TheStartOverHttpSyncsFillsTheSameSyncModelsAndTakesTheHttpServices()
    {
        // The transport is set before the boot, since the messenger is chosen at start.
        Environment.SetEnvironmentVariable("GAME_SERVER_TRANSPORT", "http");
        using (var boot = BootSynced<IAmmoOnline>())
        {
            SyncModelsManager.Get(out BankSyncModel bank);
            SyncModelsManager.Get(out ExpLevelSyncModel exp);
            // The messenger points at the server's HTTP port, not its TCP one.
            Assert.Equal(server_.HttpPort, Shared.Get<OnlineConnection>().Messenger.Settings.port);
            Assert.Equal(1000, bank.Money[1].money);
            Assert.Equal(3, exp.Level);
            // Over HTTP, IAmmoOnline resolves to HttpPvpOnline and an HttpCombatManager is shared.
            Assert.IsType<HttpPvpOnline>(Shared.Get<IAmmoOnline>());
            Assert.True(Shared.TryGet(out HttpCombatManager combat));

            MissResponse miss = null;
            Shared.Get<IAmmoOnline>().MissResponceReceived += response => miss = response;
            Shared.Get<IAmmoOnline>().SendMiss();
            Assert.True(boot.FramesUntil(() => miss != null), boot.Output);
            Assert.Equal(2, miss.weapons.Length);
            Assert.DoesNotContain("Unhandled exception", boot.Output);
        }
    }

    [Fact]
    public void RepliesGoToTheirOwnCommandAndPushesToHandlersInSortOrder()
    {
        using (var boot = BootSynced<IAmmoOnline>())
        {
            var api = Shared.Get<AdsListener>();
            var order = "";
            // Handlers run by ascending sort key, so the one added second with -1 runs before the
            // one with 5, giving "ab".
            api.AddCommandHandler<AdsLimitMessage>("ads_limit", message => order += "b", 5);
            api.AddCommandHandler<AdsLimitMessage>("ads_limit", message => order += "a", -1);
            MissResponse sync = null, miss = null;
            // A send with no callback goes first, and the sync command's reply is read as a
            // MissResponse. Its weapons stay null while the miss reply has two, which shows each
            // reply reaches its own command's callback and not simply the next one in line.
            api.Send(new MissCommand());
            api.Send<MissResponse>(new SyncCommand("test"), reply => sync = reply);
            api.Send<MissResponse>(new MissCommand(), reply => miss = reply);
            Push("ads_limit", "{\"ctime\": 1}");
            // fin_instance is a known push with no handler yet, which is logged as "No handler
            // now". no_such_push is unknown, which is reported once as SOCKET_UNKNOWN_MESSAGE.
            Push("fin_instance", "{\"result\": 0}");
            Push("no_such_push", "{}");
            Assert.True(boot.FramesUntil(() => sync != null && miss != null && order.Length == 2
                && boot.Output.Contains("exception " + ExcMap.SOCKET_UNKNOWN_MESSAGE)), boot.Output);

            Assert.Null(sync.weapons);
            Assert.Equal(2, miss.weapons.Length);
            Assert.Equal("ab", order);
            Assert.Contains("No handler now for fin_instance", boot.Output);
            // Exactly one report proves the unknown push is not reported again on later frames.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(boot.Output, "exception " + ExcMap.SOCKET_UNKNOWN_MESSAGE));
        }
    }

    [Fact]
    public void NoServerIsReportedAndCommandsAreNotSent()
    {
        // The port is taken and the server stopped, so the boot below points at a port where
        // nothing listens.
        var port = server_.TcpPort;
        server_.Dispose();
        // The setup runs before the start reads GAME_SERVER_PORT.
        using (var boot = new Boot(() => Environment.SetEnvironmentVariable("GAME_SERVER_PORT", port.ToString())))
        {
            // The failed first connection arrives as an unhandled SOCKET_INIT_CONNECTION_FAILED in
            // the output.
            Assert.True(boot.FramesUntil(() => boot.Output.Contains("Unhandled exception " + ExcMap.SOCKET_INIT_CONNECTION_FAILED)),
                boot.Output);
            var sent = false;
            // The event names are used as they stand in the API.
            Shared.Get<ISyncOnlineController>().SyncPlayerResponseRecieved += args => sent = true;
            Shared.Get<ISyncOnlineController>().SendSync("test");
            // Ten frames give a reply time to arrive had the sync gone out; the flag stays false
            // and the output says it was not sent.
            boot.Frames(10);
            Assert.False(sent);
            Assert.Contains("sync not sent, no connection", boot.Output);
        }
    }

    /// <summary>
    /// Boots the game pointed at the test server and runs frames until the start has synced and made
    /// the online context.
    /// </summary>
    private void Push(string cmd, string json)
    {
        // JsonNode.Parse throws on text that is not valid JSON, and AsObject throws on anything
        // but an object.
        server_.Push(cmd, JsonNode.Parse(json).AsObject());
    }
}
