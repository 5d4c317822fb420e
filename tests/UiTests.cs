/*
 * Exercises the UI through the start. Most tests use a plain Boot, while the match and trip tests
 * boot on the server. Tests click by screen path through HostUi, press keys through EngineHost's
 * key state, and check WindowsManager, the player input flag, the HUD state and the options.
 * Options persist in PlayerPrefs and are read back by a second Boot, so those tests clear the
 * prefs before and after.
 */
using System.Collections.Generic;
using FpsModule;
using GameNotificationsModule;
using GameOptionsModule;
using HudSystem;
using InGameMenuModule;
using MyPlayerInput;
using PlayersRatingsTableModule;
using PopUpModule;
using SocialViewModule;
using SolleTo.Sounds;
using SoundsModule;
using SplashesModule;
using UnityEngine;
using WindowsModule;
using WorldMapModule;
using Xunit;

/// <summary>
/// The UI's jobs through the start: the HUD, the game's windows as a player opens them, and the ways
/// out of a match and a trip (on the stand-in server); then the rules they rest on.
/// </summary>
public class UiTests : ServerTests
{
    private static void PressKey(Boot boot, KeyCode key)
    {
        // Holds the key for one frame and releases it for the next, so a handler reading the key
        // in a frame sees one press.
        EngineHost.SetKey(key, true);
        boot.Frames(1);
        EngineHost.SetKey(key, false);
        boot.Frames(1);
    }

    [Fact]
    public void UiRootIsBuiltAndHudPartsFollowTheGameHudStateByTheShippedMatrix()
    {
        using (var boot = new Boot())
        {
            // The screen dump starts at UIRoot, the root of the built UI.
            Assert.StartsWith("UIRoot", HostUi.Screen());
            Assert.Contains("UIMenuButton [settings_icon]", HostUi.Screen());

            var model = Shared.Get<GameModel>();
            // Setting the HUD state shows or hides HUD parts without waiting a frame: state 1
            // shows the social button and state 3 hides it.
            model.CurrentGameHudState = 1;
            Assert.Contains("SocialButtonHud [social_icon]", HostUi.Screen());
            model.CurrentGameHudState = 3;
            Assert.DoesNotContain("SocialButtonHud", HostUi.Screen());
        }
    }

    [Fact]
    public void WindowsStackInFrontCloseByButtonAndEscapeAndTurnInputOff()
    {
        using (var boot = new Boot())
        {
            var manager = Shared.Get<WindowsManager>();
            var input = Shared.Get<MyPlayerInputModel>();
            var menu = Shared.Get<SimpleInGameMenuManager>().menu;
            // The menu opens, and the social button then opens the social window over it.
            Assert.True(HostUi.Click("UIMenuButton"));
            Assert.True(HostUi.Click("SocialButtonHud"));
            boot.Frames(15);

            var social = Assert.IsType<SocialWindow>(manager.FrontWindow);
            Assert.True(menu.Visible && social.IsFront && !menu.IsFront);
            // The menu stays visible behind the front window, on a lower panel depth and scaled to
            // 0.8.
            Assert.True(menu.Hierarchy.panel.depth < social.Hierarchy.panel.depth);
            Assert.Equal(0.8f, menu.Hierarchy.panel.transform.localScale.x, 3);
            // While a window is open, input from the UI is off.
            Assert.False(input.EnabledByUi);

            // Closing the social window makes the menu the front window again and deactivates the
            // social window's container.
            Assert.True(HostUi.Click("backButtonHolder/UICloseButton"));
            boot.Frames(15);
            Assert.Same(menu, manager.FrontWindow);
            Assert.False(social.Conteiner.activeSelf);

            var missClicks = 0;
            menu.MissClick += () => missClicks++;
            // A click on the blur area outside the menu raises MissClick once.
            Assert.True(HostUi.Click("fakeBlurbutton"));
            Assert.Equal(1, missClicks);

            // Escape closes the last window, and input comes back.
            PressKey(boot, KeyCode.Escape);
            Assert.False(manager.AnyWindowIsOpen);
            Assert.True(input.EnabledByUi);
        }
    }

