/*
 * Drives the social features end to end against the game server booted through ServerTests. Tests
 * log in through the Facebook API, click the social and account windows by screen path, push
 * server commands, and check labels, models, the game's output and serverLog_. Friends, gifts and
 * linked accounts flow from the server into FacebookFriendsModel, AccountLinksModel and
 * notification 11, the badge on the social button. Push and Click both run fifteen frames after
 * their step so the UI can catch up. Each skipped platform sign-in writes IgnoredAuth to the
 * output, so counting that line counts sign-in attempts.
 */
using System;
using System.IO;
using System.Text.Json.Nodes;
using AccountLinkModule;
using FacebookFriendsModule;
using FacebookViewModule;
using GameNotificationsModule;
using LastCraftGame;
using Online;
using RemoteDataModule;
using SocialServicesBridgeModule;
using UnityEngine;
using Xunit;

/// <summary>
/// The social jobs through the start and the stand-in game server: Facebook friends and gifts, the
/// account link windows, the platform sign-in bridge and the analytics forwarders.
/// </summary>
public class SocialTests : ServerTests
{
    private const string IgnoredAuth = "Ignore social services in non-retail build";

    private void Push(Boot boot, string cmd, string json, Func<bool> arrived)
    {
        // Sends the command, waits until the given condition holds (failing with the output if it
        // never does), then lets fifteen more frames pass.
        server_.Push(cmd, JsonNode.Parse(json).AsObject());
        Assert.True(boot.FramesUntil(arrived), boot.Output);
        boot.Frames(15);
    }

    private static void Click(Boot boot, string name)
    {
        Assert.True(HostUi.Click(name), name + " not on screen:\n" + HostUi.Screen());
        boot.Frames(15);
    }

    private static string Text(string path)
    {
        var found = HostUi.Find(path);
        return found == null ? null : found.GetComponent<UILabel>().text;
    }

    private static int Count(string text, string part)
    {
        // Splitting on a string gives one more piece than there are non-overlapping matches, for
        // example "abcab" split on "ab" gives three pieces, so the count is 2; text without the
        // part gives 0.
        return text.Split(part).Length - 1;
    }

    [Fact]
    public void TheSocialButtonTogglesTheSocialWindowWhoseFacebookTabListsTheFriends()
    {
        using (var boot = BootSynced<AccountLinkNetworkController>())
        {
            // Logs out first so the Facebook tab opens showing its connect button.
            Facebook.Unity.FB.LogOut();
            // HUD state 1 shows the social button, and notification 11 set to 2 appears as its
            // badge.
            Shared.Get<GameModel>().CurrentGameHudState = 1;
            Shared.Get<GameNotificationsManager>().Get(11).Value = 2;
            boot.Frames(2);
            Assert.Contains("SocialButtonHud [social_icon]", HostUi.Screen());
            Assert.Equal("2", Text("SocialButtonHud/notificationContainer/FUINotification/label"));

            Click(boot, "SocialButtonHud");
            Assert.Equal("Facebook friends", Text("Tab0"));
            Assert.Equal("Connect", Text("connectButton/connectButtonLabel"));
            // Connecting logs in and loads the friends; the table is ready once row 1's name label
            // appears.
            Click(boot, "FacebookSubwindow/connectButton");
            Assert.True(boot.FramesUntil(() => Text("FacebookSubwindow/table/1/userNameLabel") == "Maria"), boot.Output);
            Assert.Null(HostUi.Find("connectButtonLabel"));
            // Row 1 offers a gift, row 3 has no send button at all, and row 2 shows its level.
            Assert.Equal("Send gift", Text("table/1/sendButton/sendButtonLabel"));
            Assert.Null(HostUi.Find("table/1/sentLabel"));
            Assert.Null(HostUi.Find("table/3/sendButtonLabel"));
            Assert.Equal("Level 4", Text("FacebookSubwindow/table/2/level"));
            // The row in first place takes the gold colour of the colour scheme.
            Assert.Equal(ColorUtils.HexToColor(GuiElementsModule.ColorScheme.GOLD), HostUi.Find("table/1/placeIcon").GetComponent<UISprite>().color);
            Assert.Null(HostUi.Find("table/3/sendButton"));

            // After closing and reopening, the friends table is still there without another login.
            Click(boot, "backButtonHolder/UICloseButton");
            Assert.Null(HostUi.Find("FacebookSubwindow"));
            Click(boot, "SocialButtonHud");
            Assert.NotNull(HostUi.Find("table/1"));
        }
    }

