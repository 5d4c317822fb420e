using System;
using System.Linq;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using ExperienceModule;
using PlayerModule;
using PlayerModule.MyPlayer;
using PlayersRatingsTableModule;
using SoundsModule;
using UnityEngine;
using Xunit;

/// <summary>
/// The PvP match's jobs through the start and the stand-in server's match: this game is the first
/// player, the second a plain connection the test opens to the same server.
/// </summary>
public class PvpTests : ServerTests
{
    /// <summary>
    /// The second player's connection, opened by `BootInMatch`; it stays null if a test fails
    /// before that point.
    /// </summary>
    private GameServer.TcpConnection other_;

    public override void Dispose()
    {
        // Closes the second connection before the base disposal runs; the null check covers a boot
        // that never reached the connection.
        other_?.Close();
        base.Dispose();
    }

    [Fact]
    public void ADeathmatchShowsTheScoreHudAndTheTableByPointsFollowingTheRatingSync()
    {
        // Set before booting, so the game joins this match as the first player.
        server_.Match = new GameServer.Match(2, 7, 300, 30);
        using (var boot = BootInMatch())
        {
            var table = Shared.Get<PlayersRatingsTableController>();
            Assert.True(table.WindowVisible);
            Assert.Equal(GameStateType.Prime, Shared.Get<GameModel>().CurrentGameStateType);
            Assert.Equal(GameOptionsModule.OptionState.Inactive, GameOptionsModule.GameOptionsContentMap.PlayerSetups[24].Condition());
            Assert.Equal(3, Shared.Get<PlayerModelsHolder>().Models["p2"].experience.Level);
            Assert.Contains("PvpScoreDmHud\n      timeWidget\n        timeValueLabel \"5:00\"", HostUi.Screen());
            // Before any kill, the rows are in join order: Player1 first, Player2 second.
            Assert.Equal((1, 2), (Place("Player1"), Place("Player2")));

            server_.Match.Kill("p2");
            // The rows follow the server's rating sync a few frames after the kill, so the test
            // polls until Player2 reaches the top.
            Assert.True(boot.FramesUntil(() => Place("Player2") == 1), HostUi.Screen());
            Assert.Equal(2, Place("Player1"));
            server_.Match.Kill("p1");
            // Two kills for p1 against one for p2 give 2 points to 1, so Player1 takes the top row
            // again.
            server_.Match.Kill("p1");
            Assert.True(boot.FramesUntil(() => HostUi.Screen().Contains("myScoreLabel \"2\"")), HostUi.Screen());
            Assert.Equal((1, 2), (Place("Player1"), Place("Player2")));

            // The HUD button toggles the table; two frames after each click let the window's
            // visibility settle.
            Assert.True(HostUi.Click("PvpScoreDmHud/button"));
            boot.Frames(2);
            Assert.False(table.WindowVisible);
            Assert.True(HostUi.Click("PvpScoreDmHud/button"));
            boot.Frames(2);
            Assert.True(table.WindowVisible);
        }
    }

    [Fact]
    public void TheTeamTablesBlocksFollowTheOwnSide()
    {
        server_.Match = new GameServer.Match(3, 8, 300, 30);
        using (var boot = BootInMatch())
        {
            Assert.Equal("Player1", Block("leftBlock"));
            Assert.Equal("Player2", Block("rightBlock"));
            server_.Match.Kill("p1");
            server_.Match.Kill("p1");
            server_.Match.Kill("p2");
            // Two kills for p1 and one for p2 read as "2" for my side and "1" for the enemy.
            Assert.True(boot.FramesUntil(() => HostUi.Screen().Contains("myScoreLabel \"2\"\n      enemyScoreLabel \"1\"")), HostUi.Screen());

            // The push moves p1 to side 2 and p2 to side 1, gives side 1 three kills and side 2
            // none.
            server_.Push("player_rating_sync", JsonNode.Parse("""
                { "players": [ { "pers_id": "p1", "side": 2 }, { "pers_id": "p2", "side": 1, "kills": 3, "points": 3 } ],
                  "teams": [ { "side": 1, "kills": 3 }, { "side": 2, "kills": 0 } ] }
                """).AsObject());
            Assert.True(boot.FramesUntil(() => HostUi.Screen().Contains("enemyScoreLabel \"3\"")), HostUi.Screen());
            // The scores swap to 0 and 3 after the push, yet Player1 stays in the left block,
            // because that block follows the own side.
            Assert.Equal("Player1", Block("leftBlock"));
            Assert.Equal("Player2", Block("rightBlock"));
            Assert.Contains("myScoreLabel \"0\"", HostUi.Screen());
        }
    }