    [Fact]
    public void AfterLeavingTheMatchTheIslandsHudIsBackWithTheInputAndEscapeOpensNothing()
    {
        // The match is set before the boot so the server runs it from the start.
        server_.Match = new GameServer.Match(2, 7, 300, 30);
        using (var boot = BootOnServer())
        {
            Assert.True(boot.FramesUntil(() => HostUi.Screen().Contains("timeValueLabel \"Time left: ")), HostUi.Screen());
            server_.Match.Finish();
            // Finishing the match brings up the reward screen; its right button takes the reward
            // and leads to the suggested map screen, whose left button leads back.
            Assert.True(boot.FramesUntil(() => HostUi.Screen().Contains("Take reward")), HostUi.Screen());
            Assert.True(HostUi.Click("right/UIMediumWideButton"));
            Assert.True(boot.FramesUntil(() => HostUi.Screen().Contains("SuggestedMapWidget")), HostUi.Screen());
            Assert.True(HostUi.Click("left/UIMediumWideButton"));
            // The way back is complete when the ratings table is gone, the world map HUD is
            // registered and the level is loaded.
            Assert.True(boot.FramesUntil(() => !Shared.TryGet(out PlayersRatingsTableController table) && Shared.TryGet(out WorldMapHudController hud) && Shared.Get<GameModel>().levelLoaded), boot.Output);

            var manager = Shared.Get<WindowsManager>();
            // Back on the island no window is left open, input is on, the social button shows, and
            // Escape opens nothing and logs no failed lookup.
            Assert.False(manager.AnyWindowIsOpen);
            Assert.True(Shared.Get<MyPlayerInputModel>().EnabledByUi);
            Assert.Contains("SocialButtonHud [social_icon]", HostUi.Screen());
            PressKey(boot, KeyCode.Escape);
            Assert.False(manager.AnyWindowIsOpen);
            Assert.DoesNotContain("not found", boot.Output);
        }
    }

    [Fact]
    public void AfterATripFromTheWorldMapOpenedOverTheMenuNeitherStaysOpen()
    {
        using (var boot = BootOnServer())
        {
            Assert.True(boot.FramesUntil(() => Shared.TryGet(out WorldMapHudController hud) && Shared.Get<GameModel>().levelLoaded), boot.Output);
            Assert.True(HostUi.Click("UIMenuButton"));
            // Opens the world map from the menu and travels through the icon's instant button;
            // arrival means map 2 is current, the HUD is back and the level has loaded.
            Assert.True(HostUi.Click("WorldMapButton"));
            boot.Frames(5);
            Assert.True(HostUi.Click("WorldMapIcon [4]Arena gate/button"));
            Assert.True(HostUi.Click("instantButton"));
            Assert.True(boot.FramesUntil(() => Shared.Get<LocationModel>().MapId == 2 && Shared.TryGet(out WorldMapHudController hud) && Shared.Get<GameModel>().levelLoaded), boot.Output);

            // Within 30 frames neither the menu nor the world map is still open.
            Assert.True(boot.FramesUntil(() => !Shared.Get<WindowsManager>().AnyWindowIsOpen, 30));
            Assert.True(Shared.Get<MyPlayerInputModel>().EnabledByUi);

            // One health widget and one cast bar for the game, the health following this location's player.
            Assert.True(boot.FramesUntil(() => boot.Output.Contains("Map 2 loaded")), boot.Output);
            var area = Shared.Get<NguiTools.NguiManager>().FullArea;
            // After the trip the HUD containers hold one child each, so the new location did not
            // add a second widget; setting health to 50 moves the slider to half.
            Assert.Equal((1, 1), (area.PlayerInfoContainer.transform.childCount, area.CastBarContainer.transform.childCount));
            Shared.Get<PlayerModule.MyPlayer.MyPlayerModel>().model.SetHealth(PlayerModule.HealthChangeReason.ServerSync, 50, 0);
            Assert.Equal(0.5f, HostUi.Find("UIPlayerHealthWidget").GetComponent<PlayerHealthWidgetHierarchy>().healthSlider.value);
        }
    }

    [Fact]
    public void TopMessageShowsItsTextUnderTheTopLabelAndHidesAfterItsTimeout()
    {
        using (var boot = new Boot())
        {
            // A one-second message is still up after 30 frames and gone after 45 more.
            Shared.Get<TopMessageController>().ShowMessage("Dig deeper", 1f);
            boot.Frames(30);
            var screen = HostUi.Screen();
            Assert.Contains("TopCenterLabel", screen);
            Assert.Contains("label \"Dig deeper\"", screen);

            boot.Frames(45);
            Assert.DoesNotContain("Dig deeper", HostUi.Screen());
        }
    }