    [Fact]
    public void FacebookFriendsGoToTheServerAndGiftsCountUpToTheLimit()
    {
        using (var boot = BootSynced<AccountLinkNetworkController>())
        {
            // The gift limit is set to 6 before the login.
            FacebookFriendsContentMap.FacebookFriendsSettings.fbGiftLimit = 6;
            var model = Shared.Get<FacebookFriendsModel>();
            Shared.Get<FacebookController>().Login(null);
            // Friends appear in the model before the server answers; the wait ends once the
            // server's reply has filled in a user id above 0.
            Assert.True(boot.FramesUntil(() => model.Friends != null && model.Friends["100002"].userId > 0), boot.Output);
            // The request carries the Facebook ids from the login, in order.
            Assert.Contains("{\"facebook_ids\":[\"100002\",\"100003\",\"100004\"],\"cmd\":\"facebook_get_friends\"", serverLog_.ToString());
            var maria = model.Friends["100002"];
            var ivan = model.Friends["100003"];
            // Name, level and position come from the server's reply.
            Assert.Equal(("Maria", 7, 1), (maria.CurrentName, maria.level, maria.position));
            Assert.Equal(("Olga Lamp", 3), (model.Friends["100004"].CurrentName, model.Friends["100004"].position));

            // Builds the views of two friends directly, outside the window. The rows are named by
            // position, so the second friend is row 2 and gets the silver icon.
            new FacebookFriendItemView(maria);
            new FacebookFriendItemView(ivan);
            Assert.Equal("Maria", Text("1/userNameLabel"));
            Assert.Equal("Level 4", Text("2/level"));
            Assert.Equal(ColorUtils.HexToColor(GuiElementsModule.ColorScheme.SILVER), HostUi.Find("2/placeIcon").GetComponent<UISprite>().color);

            // One gift sends an app request to the friend's Facebook id and sends the friend's
            // game user id to the server; the wait ends when the counter equals the limit of 6.
            Click(boot, "1/sendButton");
            Assert.True(boot.FramesUntil(() => model.Counters.limitCount == 6), boot.Output);
            Assert.Equal("Gift sent", Text("1/sentLabel"));
            Assert.Contains("Facebook: app request \"A gift for you!\" to 100002", boot.Output);
            Assert.Contains("{\"to_user_id\":2002,\"cmd\":\"facebook_send_gift\"", serverLog_.ToString());
            Assert.False(maria.CanSendGift);
            Assert.Null(HostUi.Find("1/sendButton"));
            // With the limit reached, the other friend's button turns grey and clicking it sends
            // nothing, so the log holds a single gift command.
            Assert.True(model.LimitReached);
            Assert.Equal("button_grey", HostUi.Find("2/sendButton").GetComponent<UIButton>().normalSprite);
            Click(boot, "2/sendButton");
            Assert.Equal(1, Count(serverLog_.ToString(), "facebook_send_gift"));

            var badge = Shared.Get<GameNotificationsManager>().Get(11);
            // A gift inside player_data is handled like the separate command: it raises the badge
            // and is stored in Gifts under the sender's user id.
            Push(boot, "player_data", "{\"fb_received_gift\": {\"from_user_id\": 2003, \"name\": \"Ivan\", \"level\": 4}}", () => badge.Value == 1);
            Assert.Equal("Ivan", model.Gifts[2003].name);
        }
    }

