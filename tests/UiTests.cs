using System.Collections.Generic;
using DebugUtils;
using FpsModule;
using GameNotificationsModule;
using GameOptionsModule;
using HudSystem;
using InGameMenuModule;
using MyPlayerInput;
using NguiTools;
using PopUpModule;
using SolleTo.Sounds;
using SolleTo.Utils;
using SoundsModule;
using SplashesModule;
using UnityEngine;
using WindowsModule;
using Xunit;

public class UiTests
{
    /// <summary>
    /// A plain window for the tests: the frame with one labelled widget as content.
    /// </summary>
    private class TestWindow : GameWindow
    {
        public TestWindow(string title, bool closable = true) : base(closable)
        {
            var content = new GameObject(title, typeof(UILabel));
            content.GetComponent<UILabel>().text = title;
            SetContent(content.transform);
        }
    }

    private static void PressKey(Boot boot, KeyCode key)
    {
        EngineHost.SetKey(key, true);
        boot.Frames(1);
        EngineHost.SetKey(key, false);
        boot.Frames(1);
    }

    private static GameObject RegisterHudPart(int hudId)
    {
        var part = new GameObject("HudPart" + hudId, typeof(UISprite));
        part.GetComponent<UISprite>().spriteName = "part";
        part.transform.SetParent(Shared.Get<NguiManager>().SafeArea.transform, false);
        Shared.Get<IHudStateSwitcher>().Register(hudId, part);
        return part;
    }

    [Fact]
    public void UiRootIsBuiltAndHudPartsFollowTheGameHudStateByTheShippedMatrix()
    {
        using (var boot = new Boot())
        {
            Assert.StartsWith("UIRoot", HostUi.Screen());
            Assert.Contains("UIMenuButton [settings_icon]", HostUi.Screen());

            var social = RegisterHudPart(SocialViewUiElements.SOCIAL_BUTTON);
            var model = Shared.Get<GameModel>();
            model.CurrentGameHudState = 1;
            Assert.True(social.activeSelf);
            Assert.Contains("HudPart98 [part]", HostUi.Screen());
            model.CurrentGameHudState = 3;
            Assert.False(social.activeSelf);
            Assert.DoesNotContain("HudPart98", HostUi.Screen());
        }
    }

    [Fact]
    public void WindowsStackInFrontCloseByButtonAndEscapeAndTurnInputOff()
    {
        using (var boot = new Boot())
        {
            var manager = Shared.Get<WindowsManager>();
            var input = Shared.Get<MyPlayerInputModel>();
            var first = new TestWindow("First");
            var second = new TestWindow("Second");
            manager.ToggleWindow(first);
            manager.ToggleWindow(second);
            boot.Frames(15);

            Assert.Same(second, manager.FrontWindow);
            Assert.True(first.Visible && second.IsFront && !first.IsFront);
            Assert.True(first.Hierarchy.panel.depth < second.Hierarchy.panel.depth);
            Assert.Equal(0.8f, first.Hierarchy.panel.transform.localScale.x, 3);
            Assert.False(input.EnabledByUi);

            Assert.True(HostUi.Click("UICloseButton"));
            boot.Frames(15);
            Assert.Same(first, manager.FrontWindow);
            Assert.False(second.Conteiner.activeSelf);

            var missClicks = 0;
            first.MissClick += () => missClicks++;
            Assert.True(HostUi.Click("fakeBlurbutton"));
            Assert.Equal(1, missClicks);

            PressKey(boot, KeyCode.Escape);
            Assert.False(manager.AnyWindowIsOpen);
            Assert.True(input.EnabledByUi);
        }
    }

