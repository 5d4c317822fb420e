using System;
using System.IO;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using MobsGridModule;
using MobsModule;
using PlayerModule;
using PlayerModule.MyPlayer;
using UnityEngine;
using Xunit;

/// <summary>
/// The mobs' jobs through the start and the stand-in server: the mobs of the map are owned by the
/// first player in, a plain connection the test opens before the game connects.
/// </summary>
public class MobsTests : IDisposable
{
    private readonly GameServer.Server server_ = new GameServer.Server(0, 0);
    private readonly StringWriter serverLog_ = new StringWriter();
    private GameServer.TcpConnection other_;

    public MobsTests()
    {
        server_.Log = TextWriter.Synchronized(serverLog_);
        server_.Start();
    }

    public void Dispose()
    {
        other_?.Close();
        server_.Dispose();
        Environment.SetEnvironmentVariable("GAME_SERVER_PORT", null);
    }

    [Fact]
    public void TheServersMobPushesKeepTheMapsMobsAndOwnedMobsSendTheirState()
    {
        other_ = new GameServer.TcpConnection(new TcpClient("127.0.0.1", server_.TcpPort) { ReceiveTimeout = 5000 }, null);
        other_.Send(new JsonObject { ["cmd"] = "sync", ["seq"] = 1 });
        while ((int?) other_.Receive()["seq"] != 1)
        {
        }
        using (var boot = new Boot(() => Environment.SetEnvironmentVariable("GAME_SERVER_PORT", server_.TcpPort.ToString())))
        {
            Assert.True(boot.FramesUntil(() => Shared.TryGet(out PlayerModelsHolder holder) && holder.Models.ContainsKey("mob2")), boot.Output);
            var models = Shared.Get<PlayerModelsHolder>().Models;
            var wolf = models["mob1"];
            Assert.Equal(new Vector3(30f, 33f, 30f), wolf.Position);
            Assert.Equal(50, wolf.HealthCurrent);
            Assert.Equal("p1", wolf.mob.OwnerId);
            Assert.False(wolf.mob.MyMob);
            Assert.Same(wolf, Shared.Get<MobEntitiesHolder>().Entities["mob1"].Model);

            // The owner's state comes back to every player in the next players_update.
            other_.Send(JsonNode.Parse("{\"cmd\":\"mob_states\",\"seq\":2,\"mobs\":[{\"mob_pers_id\":\"mob1\",\"position\":{\"x\":35,\"y\":33,\"z\":30}}]}").AsObject());
            Assert.True(boot.FramesUntil(() => wolf.Position.x == 35f), boot.Output);

            server_.Push("mob_out", new JsonObject { ["mob_pers_id"] = "mob2" });
            Assert.True(boot.FramesUntil(() => !models.ContainsKey("mob2")), boot.Output);
            // A desync asks for all the mobs again.
            Exc.Report(3202, "Desync");
            Assert.True(boot.FramesUntil(() => models.ContainsKey("mob2")), boot.Output);

            var me = Shared.Get<MyPlayerModel>().model.persId;
            server_.Push("mob_change_owner", new JsonObject { ["mob_pers_id"] = "mob1", ["owner_id"] = me });
            Assert.True(boot.FramesUntil(() => serverLog_.ToString().Contains("player 2: {\"mobs\":[{\"mob_pers_id\":\"mob1\"")), boot.Output);
        }
    }

    [Fact]
    public void TheGridOfTheMapAnswersTheCellAtAPointAndTheCellsAlongALine()
    {
        using (var boot = new Boot(() => Environment.SetEnvironmentVariable("GAME_SERVER_PORT", server_.TcpPort.ToString())))
        {
            Assert.True(boot.FramesUntil(() => Shared.TryGet(out MobsGridController grid)), boot.Output);
            var controller = Shared.Get<MobsGridController>();
            // The wolf (level 2) stands at (30, 33, 30), the trader (level 1) at (62, 33, 66); a cell is 16 wide.
            var wolfCell = controller.GetCellAt(new Vector3(17f, 0f, 31f));
            Assert.Equal(2, wolfCell.maxLevel);
            Assert.Equal(1, wolfCell.mobsCount);
            Assert.Null(controller.GetCellAt(new Vector3(33f, 0f, 30f)));
            var cells = controller.FindCellsOnLine(new Vector3(30f, 0f, 30f), new Vector3(62f, 0f, 66f));
            Assert.Equal(new[] { 2, 1 }, cells.ConvertAll(cell => cell.maxLevel));
        }
    }
}