    [Fact]
    public void APushedGiftRaisesTheSocialBadgeAndTheTabsButtonTakesTheGifts()
    {
        using (var boot = BootSynced<AccountLinkNetworkController>())
        {
            Shared.Get<GameModel>().CurrentGameHudState = 1;
            var badge = Shared.Get<GameNotificationsManager>().Get(11);
            // Each received gift raises the badge by one, here from 0 to 1.
            Push(boot, "fb_received_gift", "{\"from_user_id\": 2003, \"name\": \"Ivan\", \"level\": 4}", () => badge.Value == 1);
            Assert.Equal("1", Text("SocialButtonHud/notificationContainer/FUINotification/label"));

            Click(boot, "SocialButtonHud");
            Assert.Equal("Take all gifts", Text("takeGiftsButton/takeGiftsButtonLabel"));
            // Taking sends one command without ids; it clears Gifts and the badge and removes the
            // button.
            Click(boot, "takeGiftsButton");
            Assert.True(boot.FramesUntil(() => badge.Value == 0), boot.Output);
            Assert.Contains("{\"cmd\":\"facebook_take_gifts\"", serverLog_.ToString());
            Assert.Empty(Shared.Get<FacebookFriendsModel>().Gifts);
            Assert.Null(HostUi.Find("takeGiftsButton"));
        }
    }

    [Fact]
    public void TheOptionsEntryOpensTheAccountWindowWhoseSlotsSignInAndShowTheLinkedAccounts()
    {
        using (var boot = BootSynced<AccountLinkNetworkController>())
        {
            // The account window is not built until it is chosen from the menu.
            Assert.Null(HostUi.Find("AccountConnectWindow"));
            Click(boot, "UIMenuButton");
            Click(boot, "Option26");
            Assert.Equal("Connect", Text("holder2/AccountConnectItem/buttonLabel"));
            // Slot 1 holds Game Center and slot 2 Facebook.
            Assert.Equal("game_center_icon", HostUi.Find("holder1/AccountConnectItem/serviceIcon").GetComponent<UISprite>().spriteName);
            Assert.Equal("facebook_icon", HostUi.Find("holder2/AccountConnectItem/serviceIcon").GetComponent<UISprite>().spriteName);

            Click(boot, "holder1/AccountConnectItem/button");
            // The Game Center slot tries the platform sign-in, which this build skips with the
            // IgnoredAuth line.
            Assert.Contains(IgnoredAuth, boot.Output);

            Click(boot, "holder2/AccountConnectItem/button");
            // The Facebook slot logs in and asks for confirmation, showing the account's name,
            // before it links.
            Assert.Equal("Alex Stone", Text("LinkNewAccountWindow/accountName"));
            Click(boot, "LinkNewAccountWindow/buttonYes");
            Assert.Null(HostUi.Find("LinkNewAccountWindow"));
            // After confirming, the slot shows the account name, and the link is stored under the
            // Facebook key with its account id.
            Assert.Equal("Account connected", Text("holder2/AccountConnectItem/buttonLabel"));
            Assert.Equal("Alex Stone", Text("holder2/AccountConnectItem/accountNameLabel"));
            Assert.Equal("100001", Shared.Get<AccountLinksModel>().LinkedAccounts[AccountLinkViewModule.AccountLinksConst.FACEBOOK].accountId);

            // A linked_account push of type 2 replaces the name shown in slot 2.
            Push(boot, "linked_account", "{\"type_id\": 2, \"account_id\": \"fb-77\", \"account_name\": \"Ann\"}",
                () => Text("holder2/AccountConnectItem/accountNameLabel") == "Ann");
        }
    }

    [Fact]
    public void AnotherProfileOfTheAccountOpensTheConflictWindowAndUseAccountSelectsIt()
    {
        using (var boot = BootSynced<AccountLinkNetworkController>())
        {
            Push(boot, "linked_player", "{\"userId\": 77, \"persId\": \"p77\", \"name\": \"OldHero\", \"level\": 12, \"money\": 340}",
                () => HostUi.Find("AccountLinkSelectWindow") != null);
            // The linked_player push opens the select window, which shows the other profile in the
            // remote slot next to the current player.
            Assert.Equal("OldHero", Text("holderRemote/AccountLinkSelectItem/nickname"));
            Assert.Equal("Level 12", Text("holderRemote/AccountLinkSelectItem/level"));
            Assert.Equal("340", Text("holderRemote/AccountLinkSelectItem/money/value"));
            Assert.Equal(Shared.Get<PlayerModule.MyPlayer.MyPlayerModel>().model.nickname, Text("holderCurrent/AccountLinkSelectItem/nickname"));
            // Only the remote profile has a button.
            Assert.Null(HostUi.Find("holderCurrent/AccountLinkSelectItem/button"));

            // Choosing it closes the window and switches LoginModel to that profile's persId.
            Click(boot, "holderRemote/AccountLinkSelectItem/button");
            Assert.Null(HostUi.Find("AccountLinkSelectWindow"));
            Assert.Equal("p77", Shared.Get<LoginModel>().PersId);
        }
    }