    [Fact]
    public void TopMessageShowsItsTextUnderTheTopLabelAndHidesAfterItsTimeout()
    {
        using (var boot = new Boot())
        {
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
            Assert.Contains("Option24 \"UI_Option_GoHome\"", HostUi.Screen());
            var home = HostUi.Find("Option24").GetComponent<UIButton>();
            Assert.True(home.enabled);

            Shared.Get<GameModel>().CurrentGameStateType = GameStateType.Prime;
            boot.Frames(15);
            Assert.False(menu.Visible);
            Assert.False(home.enabled);

            HostUi.Click("UIMenuButton");
            boot.Frames(15);
            Assert.True(menu.Visible);
            Assert.Contains("Option24 \"UI_Option_GoHome\"", HostUi.Screen());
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
                Shared.Get<GameOptionsController>().AddHandler(GameOptionsType.CROSSHAIR, crosshair.Add);
                Assert.DoesNotContain("FPSDisplay", HostUi.Screen());

                HostUi.Click("UIMenuButton");
                boot.Frames(15);
                HostUi.Click("Option33");
                HostUi.Click("Option32");
                boot.Frames(40);
                Assert.Equal(new[] { true, false }, crosshair);
                Assert.Contains("Option33 \"UI_Option_ShowFps: On\"", HostUi.Screen());
                Assert.Contains("FPSDisplay \"", HostUi.Screen());
            }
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
                for (var i = 0; i < 4; i++)
                {
                    Assert.True(HostUi.Click("Option28/More"));
                }
                Assert.True(HostUi.Click("Option19/Less"));
                Assert.Contains("Option28 \"UI_Option_CameraDistance: 6\"", HostUi.Screen());
                Assert.Contains("Option19 \"UI_Option_TouchSensitivity: 4\"", HostUi.Screen());
                Assert.Equal(6f, Shared.Get<PlayerCameraModule.PlayerCameraManager>().TargetDistance);
                Assert.Equal(0.26f, Shared.Get<SolleTo.Infrastructure.InputManager>().MobileInput.touchSensitivity, 3);

                HostUi.Click("UIMenuButton");
                boot.Frames(15);
                Shared.Get<GameOptionsController>().SetValue(31, false);
                HostUi.Click("UIMenuButton");
                boot.Frames(15);
                Assert.Contains("Option31 \"UI_Option_ThirdPersonCamera: Off\"", HostUi.Screen());
            }
            using (var boot = new Boot())
            {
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
    public void DebugButtonAppearsOnTheDebugPanelAndItsHotkeyRunsItsAction()
    {
        using (var boot = new Boot())
        {
            var runs = 0;
            Shared.Get<DebugButtonsManager>().Add("Reset view", KeyCode.Y, () => runs++);
            Shared.Get<DebugGuiController>().ToggleVisibility();
            boot.Frames(2);
            Assert.Contains("LeftSideGrid", HostUi.Screen());
            Assert.Contains("UIMenuButtonGreen \"Reset view (Y)\"", HostUi.Screen());

            PressKey(boot, KeyCode.Y);
            Assert.Equal(1, runs);
            HostUi.Click("LeftSideGrid/UIMenuButtonGreen");
            Assert.Equal(2, runs);
        }
    }

    [Fact]
    public void NotificationBadgeShowsTheCountAboveTheSnapValue()
    {
        using (var boot = new Boot())
        {
            var notification = Shared.Get<GameNotificationsManager>().Get(2);
            var widget = new NotificationWidget(Shared.Get<NguiManager>().FullArea.TopRightContainer, notification);
            notification.Value = 5;
            notification.SnapValue = 2;
            Assert.Contains("FUINotification", HostUi.Screen());
            Assert.Contains("label \"3\"", HostUi.Screen());

            notification.SnapValue = 5;
            Assert.DoesNotContain("FUINotification", HostUi.Screen());
            widget.Dispose();
        }
    }

    [Fact]
    public void SoundRequestsReachTheAudioWithTheSoundsTheTableNames()
    {
        using (var boot = new Boot())
        {
            Shared.Controller.InitContexts((int) GameContext.Location);
            var click = SoundProvider.PlaySingleSound2D(1);
            var voice = SoundProvider.PlayGroupSound3D(new Vector3(1f, 2f, 3f), 5);

            Assert.Equal("ui_click", click.Sound.file);
            Assert.True(click.Is2D && click.IsPlaying);
            Assert.Equal("chat_voice_1", voice.Sound.file);
            Assert.Equal(new Vector3(1f, 2f, 3f), voice.Position);
            var source = HostUi.Find("Sounds/Sound chat_voice_1").GetComponent<AudioSource>();
            Assert.True(source.isPlaying);
            Assert.Equal("chat_voice_1", source.clip.name);
            Assert.Equal(1f, source.spatialBlend);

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
            var part = RegisterHudPart(0);
            var model = Shared.Get<GameModel>();
            model.CurrentGameHudState = 1;
            Assert.True(part.activeSelf);

            var window = new TestWindow("Stats") { HudState = 4 };
            Shared.Get<WindowsManager>().ToggleWindow(window);
            Assert.Equal(4, Shared.Get<IHudStateSwitcher>().SelectedType);
            Assert.False(part.activeSelf);
            Shared.Get<WindowsManager>().ToggleWindow(window);
            Assert.True(part.activeSelf);

            Shared.Get<SplashScreenModel>().Visible = true;
            Assert.Equal(100500, Shared.Get<IHudStateSwitcher>().SelectedType);
            Assert.False(part.activeSelf);
        }
    }

    [Fact]
    public void TheSharedCloseButtonShowsOnlyForAClosableFrontWindow()
    {
        using (var boot = new Boot())
        {
            var manager = Shared.Get<WindowsManager>();
            Assert.Null(HostUi.Find("UICloseButton"));
            var fixedWindow = new TestWindow("Fixed", closable: false);
            manager.ToggleWindow(fixedWindow);
            Assert.Null(HostUi.Find("UICloseButton"));
            var closable = new TestWindow("Closable");
            manager.ToggleWindow(closable);
            Assert.NotNull(HostUi.Find("UICloseButton"));
            closable.Hierarchy.EnableCloseButton = false;
            Assert.Null(HostUi.Find("UICloseButton"));
        }
    }

    [Fact]
    public void AWindowOfTheSameExclusiveGroupReplacesTheFrontOne()
    {
        using (var boot = new Boot())
        {
            var manager = Shared.Get<WindowsManager>();
            var inventory = new TestWindow("Inventory") { ExclusiveGroup = UISort.INVENTORY_GROUP };
            var storage = new TestWindow("Storage") { ExclusiveGroup = UISort.INVENTORY_GROUP };
            manager.ToggleWindow(inventory);
            manager.ToggleWindow(storage);
            Assert.False(inventory.Visible);
            Assert.Same(storage, manager.FrontWindow);
            manager.ToggleWindow(storage);
            Assert.False(manager.AnyWindowIsOpen);
        }
    }
}
