using System.Linq;
using Combat;
using CombatOnline;
using InventoryModule;
using LootModule;
using PlayerModule;
using PlayerModule.MyPlayer;
using UnityEngine;
using Xunit;

/// <summary>
/// The private loot through the start and the stand-in server: a killed mob's drop and a chest near
/// the player.
/// </summary>
public class LootTests : ServerTests
{
    [Fact]
    public void AKilledMobsDropLiesWhereItDiedAndATakenItemGoesToTheBackpack()
    {
        using (var boot = BootOnServer())
        {
            Assert.True(boot.FramesUntil(() => Shared.TryGet(out PlayerModelsHolder holder) && holder.Models.ContainsKey("mob1")), boot.Output);
            for (var i = 0; i < 3; i++)
            {
                Shared.Get<NetworkCombatManager>().SendHit(new HitEventArgs { targets = new[] { "mob1" } }, new LocalDamageArgs());
            }
            var loots = Shared.Get<LootManager>().Loots;
            Assert.True(boot.FramesUntil(() => loots.Any(loot => loot.type == LootType.PrivDrop)), boot.Output);
            var drop = loots.Single(loot => loot.type == LootType.PrivDrop);
            Assert.Equal(new Vector3(30f, 33f, 30f), drop.spawnPosition);

            // The wolf's bonus gives two apples; the window's row takes them.
            Shared.Get<LootManager>().Interact(new LootInteractionArgs { model = drop });
            Assert.Contains("LootItem0 \"Apple x2\"", HostUi.Screen());
            Assert.True(HostUi.Click("LootItem0"));
            Assert.True(boot.FramesUntil(() => !loots.Contains(drop)), boot.Output);
            Assert.Contains("\"cmd\":\"priv_loot_take\"", serverLog_.ToString());
            SyncModelsManager.Get(out InventorySlotsSyncModel slots);
            Assert.Contains(slots.Slots.Values, slot => slot.artikulId == 40 && slot.count == 2);
        }
    }

    [Fact]
    public void AChestWithADropBonusNearThePlayerGetsItsLootFromTheServer()
    {
        using (var boot = BootOnServer())
        {
            Assert.True(boot.FramesUntil(() => Shared.TryGet(out LootManager manager)), boot.Output);
            var loots = Shared.Get<LootManager>().Loots;
            boot.Frames(5);
            Assert.Empty(loots);

            // The chest stands at (60, 33, 60), its loot is made within 3.
            Shared.Get<MyPlayerModel>().model.Position = new Vector3(61f, 33f, 61f);
            Assert.True(boot.FramesUntil(() => loots.Any(loot => loot.type == LootType.PrivChest && loot.mapObjectId == 1)), boot.Output);
            Assert.True(Shared.Get<LootManager>().ShowLootPackWindow(1));
            var chest = loots.Single();
            Assert.True(HostUi.Click("takeAllButton"));
            Assert.True(boot.FramesUntil(() => !loots.Contains(chest)), boot.Output);
            Assert.Contains("\"cmd\":\"priv_map_object_loot_take\"", serverLog_.ToString());
        }
    }
}
