/*
 * Boots on the server and waits for the stats controller; then it changes the selected item and
 * the damage and speed bonuses, checking RealValue after each step.
 */
using System;
using PlayerModule.MyPlayer;
using StatsModule;
using Xunit;

/// <summary>
/// The stats' job through the start and the stand-in server: the player's speed and damage follow
/// the selected weapon and the stats' bonuses.
/// </summary>
public class StatsTests : ServerTests
{
    [Fact]
    public void SpeedAndDamageFollowTheSelectedWeaponAndTheBonuses()
    {
        using (var boot = BootOnServer())
        {
            Assert.True(boot.FramesUntil(() => Shared.TryGet(out StatsOnlineController controller)), boot.Output);
            var me = Shared.Get<MyPlayerModel>().model;
            var speed = me.stats.GetOrAddStat(StatId.SPEED);
            var damage = me.stats.GetOrAddStat(StatId.DAMAGE);
            Assert.Equal(5f, speed.RealValue);

            me.SelectedArtikul = 20;
            Assert.Equal(8f, damage.RealValue);
            me.SelectedArtikul = 10;
            Assert.Equal(20f, damage.RealValue);

            // Each Set replaces the earlier bonus: on the 20 damage of item 10, Set(0, 25) gives
            // 25, and then Set(7, 0) gives 27 rather than 32.
            damage.Set(0f, 25f);
            Assert.Equal(25f, damage.RealValue);
            damage.Set(7f, 0f);
            Assert.Equal(27f, damage.RealValue);
            damage.Set(-3f, 0f);
            Assert.Equal(20f, damage.RealValue);
            me.SelectedArtikul = 40;
            // Item 40 gives no damage.
            Assert.Equal(0f, damage.RealValue);

            speed.Set(0f, 20f);
            Assert.Equal(6f, speed.RealValue, 3);
            speed.Set(3f, 0f);
            Assert.Equal(5f, speed.RealValue);
        }
    }
}