    [Fact]
    public void MenuButtonTogglesTheMenuWhoseEntriesFollowTheirOptionsStates()
    {
        using (var boot = new Boot())
        {
            var menu = Shared.Get<SimpleInGameMenuManager>().menu;
            Assert.True(HostUi.Click("UIMenuButton"));
            boot.Frames(15);
            Assert.True(menu.Visible);
            Assert.Contains("Option24 \"Go home\"", HostUi.Screen());
            var home = HostUi.Find("Option24").GetComponent<UIButton>();
            Assert.True(home.enabled);

            // The Prime game state closes the menu and disables the Go home entry, and the same
            // button object reports that.
            Shared.Get<GameModel>().CurrentGameStateType = GameStateType.Prime;
            boot.Frames(15);
            Assert.False(menu.Visible);
            Assert.False(home.enabled);

            // Reopening shows the menu and its entry again; a second click closes it.
            HostUi.Click("UIMenuButton");
            boot.Frames(15);
            Assert.True(menu.Visible);
            Assert.Contains("Option24 \"Go home\"", HostUi.Screen());
            HostUi.Click("UIMenuButton");
            boot.Frames(15);
            Assert.False(menu.Visible);
        }
    }

    [Fact]
    public void SwitchingAnOptionCallsItsHandlersKeepsItOverARestartAndOption33ShowsTheFps()
    {
        try
        {
            using (var boot = new Boot(PlayerPrefs.DeleteAll))
            {
                var crosshair = new List<bool>();
                // The handler records every value given to the crosshair option.
                Shared.Get<GameOptionsController>().AddHandler(GameOptionsType.CROSSHAIR, crosshair.Add);
                Assert.DoesNotContain("FPSDisplay", HostUi.Screen());

                HostUi.Click("UIMenuButton");
                boot.Frames(15);
                HostUi.Click("Option33");
                HostUi.Click("Option32");
                boot.Frames(40);
                // After the clicks the crosshair handler has received true and then false, and the
                // FPS display is on screen.
                Assert.Equal(new[] { true, false }, crosshair);
                Assert.Contains("Option33 \"Show FPS: On\"", HostUi.Screen());
                Assert.Contains("FPSDisplay \"", HostUi.Screen());
            }
            // A second boot without clearing the prefs reads the saved options, with 33 on and 32
            // off.
            using (var boot = new Boot())
            {
                Assert.True(GameOptionsContentMap.PlayerSetups[33].BoolValue);
                Assert.False(GameOptionsContentMap.PlayerSetups[32].BoolValue);
                boot.Frames(40);
                Assert.Contains("FPS\"", HostUi.Screen());
            }
        }
        finally
        {
            // Clears and saves the prefs even after a failed assertion, so the next test starts
            // from defaults.
            PlayerPrefs.DeleteAll();
            PlayerPrefs.Save();
        }
    }

    [Fact]
    public void NumericOptionsStepFromTheMenuWithinTheirRangeKeepOverARestartAndTheMenuOpensWithFreshLabels()
    {
        try
        {
            using (var boot = new Boot(PlayerPrefs.DeleteAll))
            {
                HostUi.Click("UIMenuButton");
                boot.Frames(15);
                // Four presses of More bring camera distance to 6 and one press of Less brings
                // touch sensitivity to 4; the camera and mobile input take the new values at once,
                // sensitivity 4 giving 0.26.
                for (var i = 0; i < 4; i++)
                {
                    Assert.True(HostUi.Click("Option28/More"));
                }
                Assert.True(HostUi.Click("Option19/Less"));
                Assert.Contains("Option28 \"Camera distance: 6\"", HostUi.Screen());
                Assert.Contains("Option19 \"Touch sensitivity: 4\"", HostUi.Screen());
                Assert.Equal(6f, Shared.Get<PlayerCameraModule.PlayerCameraManager>().TargetDistance);
                Assert.Equal(0.26f, Shared.Get<SolleTo.Infrastructure.InputManager>().MobileInput.touchSensitivity, 3);

                // Closes the menu, changes option 31 from code, and reopens the menu; the label
                // shows the new value because the labels are rebuilt on opening.
                HostUi.Click("UIMenuButton");
                boot.Frames(15);
                Shared.Get<GameOptionsController>().SetValue(31, false);
                HostUi.Click("UIMenuButton");
                boot.Frames(15);
                Assert.Contains("Option31 \"Third-person camera: Off\"", HostUi.Screen());
            }
            using (var boot = new Boot())
            {
                // The stepped values were saved and are read back by the next boot.
                Assert.Equal((6f, 4f), (GameOptionsContentMap.PlayerSetups[28].NumberValue, GameOptionsContentMap.PlayerSetups[19].NumberValue));
            }
        }
        finally
        {
            PlayerPrefs.DeleteAll();
            PlayerPrefs.Save();
        }
    }