    [Fact]
    public void TheSignInBridgeTakesTheEditorWrapperAndStartsOnTheLinkedAccountsSyncByTheSettingsRules()
    {
        using (var boot = BootSynced<AccountLinkNetworkController>())
        {
            var bridge = Shared.Get<ISocialServicesBridge>();
            // In the editor the bridge holds a wrapper that is signed in from the start, so no
            // skipped sign-in is logged.
            Assert.Equal(("TestId123456", "EditorTestName", true), (bridge.GetPlayerId(), bridge.GetPlayerName(), bridge.IsAuthenticated()));
            Assert.DoesNotContain(IgnoredAuth, boot.Output);

            // After signing out, each case sets both restore settings and runs one sync. The
            // expected count is a running total: (1, 1000), (0, 1) and (1, 0) start nothing, and
            // only (1, 1) starts the sign-in.
            bridge.SignOut();
            var settings = LastCraftGameContentMap.LastCraft;
            foreach (var (onSync, level, starts) in new[] { (1, 1000, 0), (0, 1, 0), (1, 0, 0), (1, 1, 1) })
            {
                settings.restoreServiceStartOnSync = onSync;
                settings.restoreServicePlayerLevel = level;
                var synced = false;
                Action handler = () => synced = true;
                SyncModelsManager.Get(out AccountLinkSyncModel sync);
                // Waiting on the account link model's Synchronized event ensures the sync has been
                // handled before the output is counted.
                sync.Synchronized += handler;
                Shared.Get<ISyncOnlineController>().SendSync("test");
                Assert.True(boot.FramesUntil(() => synced), boot.Output);
                // Removing the handler keeps a later sync from setting a finished case's flag.
                sync.Synchronized -= handler;
                Assert.Equal(starts, Count(boot.Output, IgnoredAuth));
            }
            // The skipped sign-in leaves the bridge signed out.
            Assert.False(bridge.IsAuthenticated());
        }
    }

    [Fact]
    public void ALevelUpAndTheFirstDeathReachTheAnalyticsWithTheirValues()
    {
        using (var boot = BootSynced<AccountLinkNetworkController>())
        {
            // By the end of the boot both analytics forwarders have reported, and the unique user
            // id has been set to the persId.
            Assert.Contains("AppsFlyer: event af_app_project {", boot.Output);
            Assert.Contains("[Statistics]: Flurry: Set unique user id: p1", boot.Output);
            Assert.Equal("p1", Shared.Get<LoginModel>().PersId);

            // Raising the level on the server and syncing makes the client see a level up, which
            // both forwarders log with level 4.
            server_.SetLevel("p1", 4);
            Shared.Get<ISyncOnlineController>().SendSync("test");
            Assert.True(boot.FramesUntil(() => boot.Output.Contains("AppsFlyer: event af_level_up {")), boot.Output);
            Assert.Contains("[Statistics]: Flurry: Log event: LevelUp isTimed: False with parameters", boot.Output);
            Assert.Contains("af_level_up {af_player_level: 4", boot.Output);

            // Two deaths, each followed by a ready that revives the player. The first-death event
            // goes out once, with level 4 and the reason; the second death does not repeat it.
            for (var i = 0; i < 2; i++)
            {
                Push(boot, "death", "{\"pers_id\": \"p1\", \"reason\": \"water\"}", () => Shared.Get<PlayerModule.MyPlayer.MyPlayerModel>().model.IsDead);
                Push(boot, "ready", "{\"health\": 100, \"position\": {\"x\": 64, \"y\": 33, \"z\": 64}}", () => !Shared.Get<PlayerModule.MyPlayer.MyPlayerModel>().model.IsDead);
            }
            Assert.Contains("[Statistics]: Flurry: Log event: FirstDeath isTimed: False with parameters", boot.Output);
            Assert.Equal(1, Count(boot.Output, "AppsFlyer: event af_first_death {af_player_level: 4, af_death_reason: Water, af_killer_mob_id: 0}"));
        }
    }
}