    [Fact]
    public void TheTimeLeftCountsDownFromTheStageAndTurnsRedWithTheCriticalSoundInTheCriticalTime()
    {
        server_.Match = new GameServer.Match(2, 7, 300, 30);
        using (var boot = BootInMatch())
        {
            // With 72 seconds left and the critical time at 70, the label first reads "1:12" in
            // white with no sound. At "1:10" it is inside the critical time: the critical sound
            // plays and the label turns reddish (r above g).
            server_.Push("start_stage", new JsonObject { ["seconds_left"] = 72, ["critical_seconds"] = 70 });
            Assert.True(boot.FramesUntil(() => HostUi.Screen().Contains("timeValueLabel \"1:12\"")), HostUi.Screen());
            var label = Shared.Get<PlayersRatingsTableController>().Hud.timeWidget.timeValueLabel;
            Assert.Equal(Color.white, label.color);
            Assert.Empty(Shared.Get<SoundManager>().Playing);

            Assert.True(boot.FramesUntil(() => HostUi.Screen().Contains("timeValueLabel \"1:10\"")), HostUi.Screen());
            Assert.Contains(Shared.Get<SoundManager>().Playing, sound => sound.Sound.file == "battle_timer_critical");
            Assert.NotEqual(Color.white, label.color);
            Assert.True(label.color.r > label.color.g);
        }
    }

    [Fact]
    public void TheResultFreezesTheTableAndTheWidgetsGiveTheRewardThenTheWayOn()
    {
        server_.Match = new GameServer.Match(2, 7, 300, 30);
        using (var boot = BootInMatch())
        {
            server_.Match.Kill("p1");
            Assert.True(boot.FramesUntil(() => HostUi.Screen().Contains("myScoreLabel \"1\"")), HostUi.Screen());
            // This click hides the table, which the boot left open, so the visibility check after
            // the result shows that the result brings the table back.
            Assert.True(HostUi.Click("PvpScoreDmHud/button"));
            server_.Match.Finish();
            Assert.True(boot.FramesUntil(() => HostUi.Screen().Contains("Take reward")), HostUi.Screen());
            var table = Shared.Get<PlayersRatingsTableController>();
            Assert.True(table.WindowVisible);
            Assert.DoesNotContain("TimeLeftWidget", HostUi.Screen());
            var clock = Shared.Get<PrimeModule.PrimeStageController>();
            boot.Frames(40);
            // Forty frames after the result, the stage clock has been stopped at 0.
            Assert.Equal(0, clock.secondsLeft);
            // The shown money is 25 before the reward. Taking the 100 of money 2 raises it to 125.
            Assert.Contains("amount \"25\"", HostUi.Screen());
            Assert.Contains("text \"Your place 1\"", HostUi.Screen());
            Assert.Contains("BonusMONEY2 \"100\"", HostUi.Screen());
            Assert.Contains("BonusEXP \"50\"", HostUi.Screen());
            // The result freezes the table: clicking the HUD button no longer hides it.
            Assert.True(HostUi.Click("PvpScoreDmHud/button"));
            Assert.True(table.WindowVisible);

            var exp = 0;
            // The handler is subscribed before the click so it records the 50 experience that
            // taking the reward grants.
            Shared.Get<ExperienceManager>().ExpGainCompleted += gained => exp = gained;
            Assert.True(HostUi.Click("right/UIMediumWideButton"));
            Assert.True(boot.FramesUntil(() => HostUi.Screen().Contains("SuggestedMapWidget")), HostUi.Screen());
            Assert.Equal(50, exp);
            Assert.Contains("Reward: 100 of money 2", boot.Output);
            Assert.Contains("amount \"125\"", HostUi.Screen());
            Assert.DoesNotContain("timeValueLabel", HostUi.Screen());
            Assert.Contains("label \"Arena 2\"", HostUi.Screen());
            Assert.DoesNotContain("MatchRewardsWidget", HostUi.Screen());

            Assert.True(HostUi.Click("SuggestedMapWidget/button"));
            // A ratings table controller other than the old one means a new match has started; it
            // is on map 4.
            Assert.True(boot.FramesUntil(() => Shared.TryGet(out PlayersRatingsTableController next) && next != table), boot.Output);
            Assert.Equal(4, Shared.Get<LocationModel>().MapId);
        }
    }

