/*
 * Drives private loot end to end on the test server. Three hits sent through the network combat
 * manager kill mob1, whose drop appears in the loot manager's list. A chest yields loot either
 * when the player comes near or when it is clicked. A tap or click opens a loot window, and
 * clicking a row or take-all sends a take command, which the server log records, then removes the
 * loot. A slot_update push that fills the backpack must stop the take on the client, before
 * anything is sent.
 */
using System.Linq;
using System.Text.Json.Nodes;
using Combat;
using CombatOnline;
using InventoryModule;
using LootModule;
using LootPrivModule;
using PlayerModule;
using PlayerModule.MyPlayer;
using RemoteDataModule;
using ShapesModule;
using UnityEngine;
using Xunit;

/// <summary>
/// The private loot through the start and the stand-in server: a killed mob's drop, a chest near
/// the player or cast open, and a take the full backpack refuses.
/// </summary>
public class LootTests : ServerTests
{
    [Fact]
    public void AKilledMobsDropLiesWhereItDiedAndATakenItemGoesToTheBackpack()
    {
        using (var boot = BootOnServer())
        {
            // The mob model must arrive first, since each hit targets "mob1" by id.
            Assert.True(boot.FramesUntil(() => Shared.TryGet(out PlayerModelsHolder holder) && holder.Models.ContainsKey("mob1")), boot.Output);
            // Three hits of the pistol's 20 take the wolf's 50 through 30 and 10 to below zero;
            // two would leave it alive.
            for (var i = 0; i < 3; i++)
            {
                Shared.Get<NetworkCombatManager>().SendHit(new HitEventArgs { targets = new[] { "mob1" } }, new LocalDamageArgs());
            }
            var loots = Shared.Get<LootManager>().Loots;
            Assert.True(boot.FramesUntil(() => loots.Any(loot => loot.type == LootType.PrivDrop)), boot.Output);
            var drop = loots.Single(loot => loot.type == LootType.PrivDrop);
            // The drop lies at the mob's own position, the (30, 33, 30) the mob tests also read.
            Assert.Equal(new Vector3(30f, 33f, 30f), drop.spawnPosition);

            // The wolf's bonus gives two apples; a tap by the drop (Activate) opens it, the window's row takes them.
            Shared.Get<MyPlayerModel>().model.Position = new Vector3(31f, 33f, 29f);
            Tap(boot);
            Assert.Contains("LootItem0 \"Apple x2\"", HostUi.Screen());
            Assert.True(HostUi.Click("LootItem0"));
            // The drop leaves the manager's list once the take completes, and only then is the
            // backpack checked.
            Assert.True(boot.FramesUntil(() => !loots.Contains(drop)), boot.Output);
            Assert.Contains("\"cmd\":\"priv_loot_take\"", serverLog_.ToString());
            SyncModelsManager.Get(out InventorySlotsSyncModel slots);
            // Artikul 40 is the apple, so the backpack now holds the two apples from the drop.
            Assert.Contains(slots.Slots.Values, slot => slot.artikulId == 40 && slot.count == 2);
        }
    }

    [Fact]
    public void ATakeIntoAFullBackpackIsRefusedWithTheFullInventoryMessage()
    {
        using (var boot = BootOnServer())
        {
            // Waiting for the loot manager means the start has made it; the loot is then spawned
            // straight at the player's position, so a tap opens it without a kill.
            Assert.True(boot.FramesUntil(() => Shared.TryGet(out LootManager manager)), boot.Output);
            var loots = Shared.Get<LootManager>().Loots;
            Shared.Get<NetworkPrivLootManager>().SpawnLoot(new[] { new PrivLootItemMessage { id = 7, artikulId = 40, count = 2 } }, Shared.Get<MyPlayerModel>().model.Position);
            Tap(boot);

            // The one backpack slot holds another artikul.
            server_.Push("slot_update", JsonNode.Parse("""{"slot_update": [{"slot_type": "b", "slot_num": 1, "artikul_id": 20, "count": 1}]}""").AsObject());
            SyncModelsManager.Get(out InventorySlotsSyncModel slots);
            // The push must reach the slots sync model before the click, or the take would be
            // checked against the backpack as it was before.
            Assert.True(boot.FramesUntil(() => slots.Slots.Values.Any(slot => slot.artikulId == 20)), boot.Output);
            Assert.True(HostUi.Click("LootItem0"));
            boot.Frames(5);
            Assert.Contains("label \"Your backpack is full\"", HostUi.Screen());
            // The client refuses the take itself: no priv_loot_take reaches the server and the
            // loot keeps its one item.
            Assert.DoesNotContain("priv_loot_take", serverLog_.ToString());
            Assert.Single(loots.Single().items);
            // No "No handler" line shows that the slot_update push has a listener.
            Assert.DoesNotContain("No handler", boot.Output);
        }
    }

    [Fact]
    public void CastingAChestOpenShowsItsLootWindowWithTheLootAskedFromTheServer()
    {
        using (var boot = BootOnServer())
        {
            Assert.True(boot.FramesUntil(() => Shared.TryGet(out ShapeManager manager)), boot.Output);
            // Shape 1 is the chest, and InvokeClick runs the shape's click path as a player's
            // click would.
            Shared.Get<ShapeManager>().GetShape(1, out ShapeInstance chest);
            chest.InvokeClick();
            Assert.True(boot.FramesUntil(() => HostUi.Screen().Contains("LootItem0 \"Apple x2\"")), boot.Output);
            // The window's rows come from the server, asked for with priv_map_object_loot_create
            // when the chest is opened.
            Assert.Contains("\"cmd\":\"priv_map_object_loot_create\"", serverLog_.ToString());
            Assert.True(HostUi.Click("takeAllButton"));
            var loots = Shared.Get<LootManager>().Loots;
            Assert.True(boot.FramesUntil(() => loots.Count == 0), boot.Output);
            Assert.Contains("\"cmd\":\"priv_map_object_loot_take\"", serverLog_.ToString());
        }
    }

    private static void Tap(Boot boot)
    {
        // Press and release at one point with frames after each: two frames to see the press,
        // eight to handle the release and open the window.
        EngineHost.SetMouse(new Vector3(100, 100, 0), true);
        boot.Frames(2);
        EngineHost.SetMouse(new Vector3(100, 100, 0), false);
        boot.Frames(8);
    }

    [Fact]
    public void AChestWithADropBonusNearThePlayerGetsItsLootFromTheServer()
    {
        using (var boot = BootOnServer())
        {
            Assert.True(boot.FramesUntil(() => Shared.TryGet(out LootManager manager)), boot.Output);
            var loots = Shared.Get<LootManager>().Loots;
            // Five frames with the player still at the spawn, away from the chest, make no loot,
            // so any loot that appears later comes from moving near it.
            boot.Frames(5);
            Assert.Empty(loots);

            // The chest stands at (60, 33, 60), its loot is made within 3.
            Shared.Get<MyPlayerModel>().model.Position = new Vector3(61f, 33f, 61f);
            Assert.True(boot.FramesUntil(() => loots.Any(loot => loot.type == LootType.PrivChest && loot.mapObjectId == 1)), boot.Output);
            // The chest's loot pack window is shown by its map object id 1, then emptied by
            // take-all.
            Assert.True(Shared.Get<LootManager>().ShowLootPackWindow(1));
            var chest = loots.Single();
            Assert.True(HostUi.Click("takeAllButton"));
            Assert.True(boot.FramesUntil(() => !loots.Contains(chest)), boot.Output);
            Assert.Contains("\"cmd\":\"priv_map_object_loot_take\"", serverLog_.ToString());
        }
    }
}
