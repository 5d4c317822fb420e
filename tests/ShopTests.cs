/*
 * Drives the shop features end to end. Each test boots the game synced with the game server from
 * ServerTests, clicks the UI by screen path through HostUi, runs frames, and then checks labels,
 * the money widget, the market models and serverLog_, which holds the text of the commands the
 * game sent. Server-side changes arrive through server_.Push and apply over later frames, so a
 * test waits with FramesUntil before it checks them. The helpers read a label, click and let two
 * frames pass, read the money widget's amounts, and tell whether an object is active.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using BankModule;
using GameScreenManagerModule.GameState;
using HudSystem;
using MarketModule;
using MarketOnlineModule;
using PurchasesModule;
using UnityEngine;
using WebViewModule;
using Xunit;

/// <summary>
/// The shop's jobs through the start and the stand-in game server: the money HUD, the market and its
/// mailbox, store purchases behind their gate, the wait screen and the web view.
/// </summary>
public class ShopTests : ServerTests
{
    private static string Text(string path)
    {
        // Returns null when nothing on screen matches the path, so one helper serves both absence
        // and text checks; a match is assumed to carry a UILabel.
        var found = HostUi.Find(path);
        return found == null ? null : found.GetComponent<UILabel>().text;
    }

    private static void Click(Boot boot, string name)
    {
        // On a failed click the message dumps the whole screen, and the two frames let the windows
        // opened by the click build their labels before the next assertion.
        Assert.True(HostUi.Click(name), name + " not on screen:\n" + HostUi.Screen());
        boot.Frames(2);
    }

    /// <summary>
    /// The money HUD's amount of crystals (2) or fuel (4), shown or not by the HUD state.
    /// </summary>
    private static string Money(int moneyType)
    {
        // The true argument includes inactive children, so the amounts can be read even while the
        // HUD state hides the widget.
        var widget = Shared.Get<NguiTools.NguiManager>().FullArea.MoneyContainer.GetComponentInChildren<CrystalWidgetHierarchy>(true);
        // Any money type other than 2 reads the fuel amount.
        return (moneyType == 2 ? widget.moneyAmount : widget.fuelAmount).amount.text;
    }

    private static bool Shown(string name)
    {
        var found = HostUi.Find(name);
        // An object that is missing and one that is present but inactive both count as not shown.
        return found != null && found.activeInHierarchy;
    }

    [Fact]
    public void TheMoneyHudShowsTheSyncedMoneyAndItsUpdates()
    {
        using (var boot = BootSynced<IMarketOnline>())
        {
            // The money checks start from the 25 crystals the synced boot leaves.
            Assert.Equal("25", Money(2));

            server_.Push("money_update", JsonNode.Parse("{\"money_update\": [{\"money_type\": 2, \"money\": 70}, {\"money_type\": 4, \"money\": 9}]}").AsObject());
            // One push carries both money types. The wait is only on fuel reaching 9, and crystals
            // are then expected at 70 already, so both entries of an update apply together.
            Assert.True(boot.FramesUntil(() => Money(4) == "9"), boot.Output);
            Assert.Equal("70", Money(2));

            // In a HUD state that shows the widget and allows its bank button (60), the button opens
            // the market's money section.
            Shared.Get<IHudStateSwitcher>().SwitchLow(0);
            // The widget's own label on screen agrees with the value read through the money
            // container.
            Assert.Equal("70", Text("UICrystalWidget/moneyAmount/amount"));
            Click(boot, "UICrystalWidget/button");
            // Lot6 is listed only in the money section, so its title proves the button opened that
            // section.
            Assert.Equal("1200 Crystals", Text("Lot6/title"));
            // With a lot's window in front of the market, the button brings the market forward, both open.
            Click(boot, "Lot6");
            Click(boot, "UICrystalWidget/button");
            // The second click does not open another market: the existing market becomes the front
            // window while the lot's window stays active behind it.
            Assert.True(GuiModuleHolder.Get<MarketWindow>().IsFront);
            Assert.True(Shown("UIOneMarketItemWindow"), HostUi.Screen());
        }
    }

    [Fact]
    public void TheShopButtonOpensTheMarketAndALotIsBoughtForInGameMoney()
    {
        using (var boot = BootSynced<IMarketOnline>())
        {
            Click(boot, "UIShopButton");
            // The market opens on a section that lists Lot3 at 10 crystals; Lot2 belongs to
            // another section and is not built until Section2 is chosen.
            Assert.Equal("Apple x5", Text("Lot3/title"));
            Assert.Equal("10 Crystals", Text("Lot3/price"));
            Assert.Null(HostUi.Find("Lot2"));
            Click(boot, "Section2");
            // Lots in Section2 are priced in a real currency, unlike Lot3.
            Assert.Equal("0.99 USD", Text("Lot2/price"));
            Assert.Equal("500 Crystals", Text("Lot5/title"));

            // Goes back to the section that holds Lot3 before opening the lot's window.
            Click(boot, "Section4");
            Click(boot, "Lot3");
            Click(boot, "UIOneMarketItemWindow/buyButton");
            // 25 crystals minus Lot3's price of 10 leaves 15, and waiting on that value covers the
            // round trip to the server.
            Assert.True(boot.FramesUntil(() => Money(2) == "15"), boot.Output);
            Assert.Contains("\"lot_id\":3,\"lot_count\":1,\"cmd\":\"buy_lot\"", serverLog_.ToString());
            Assert.Equal("Apple x5", Text("UIItemsReceivedToPostWindow/items"));
            // The bought lot goes to the mailbox rather than straight to the player, as the
            // received-to-post window reports.
            Assert.Equal(new[] { 3, 5 }, Shared.Get<MarketManager>().PostItems.Values.Select(item => item.Message.value));
        }
    }

    [Fact]
    public void WithoutEnoughMoneyTheSmallestPackThatCoversTheGapIsOffered()
    {
        using (var boot = BootSynced<IMarketOnline>())
        {
            // Opens lot 4's window straight from the market manager, without going through the
            // market screens.
            Shared.Get<MarketManager>().MarketItems.First(item => item.Entry.id == 4).OpenItemWindow(true);
            boot.Frames(2);
            Click(boot, "UIOneMarketItemWindow/buyButton");

            // The purchase stops on the client: the insufficient-money window offers a real-money
            // pack instead.
            Assert.True(Shown("UIInsufficientMoneyWindow"), HostUi.Screen());
            Assert.Equal("500 Crystals", Text("UIInsufficientMoneyWindow/title"));
            Assert.Equal("3.99 USD", Text("UIInsufficientMoneyWindow/price"));
            // Because nothing is sent, the log can be checked right after the click without
            // waiting.
            Assert.DoesNotContain("buy_lot", serverLog_.ToString());
        }
    }

    [Fact]
    public void AStorePurchaseInThisBuildOnlyTellsThePlayerAndSendsNothing()
    {
        using (var boot = BootSynced<IMarketOnline>())
        {
            // Lot 2 is one of the real-currency lots from Section2.
            Shared.Get<MarketManager>().MarketItems.First(item => item.Entry.id == 2).OpenItemWindow(false);
            boot.Frames(2);
            Click(boot, "UIOneMarketItemWindow/buyButton");
            // Five frames give any request a chance to go out before the log is checked for its
            // absence.
            boot.Frames(5);

            // In this build the purchase ends with an info message only: no maintenance or
            // purchase command is sent, and crystals stay at 25.
            Assert.Contains("Info: Purchases are off in the editor", boot.Output);
            Assert.DoesNotContain("maintenance", serverLog_.ToString());
            Assert.DoesNotContain("buy_inapp", serverLog_.ToString());
            Assert.Equal("25", Money(2));
        }
    }

    [Fact]
    public void BehindTheGateTheStoreAnswersUnpaidAndTheWaitScreenCloses()
    {
        using (var boot = BootSynced<IMarketOnline>())
        {
            var bank = Shared.Get<BankController>();
            var restart = Shared.Get<GameRestartOnFocusController>();
            // The store connection is started before the purchase. TryPurchase shows the wait
            // screen and sets the restart block at once, before any frame runs.
            Shared.Get<PurchasesManager>().TryConnectToMarket();
            bank.TryPurchase("crystals_100", 2, 1);
            Assert.True(Shown("UIWaitScreen"));
            Assert.True(restart.RestartBlocked);

            // The unpaid answer sends the maintenance command and no purchase command, and it
            // clears both the wait screen and the restart block; the balance is unchanged.
            Assert.True(boot.FramesUntil(() => !Shown("UIWaitScreen")), boot.Output);
            Assert.Contains("\"cmd\":\"maintenance\"", serverLog_.ToString());
            Assert.DoesNotContain("buy_inapp", serverLog_.ToString());
            Assert.False(restart.RestartBlocked);
            Assert.Equal("25", Money(2));

            // A pack the store does not list ends at once.
            bank.TryPurchase("crystals_unknown");
            // A product id the store does not list ends the attempt with a log line, and the wait
            // screen goes away.
            Assert.True(boot.FramesUntil(() => !Shown("UIWaitScreen") && boot.Output.Contains("crystals_unknown is not offered")), boot.Output);
        }
    }

    [Fact]
    public void AMailboxItemFromTheSyncIsShownAndTakenWhereTheInventoryHasRoom()
    {
        using (var boot = BootSynced<IMarketOnline>())
        {
            GuiModuleHolder.Get<MarketWindow>().OpenPostSection();
            boot.Frames(2);
            // Post item 40 comes from the boot's sync and holds three apples.
            Assert.Equal("x3", Text("Post40/count"));
            Assert.Equal("Apple", Text("Post40/title"));

            // This update fills slot 2 of 'p' and slot 1 of 'b'. Waiting until 'b' holds nine of
            // article 31 makes sure the update has applied before the mailbox item is clicked.
            server_.Push("slot_update", JsonNode.Parse("{\"slot_update\": [{\"slot_type\": \"p\", \"slot_num\": 2, \"artikul_id\": 20, \"count\": 1},"
                + " {\"slot_type\": \"b\", \"slot_num\": 1, \"artikul_id\": 31, \"count\": 9}]}").AsObject());
            Assert.True(boot.FramesUntil(() => Shared.Get<InventoryModule.InventoryRequirementUtils>().GetArticulCount('b', 31) == 9), boot.Output);
            Click(boot, "Post40");
            // The refusal is decided on the client: a top message is shown and no take command is
            // sent.
            Assert.Equal("Not enough free slots", Text("TopMessage/label"));
            Assert.DoesNotContain("mail_storage_take_items", serverLog_.ToString());

            // Clearing slot 1 of 'b' (article 0, count 0) frees the room the take needs.
            server_.Push("slot_update", JsonNode.Parse("{\"slot_update\": [{\"slot_type\": \"b\", \"slot_num\": 1, \"artikul_id\": 0, \"count\": 0}]}").AsObject());
            Assert.True(boot.FramesUntil(() => Shared.Get<InventoryModule.InventoryRequirementUtils>().GetArticulCount('b', 31) == 0), boot.Output);
            Click(boot, "Post40");
            // Taking sends the mailbox item's id, 1, and empties PostItems; the three items then
            // show up under 'p' as article 40.
            Assert.True(boot.FramesUntil(() => Shared.Get<MarketManager>().PostItems.Count == 0), boot.Output);
            Assert.Contains("\"item_ids\":[1],\"cmd\":\"mail_storage_take_items\"", serverLog_.ToString());
            Assert.True(boot.FramesUntil(() => Shared.Get<InventoryModule.InventoryRequirementUtils>().GetArticulCount('p', 40) == 3), boot.Output);
        }
    }

    [Fact]
    public void TheWaitScreenClosesItselfAfterItsTimeAndRunsItsCallback()
    {
        using (var boot = BootSynced<IMarketOnline>())
        {
            var waitScreen = Shared.Get<WaitScreenManager>();
            var called = 0;
            // Shows the wait screen for 2 seconds with a callback that counts its calls.
            waitScreen.Show(true, 2f, () => called++);
            boot.Frames(2);
            Assert.True(Shown("UIWaitScreen"));
            Assert.Equal("Wait please", Text("UIWaitScreen/title"));
            // The 2 seconds end between the 30-frame and the 45-frame waits; at the end the screen
            // is closed and the callback has run exactly once.
            boot.Frames(30);
            Assert.True(Shown("UIWaitScreen"));
            boot.Frames(45);
            Assert.False(Shown("UIWaitScreen"));
            Assert.Equal(1, called);

            // Hiding it early drops the callback.
            waitScreen.Show(true, 1f, () => called++);
            // Hiding the screen right after showing it cancels the pending close, so the count
            // does not change during the 60 frames.
            waitScreen.Show(false);
            boot.Frames(60);
            Assert.Equal(1, called);
        }
    }

    [Fact]
    public void AUrlGoesToTheBrowserOffMobileAndToTheWebViewOnAMobileBuild()
    {
        // A plain Boot without the server is enough here, because opening a URL needs no sync.
        using (var boot = new Boot())
        {
            WebViewHandler.TryOpenURL("https://example.org/help");
            // With the default editor flags the URL goes to the engine's browser call.
            Assert.Equal("https://example.org/help", EngineHost.OpenedUrl);

            try
            {
                // Switched to a mobile build, the URL is loaded into the single UniWebView found
                // on a root object, and the browser's last URL stays as it was.
                CompileConstants.EDITOR = false;
                CompileConstants.MOBILE = true;
                WebViewHandler.TryOpenURL("https://example.org/news");
                var view = EngineHost.RootObjects.Select(root => root.GetComponent<UniWebView>()).Single(component => component != null);
                Assert.Equal("https://example.org/news", view.Url);
                Assert.Equal("https://example.org/help", EngineHost.OpenedUrl);
            }
            finally
            {
                // The flags are static, so finally restores the editor defaults even when an
                // assertion fails and leaves other tests unaffected.
                CompileConstants.EDITOR = true;
                CompileConstants.MOBILE = false;
            }
        }
    }
}