    [Fact]
    public void LeavingAfterTheMatchGoesBackToStoryMode()
    {
        server_.Match = new GameServer.Match(2, 7, 300, 30);
        using (var boot = BootInMatch())
        {
            // With no kills, finishing the match still brings up the reward button.
            server_.Match.Finish();
            Assert.True(boot.FramesUntil(() => HostUi.Screen().Contains("Take reward")), HostUi.Screen());
            boot.Frames(5);
            Assert.True(HostUi.Click("right/UIMediumWideButton"));
            Assert.True(boot.FramesUntil(() => HostUi.Screen().Contains("SuggestedMapWidget")), HostUi.Screen());
            Assert.Equal(59, HostUi.Find("left/UIMediumWideButton/TutorialObject").GetComponent<TutorialObject>().ID);
            Assert.True(HostUi.Click("left/UIMediumWideButton"));
            // Leaving is done once the ratings table controller is gone and the world map HUD
            // exists; map 1 is then loaded in the Island state.
            Assert.True(boot.FramesUntil(() => !Shared.TryGet(out PlayersRatingsTableController table) && Shared.TryGet(out WorldMapModule.WorldMapHudController hud)), boot.Output);
            Assert.Equal(1, Shared.Get<LocationModel>().MapId);
            Assert.Equal(GameStateType.Island, Shared.Get<GameModel>().CurrentGameStateType);
        }
    }

    [Theory]
    [InlineData("p1", true)]
    [InlineData("p2", false)]
    public void TheBannerShowsTheTeamResultInItsColourWithItsSoundAndItsButtons(string killer, bool victory)
    {
        server_.Match = new GameServer.Match(3, 8, 300, 30);
        using (var boot = BootInMatch())
        {
            // One kill for p1 makes this player's team win; one for p2 makes it lose. Only a
            // victory shows the rewards widget and the "Take reward" button, while a defeat shows
            // only "OK".
            server_.Match.Kill(killer);
            server_.Match.Finish();
            Assert.True(boot.FramesUntil(() => HostUi.Screen().Contains(victory ? "text \"Victory\"" : "text \"Defeat\"")), HostUi.Screen());
            Assert.Contains(Shared.Get<SoundManager>().Playing, sound => sound.Sound.file == (victory ? "battle_victory" : "battle_defeat"));
            Assert.Equal(victory, HostUi.Screen().Contains("MatchRewardsWidget"));
            Assert.Contains(victory ? "UIMediumWideButton \"Take reward\"" : "center\n        UIMediumWideButton \"OK\"", HostUi.Screen());
            boot.Frames(50);
            var banner = UnityEngine.Object.FindObjectOfType<MatchProgressWidgetModule.MatchResultLabelHierarchy>();
            // The banner's colour is read 50 frames after the result: yellow for a victory, red
            // for a defeat.
            Assert.Equal(ColorUtils.HexToColor(victory ? GuiElementsModule.ColorScheme.YELLOW : GuiElementsModule.ColorScheme.RED), banner.text.color);
        }
    }