    [Fact]
    public void NotificationBadgeShowsTheCountAboveTheSnapValue()
    {
        using (var boot = new Boot())
        {
            Shared.Get<GameModel>().CurrentGameHudState = 1;
            var notification = Shared.Get<GameNotificationsManager>().Get(11);
            // The badge shows Value minus SnapValue, so 5 - 2 shows 3; at 5 - 5 the badge is
            // removed.
            notification.Value = 5;
            notification.SnapValue = 2;
            Assert.Equal("3", HostUi.Find("SocialButtonHud/notificationContainer/FUINotification/label").GetComponent<UILabel>().text);

            notification.SnapValue = 5;
            Assert.Null(HostUi.Find("SocialButtonHud/notificationContainer/FUINotification"));
        }
    }

    [Fact]
    public void SoundRequestsReachTheAudioWithTheSoundsTheTableNames()
    {
        using (var boot = new Boot())
        {
            // Initialises the Location context so the sounds can play.
            Shared.Controller.InitContexts((int) GameContext.Location);
            // Sound 1 is ui_click, and the sound group 5 gives chat_voice_1 here.
            var click = SoundProvider.PlaySingleSound2D(1);
            var voice = SoundProvider.PlayGroupSound3D(new Vector3(1f, 2f, 3f), 5);

            Assert.Equal("ui_click", click.Sound.file);
            Assert.True(click.Is2D && click.IsPlaying);
            Assert.Equal("chat_voice_1", voice.Sound.file);
            Assert.Equal(new Vector3(1f, 2f, 3f), voice.Position);
            // The 3D sound plays from an AudioSource under Sounds, fully spatial.
            var source = HostUi.Find("Sounds/Sound chat_voice_1").GetComponent<AudioSource>();
            Assert.True(source.isPlaying);
            Assert.Equal("chat_voice_1", source.clip.name);
            Assert.Equal(1f, source.spatialBlend);

            // After 20 frames the click has ended while the voice still plays.
            boot.Frames(20);
            Assert.False(click.IsPlaying);
            Assert.True(voice.IsPlaying);
        }
    }

    [Fact]
    public void TheHighestLayerWithAStateWinsSoTheSplashHidesTheHudAndAWindowItsOwnState()
    {
        using (var boot = new Boot())
        {
            Shared.Get<GameModel>().CurrentGameHudState = 1;
            // Opening the social window switches the HUD to state 15, which hides the social
            // button; closing the window restores it.
            Assert.True(HostUi.Click("SocialButtonHud"));
            Assert.Equal(15, Shared.Get<IHudStateSwitcher>().SelectedType);
            Assert.Null(HostUi.Find("SocialButtonHud"));
            Assert.True(HostUi.Click("backButtonHolder/UICloseButton"));
            Assert.NotNull(HostUi.Find("SocialButtonHud"));

            // A visible splash screen takes over with state 100500 and hides the button again.
            Shared.Get<SplashScreenModel>().Visible = true;
            Assert.Equal(100500, Shared.Get<IHudStateSwitcher>().SelectedType);
            Assert.Null(HostUi.Find("SocialButtonHud"));
        }
    }

    [Fact]
    public void TheSharedCloseButtonShowsOnlyForAClosableFrontWindow()
    {
        using (var boot = new Boot())
        {
            // With no window open there is no shared close button. The menu shows it, turning off
            // EnableCloseButton hides it, and the social window in front hides it too.
            Assert.Null(HostUi.Find("closeButtonPanel/UICloseButton"));
            Assert.True(HostUi.Click("UIMenuButton"));
            Assert.NotNull(HostUi.Find("closeButtonPanel/UICloseButton"));
            var menu = Shared.Get<SimpleInGameMenuManager>().menu;
            menu.Hierarchy.EnableCloseButton = false;
            Assert.Null(HostUi.Find("closeButtonPanel/UICloseButton"));
            menu.Hierarchy.EnableCloseButton = true;
            Assert.True(HostUi.Click("SocialButtonHud"));
            Assert.Null(HostUi.Find("closeButtonPanel/UICloseButton"));
        }
    }
}
