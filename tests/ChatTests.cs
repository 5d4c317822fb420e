/*
 * Drives the chat end to end. Each test boots the game on the server from the base class and opens
 * a raw TCP connection that plays the second player. It then works the game through its chat
 * button, typed input string and Return key. The checks cover the screen text, the bubble's follow
 * target, the sound manager and what the second connection receives. The connection lives in a
 * field so Dispose can close it before the base class disposes. One test boots without the server
 * and calls the word filter directly.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using ChatModule;
using PlayerModule;
using PlayerModule.MyPlayer;
using SoundsModule;
using UnityEngine;
using WordFilter;
using Xunit;

/// <summary>
/// The chat's jobs through the start and the stand-in server: this game is the first player, the
/// second is a plain connection the test opens to the same server. Then the word filter and the
/// rules the chat rests on.
/// </summary>
public class ChatTests : ServerTests
{
    /// <summary>
    /// The second player's connection, set only by BootWithOtherPlayer; it stays null in a test
    /// that boots without it, which is why Dispose closes it with a null-conditional call.
    /// </summary>
    private GameServer.TcpConnection other_;

    public override void Dispose()
    {
        // The socket is closed first, then the base class disposes its own state.
        other_?.Close();
        base.Dispose();
    }

    [Fact]
    public void MyLineGoesToTheOtherPlayerAndIntoMyBubbleOnceTheServerConfirmsIt()
    {
        using (var boot = BootWithOtherPlayer())
        {
            Say(boot, "hello there");
            // The bubble shows only after some frames, so FramesUntil keeps running frames until
            // the text is on screen and prints the boot output if it never is.
            Assert.True(boot.FramesUntil(() => HostUi.Screen().Contains("titleLabel \"hello there\"")), boot.Output);

            // ReceiveOther skips every other command until a player_message arrives, and p1 is the
            // id of the booted game's own player.
            var line = ReceiveOther("player_message");
            Assert.Equal(("hello there", "p1"), ((string) line["message"], (string) line["pers_id"]));
            // For my own line the bubble follows my model's visual transform, and no voice sound
            // plays.
            Assert.Same(Shared.Get<MyPlayerModel>().model.visual.Transform, Bubble().followTarget.target.parent);
            Assert.Empty(Shared.Get<SoundManager>().Playing);
        }
    }

    [Fact]
    public void TheOtherPlayersLineShowsOverHisHeadWithTheVoiceOfHisGenderAndFadesAfterItsTime()
    {
        using (var boot = BootWithOtherPlayer())
        {
            // The server gives me skin 1 (male) and the second player skin 3 (female).
            var speaker = Shared.Get<PlayerModelsHolder>().Models["p2"];
            Assert.Equal((1, 3), (Shared.Get<MyPlayerModel>().model.SkinId, speaker.SkinId));
            // The speaker stands 3 across and 4 ahead, 5 units from me (3-4-5), near enough for
            // both bubble and voice.
            var position = Shared.Get<MyPlayerModel>().model.Position + new Vector3(3f, 0f, 4f);
            speaker.Position = position;
            // seq 2 follows the sync with seq 1 that BootWithOtherPlayer sent on this connection.
            other_.Send(new JsonObject { ["cmd"] = "player_message", ["message"] = "hi from two", ["seq"] = 2 });
            Assert.True(boot.FramesUntil(() => HostUi.Screen().Contains("titleLabel \"hi from two\"")), boot.Output);

            Assert.Same(speaker.visual.Transform, Bubble().followTarget.target.parent);
            // Single also proves exactly one sound plays: the female voice, placed at the
            // speaker's position.
            var voice = Shared.Get<SoundManager>().Playing.Single();
            Assert.Equal(("chat_voice_female_1", position), (voice.Sound.file, voice.Position));

            // 175 frames of 1/30 s is about 5.8 seconds of game time, after which both the bubble
            // and the voice are gone.
            boot.Frames(175);
            Assert.DoesNotContain("hi from two", HostUi.Screen());
            Assert.Empty(Shared.Get<SoundManager>().Playing);
        }
    }

    [Fact]
    public void ALongLineIsCutToTheLimitAndAnEmptyLineIsNotSent()
    {
        using (var boot = BootWithOtherPlayer())
        {
            Say(boot, "");
            Say(boot, new string('a', 120));

            // The empty line is said first, yet only the 120-letter line arrives, cut to 100
            // letters.
            Assert.Equal(new string('a', 100), (string) ReceiveOther("player_message")["message"]);
            // Exactly one player_message line appears in the server log, so the empty line never
            // left the game.
            Assert.Single(serverLog_.ToString().Split('\n'), line => line.Contains("player_message"));
        }
    }

    [Fact]
    public void TheWordFilterMasksDeniedWordsAndForeignSymbolsAndRefusesNicknamesWithDeniedSymbols()
    {
        using (new Boot())
        {
            var filter = Shared.Get<WordFilterManager>();
            // HECK is masked letter for letter regardless of case, while heckle keeps its letters.
            Assert.Equal("what the **** is that, heckle?", filter.ValidateDeniedWords("what the HECK is that, heckle?"));
            // The entry covers two words, so eight stars replace "bad word" with its space, and
            // the later lone "bad" stays.
            Assert.Equal("a ******** and a bad one", filter.ValidateDeniedWords("a bad word and a bad one"));
            filter.deniedWords.Add("b.s");
            // The dot in the added entry matches only a literal dot, since "bus" stays unmasked.
            Assert.Equal("that is ***, go by bus", filter.ValidateDeniedWords("that is b.s, go by bus"));
            // Each foreign symbol becomes one star.
            Assert.Equal("hello ** world", filter.ValidateSymbolsMessage("hello ©€ world"));
            Assert.True(filter.CheckNicknameContainsDeniedSymbold("Ann<3"));
            Assert.False(filter.CheckNicknameContainsDeniedSymbold("Ann3"));
            // The denied "<" is swapped for one star and the rest of the nickname is kept.
            Assert.Equal("Ann*3", filter.ValidateSymbolsNickname("Ann<3"));
        }
    }

    [Fact]
    public void AFarSpeakerGetsNeitherBubbleNorVoiceAndAHiddenOneOnlyTheVoice()
    {
        using (var boot = BootWithOtherPlayer())
        {
            var speaker = Shared.Get<PlayerModelsHolder>().Models["p2"];
            var sounds = Shared.Get<SoundManager>();
            var near = Shared.Get<MyPlayerModel>().model.Position;
            // 40 units away is too far for both the bubble and the voice.
            speaker.Position = near + new Vector3(0f, 0f, 40f);
            // The message goes straight to the controller, not through the server.
            Shared.Get<ChatController>().AddMessage("far away", "p2");
            boot.Frames(5);
            Assert.DoesNotContain("far away", HostUi.Screen());
            Assert.Empty(sounds.Playing);

            speaker.Position = near;
            // Hidden but near: the voice plays, the bubble does not.
            speaker.visibility.Visible = false;
            boot.Frames(5);
            Assert.DoesNotContain("far away", HostUi.Screen());
            Assert.Equal("chat_voice_female_1", sounds.Playing.Single().Sound.file);

            speaker.visibility.Visible = true;
            boot.Frames(5);
            // The same message is still live after 15 frames, so the bubble appears once the
            // speaker is visible again.
            Assert.Contains("titleLabel \"far away\"", HostUi.Screen());
        }
    }

    [Fact]
    public void TheChatButtonFollowsTheChatsEnableAndCancelClosesTheInputUnsent()
    {
        using (var boot = BootWithOtherPlayer())
        {
            var model = Shared.Get<ChatModel>();
            // Turning the chat off removes the button from the screen, and turning it back on
            // restores it.
            model.EnableByGameMode = false;
            Assert.Null(HostUi.Find("FUIChatButton"));
            model.EnableByGameMode = true;
            Assert.True(HostUi.Click("FUIChatButton"));
            boot.Frames(1);
            EngineHost.AddInputString("never sent");
            boot.Frames(1);
            Assert.Contains("label \"never sent\"", HostUi.Screen());

            // Cancel, then Return: the panel closes and nothing reaches the server log.
            Assert.True(HostUi.Click("ChatEditorInputPanel/cancelButton"));
            PressReturn(boot);
            Assert.Null(HostUi.Find("ChatEditorInputPanel"));
            Assert.DoesNotContain("player_message", serverLog_.ToString());
        }
    }

    /// <summary>
    /// Boots the game on the test server, then connects the second player, whom the game then knows.
    /// </summary>
    private Boot BootWithOtherPlayer()
    {
        var boot = BootOnServer();
        // Waits until the ChatController is registered before the second player connects.
        Assert.True(boot.FramesUntil(() => Shared.TryGet(out ChatController chat)), boot.Output);
        // ReceiveTimeout of 5000 ms is what bounds how long ReceiveOther waits.
        var client = new TcpClient("127.0.0.1", server_.TcpPort) { ReceiveTimeout = 5000 };
        other_ = new GameServer.TcpConnection(client, null);
        // The sync with seq 1 makes the server announce this connection to the game, which the
        // next line waits for as p2.
        other_.Send(new JsonObject { ["cmd"] = "sync", ["seq"] = 1 });
        Assert.True(boot.FramesUntil(() => Shared.Get<PlayerModelsHolder>().Models.ContainsKey("p2")), boot.Output);
        return boot;
    }

    /// <summary>
    /// Clicks the chat button, types the line and presses Return, as the host's commands do.
    /// </summary>
    private static void Say(Boot boot, string line)
    {
        // Each step gets its own frame, so the click opens the input panel, then the typed string
        // lands in it, then Return sends it.
        Assert.True(HostUi.Click("FUIChatButton"));
        boot.Frames(1);
        EngineHost.AddInputString(line);
        boot.Frames(1);
        PressReturn(boot);
    }

    private static void PressReturn(Boot boot)
    {
        // The key is down for one frame and up for the next, so both its press and its release are
        // seen.
        EngineHost.SetKey(KeyCode.Return, true);
        boot.Frames(1);
        EngineHost.SetKey(KeyCode.Return, false);
        boot.Frames(1);
    }

    private static PlayerChatBubbleHierarchy Bubble()
    {
        return HostUi.Find("PlayerChatBubbleWidget").GetComponent<PlayerChatBubbleHierarchy>();
    }

    /// <summary>
    /// The next message of the command that the server sent the second player, or null after five
    /// seconds without one.
    /// </summary>
    private JsonObject ReceiveOther(string cmd)
    {
        JsonObject message;
        // Messages of other commands are dropped; a null from Receive ends the loop and is
        // returned.
        while ((message = other_.Receive()) != null && (string) message["cmd"] != cmd)
        {
        }
        return message;
    }
}