    [Fact]
    public void APlayerWhoLeftLosesHisRowAtTheNextRatingSync()
    {
        server_.Match = new GameServer.Match(2, 7, 300, 30);
        using (var boot = BootInMatch())
        {
            // Closing the raw connection removes p2's model. After p1's kill, the next rating sync
            // drops Player2's row, so Player1 is first.
            other_.Close();
            Assert.True(boot.FramesUntil(() => !Shared.Get<PlayerModelsHolder>().Models.ContainsKey("p2")), boot.Output);
            server_.Match.Kill("p1");
            Assert.True(boot.FramesUntil(() => HostUi.Screen().Contains("myScoreLabel \"1\"")), HostUi.Screen());
            Assert.DoesNotContain("Player2", HostUi.Screen());
            Assert.Equal(1, Place("Player1"));
        }
    }

    [Fact]
    public void APlayerWhoLeavesAndComesBackGetsTheClockAndTheRows()
    {
        server_.Match = new GameServer.Match(2, 7, 300, 30);
        using (var boot = BootInMatch())
        {
            // Leaving sends the player to map 1. Coming back goes through the world map's arena
            // gate with the instant button. The rows then return, and the clock shows a time
            // starting with 4 or 5 minutes.
            Assert.True(HostUi.Click("left/UIMediumWideButton"));
            Assert.True(boot.FramesUntil(() => boot.Output.Contains("Map 1 loaded")), boot.Output);
            Assert.True(HostUi.Click("WorldMapButton"));
            boot.Frames(2);
            Assert.True(HostUi.Click("WorldMapIcon [4]Arena gate/button"));
            Assert.True(HostUi.Click("instantButton"));
            Assert.True(boot.FramesUntil(() => Place("Player1") == 1), HostUi.Screen());
            Assert.Matches("Time left: [45]:", HostUi.Screen());
        }
    }

    /// <summary>
    /// The place the player's row shows.
    /// </summary>
    private static int Place(string nickname)
    {
        // Matches a place label followed by whitespace and the row's nickname label. For example,
        // a place of "2" shown just above "Player1" yields 2. When no row is found the result is
        // 0, as for a player who left.
        var row = Regex.Match(HostUi.Screen(), "placeLabel \"(\\d+)\"\\s+nicknameLabel \"" + nickname);
        return row.Success ? int.Parse(row.Groups[1].Value) : 0;
    }

    /// <summary>
    /// The nicknames of a block's player rows.
    /// </summary>
    private static string Block(string name)
    {
        var screen = HostUi.Screen();
        // Cuts the dump from the block's name up to the next "headerContainer", so only that
        // block's rows are searched. Their Player-digit nicknames are then joined with commas,
        // such as "Player1".
        var block = screen.Substring(screen.IndexOf(name));
        block = block.Substring(0, block.IndexOf("headerContainer"));
        return string.Join(",", Regex.Matches(block, "nicknameLabel \"(Player\\d)").Select(m => m.Groups[1].Value));
    }

    private Boot BootInMatch()
    {
        var boot = BootOnServer();
        // Before the second player joins, the boot waits until the game has created the ratings
        // table controller.
        Assert.True(boot.FramesUntil(() => Shared.TryGet(out PlayersRatingsTableController table)), boot.Output);
        // Connects to the server's TCP port on the local machine with a five-second receive
        // timeout.
        other_ = new GameServer.TcpConnection(new TcpClient("127.0.0.1", server_.TcpPort) { ReceiveTimeout = 5000 }, null);
        other_.Send(new JsonObject { ["cmd"] = "sync", ["seq"] = 1 });
        // The second player counts as joined once its model exists and its row shows on screen;
        // five more frames then pass.
        Assert.True(boot.FramesUntil(() => Shared.Get<PlayerModelsHolder>().Models.ContainsKey("p2") && HostUi.Screen().Contains("nicknameLabel \"Player2")), boot.Output);
        boot.Frames(5);
        return boot;
    }
}
