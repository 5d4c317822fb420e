/*
 * Tests mob handling on the test server with a second raw TCP connection. That connection is
 * opened and synced before the game boots, so it joins first as p1 and owns the map's mobs. Its
 * mob_states and the server's mob_out and mob_change_owner pushes move, remove and hand over the
 * mob models shared by PlayerModelsHolder and MobEntitiesHolder. Other tests cover offline mobs
 * killed locally and restored on a timer, kill tasks advanced by a server-side kill, the mob's
 * placeholder body, and the mobs grid's cell queries.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Text.Json.Nodes;
using Combat;
using CombatOnline;
using MarketModule;
using MobsGridModule;
using MobsModule;
using PlayerModule;
using PlayerModule.MyPlayer;
using RequirementsModule;
using UnityEngine;
using Xunit;

/// <summary>
/// The mobs' jobs through the start and the stand-in server: the mobs of the map are owned by the
/// first player in, a plain connection the test opens before the game connects.
/// </summary>
public class MobsTests : ServerTests
{
    /// <summary>
    /// The other player's connection is opened only by the ownership test, so it stays null in
    /// every other test.
    /// </summary>
    private GameServer.TcpConnection other_;

    public override void Dispose()
    {
        // Closed before the base disposal so the server is never left with this client open.
        other_?.Close();
        base.Dispose();
    }

    [Fact]
    public void TheServersMobPushesKeepTheMapsMobsAndOwnedMobsSendTheirState()
    {
        // A ReceiveTimeout of 5000 ms bounds each blocking read on this socket.
        other_ = new GameServer.TcpConnection(new TcpClient("127.0.0.1", server_.TcpPort) { ReceiveTimeout = 5000 }, null);
        other_.Send(new JsonObject { ["cmd"] = "sync", ["seq"] = 1 });
        // Reads and drops messages until the reply to seq 1 arrives, so this connection is
        // registered before the game connects; the later owner id "p1" depends on that order.
        while ((int?) other_.Receive()["seq"] != 1)
        {
        }
        using (var boot = BootOnServer())
        {
            Assert.True(boot.FramesUntil(() => Shared.TryGet(out PlayerModelsHolder holder) && holder.Models.ContainsKey("mob1")), boot.Output);
            var models = Shared.Get<PlayerModelsHolder>().Models;
            var wolf = models["mob1"];
            Assert.Equal(new Vector3(30f, 33f, 30f), wolf.Position);
            Assert.Equal(50, wolf.HealthCurrent);
            Assert.Equal("p1", wolf.mob.OwnerId);
            // MyMob is false because the owner is p1, the other connection, not the game's own
            // player.
            Assert.False(wolf.mob.MyMob);
            // The entity holder and the models holder hold the very same model object for mob1.
            Assert.Same(wolf, Shared.Get<MobEntitiesHolder>().Entities["mob1"].Model);

            // The owner's state comes back to every player in the next players_update.
            other_.Send(JsonNode.Parse("{\"cmd\":\"mob_states\",\"seq\":2,\"mobs\":[{\"mob_pers_id\":\"mob1\",\"position\":{\"x\":35,\"y\":33,\"z\":30}}]}").AsObject());
            // The owner's position x 35 reaches the game's model, replacing the 30 from the mob's
            // spawn.
            Assert.True(boot.FramesUntil(() => wolf.Position.x == 35f), boot.Output);

            server_.Push("mob_out", new JsonObject { ["mob_pers_id"] = "mob1" });
            Assert.True(boot.FramesUntil(() => !models.ContainsKey("mob1")), boot.Output);
            // A desync asks for all the mobs again.
            Exc.Report(3202, "Desync");
            // mob1 returns to the models only through the refetch that the reported desync starts.
            Assert.True(boot.FramesUntil(() => models.ContainsKey("mob1")), boot.Output);

            var me = Shared.Get<MyPlayerModel>().model.persId;
            // Once the game's own persId owns mob1, it starts sending that mob's state; the log
            // line comes from player 2, the game's connection after the raw one.
            server_.Push("mob_change_owner", new JsonObject { ["mob_pers_id"] = "mob1", ["owner_id"] = me });
            Assert.True(boot.FramesUntil(() => Regex.IsMatch(serverLog_.ToString(), "player 2: {\"mobs\":.*\"mob_pers_id\":\"mob1\"")), boot.Output);
        }
    }

    [Fact]
    public void TheOfflineMobsAppearNearThePlayerAndOnlyARestorableOneComesBack()
    {
        using (var boot = BootOnServer())
        {
            // The player stands at (64, 33, 64): the trader (62, 33, 66) and the second wolf (83, 33, 64) are in view.
            Assert.True(boot.FramesUntil(() => Shared.TryGet(out PlayerModelsHolder holder) && holder.Models.ContainsKey("mob1_inst3_beh3")
                && holder.Models.ContainsKey("mob2_inst2_beh2")), boot.Output);
            // These offline mobs are owned by the game itself, unlike the server's mob1 in the
            // test above.
            var models = Shared.Get<PlayerModelsHolder>().Models;
            var wolf = models["mob1_inst3_beh3"];
            Assert.Equal(new Vector3(83f, 33f, 64f), wolf.Position);
            // MyMob is true here, so the local side runs and kills this wolf.
            Assert.True(wolf.mob.MyMob);

            var trader = models["mob2_inst2_beh2"];
            // The server's death push kills the wolf at the pistol's third hit.
            for (var i = 0; i < 3; i++)
            {
                // ApplySingleHit hits locally; three of them bring the wolf's 50 below zero, as in
                // the server tests.
                Shared.Get<CombatInteraction>().ApplySingleHit("mob1_inst3_beh3");
            }
            Assert.True(boot.FramesUntil(() => wolf.IsDead), boot.Output);
            // The trader is killed directly, without hits, so its removal and non-return can be
            // checked beside the wolf's.
            Kill(trader);
            // Each of these frames advances 1 s, as the 30 s wait below shows. A dead body still
            // stands after 4 s and is gone by 6 s.
            boot.Frames(4, 1f);
            Assert.True(models.ContainsKey("mob1_inst3_beh3"));
            boot.Frames(2, 1f);
            Assert.False(models.ContainsKey("mob1_inst3_beh3"));
            Assert.False(models.ContainsKey("mob2_inst2_beh2"));
            // The wolf comes back after its 30 s; the trader is not restorable.
            boot.Frames(30, 1f);
            // After another 30 s, about 36 s from the kill, only the wolf has returned; the trader
            // stays gone.
            Assert.True(models.ContainsKey("mob1_inst3_beh3"));
            Assert.False(models.ContainsKey("mob2_inst2_beh2"));
        }
    }

    /// <summary>
    /// Health is set to zero before IsDead, the same state a lethal hit leaves.
    /// </summary>
    private static void Kill(PlayerModel mob)
    {
        mob.SetHealth(HealthChangeReason.Attacked, 0, 0);
        mob.IsDead = true;
    }

    [Fact]
    public void KillingAMobAdvancesTheKillTasksOfItsKindAndOfItsGroup()
    {
        using (var boot = BootOnServer())
        {
            Assert.True(boot.FramesUntil(() => Shared.TryGet(out PlayerModelsHolder holder) && holder.Models.ContainsKey("mob1")), boot.Output);
            var controller = Shared.Get<RequirementController>();
            // Key1 1 names the wolf, as its title "Wolf" shows; the synced progress is 1 of 3, so
            // one kill makes it 2.
            var kills = controller.GetTaskModel(new StoreLotDisplayRequirementsEntries { RequirementId = "KILL_MOB", Key1 = 1, Value = 3 });
            // The group task needs one kill of any mob in group 1, "Beasts", so the wolf's death
            // completes it.
            var groupKills = controller.GetTaskModel(new StoreLotDisplayRequirementsEntries { RequirementId = "KILL_MOB_GROUP", Key1 = 1, Value = 1 });
            Assert.Equal("Wolf", controller.GetItemTitle(kills));
            Assert.Equal("Beasts", controller.GetItemTitle(groupKills));
            Assert.Equal(1, kills.CurrentValue);
            Assert.False(groupKills.Complete);

            // The pistol's 20 kills the wolf's 50 at the third hit.
            for (var i = 0; i < 3; i++)
            {
                Shared.Get<NetworkCombatManager>().SendHit(new HitEventArgs { targets = new[] { "mob1" } }, new LocalDamageArgs());
            }
            // The wait is on the group task, which is set by the server's requirements push after
            // the kill.
            Assert.True(boot.FramesUntil(() => groupKills.Complete), boot.Output);
            Assert.Equal(2, kills.CurrentValue);
            // The dead mob is removed from the models as well.
            Assert.False(Shared.Get<PlayerModelsHolder>().Models.ContainsKey("mob1"));
            // The requirements_update push is the sync model's, with no handler missing.
            Assert.DoesNotContain("No handler", boot.Output);
        }
    }

    [Fact]
    public void AMobsBodyIsAPlaceholderOfItsSizeThatStandsWhereItIsAndCanBeHit()
    {
        using (var boot = BootOnServer())
        {
            Assert.True(boot.FramesUntil(() => Shared.TryGet(out MobEntitiesHolder holder) && holder.Entities.ContainsKey("mob1")), boot.Output);
            var wolf = Shared.Get<MobEntitiesHolder>().Entities["mob1"].Model;
            var body = wolf.graphics.Instance.transform;
            // The placeholder body is scaled to the mob's size, 1.5 on every axis, and stands at
            // the mob's position.
            Assert.Equal(new Vector3(1.5f, 1.5f, 1.5f), body.localScale);
            Assert.Equal(new Vector3(30f, 33f, 30f), body.position);
            // The PlayerModelHolder on the body's children lets a hit on the body find this model.
            Assert.Same(wolf, body.GetComponentInChildren<PlayerModelHolder>().Model);
            Assert.Equal(5f, wolf.stats.GetOrAddStat("damage").Value);
            // Weapon and selected artikul 10 are the pistol, and the wolf's damage stat reads 5.
            Assert.Equal(10, ((MobModel) wolf.mob).SelectedWeapon);
            Assert.Equal(10, wolf.SelectedArtikul);

            var ai = ((MobModel) wolf.mob).AIModel;
            // With a dialogue target set, the AI turns the wolf toward the player; over 45 frames
            // its yaw reaches 45° within 1°.
            ai.DialogueTargetPlayer = Shared.Get<MyPlayerModel>().model;
            boot.Frames(45);
            Assert.Equal(45f, wolf.Rotation.y, 1f);
            // Clearing the target stops the turning, so the rotation passed to SetPosition below
            // is not overwritten.
            ai.DialogueTargetPlayer = null;

            // The body follows the model's new position and yaw on the next frame.
            wolf.SetPosition(new Vector3(31f, 33f, 30f), new Vector3(0f, 45f, 0f));
            boot.Frames(1);
            Assert.Equal(new Vector3(31f, 33f, 30f), body.position);
            Assert.Equal(45f, body.eulerAngles.y, 0.01f);
        }
    }

    [Fact]
    public void TheGridOfTheMapAnswersTheCellAtAPointAndTheCellsAlongALine()
    {
        using (var boot = BootOnServer())
        {
            Assert.True(boot.FramesUntil(() => Shared.TryGet(out MobsGridController grid)), boot.Output);
            var controller = Shared.Get<MobsGridController>();
            // The wolf (level 2) stands at (30, 33, 30), the trader (level 1) at (62, 33, 66); a cell is 16 wide.
            var wolfCell = controller.GetCellAt(new Vector3(17f, 0f, 31f));
            // With cells 16 wide from 0, the point (17, 31) falls in the cell spanning 16 to 32 on
            // both axes, which holds the wolf at (30, 30): one mob, top level 2.
            Assert.Equal(2, wolfCell.maxLevel);
            Assert.Equal(1, wolfCell.mobsCount);
            Assert.Null(controller.GetCellAt(new Vector3(33f, 0f, 30f)));
            // The point (33, 30) lies in the next cell along x, which holds no mob, so GetCellAt
            // returns null. The line from the wolf to the trader lists only cells with mobs, in
            // order from start to end: levels 2 then 1.
            var cells = controller.FindCellsOnLine(new Vector3(30f, 0f, 30f), new Vector3(62f, 0f, 66f));
            Assert.Equal(new[] { 2, 1 }, cells.ConvertAll(cell => cell.maxLevel));
        }
    }
}
