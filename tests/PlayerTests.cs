/*
 * Boots the game, mostly on the test server, and drives the local player from outside. Mouse
 * presses, keys, HUD OnPress messages and option values go in. The actions InteractiveInputModel
 * reports, the player model's fields, the camera and the screen labels come out. The helpers turn
 * each press and release into fixed frame counts and collect the reported actions as a
 * space-joined string that empties on each read. Dispose clears PlayerPrefs so options and
 * developer settings set in one test do not reach the next boot.
 */
using System;
using System.IO;
using System.Text.Json.Nodes;
using GameOptionsModule;
using GraphicsLoaderModule;
using InteractiveInputModule;
using InventoryModule;
using MyPlayerInput;
using PlayerCameraModule;
using PlayerModule;
using PlayerModule.MyPlayer;
using SolleTo.Infrastructure;
using SplashesModule;
using UnityEngine;
using Xunit;

/// <summary>
/// The player's jobs through the start: the models the server fills, the input rules, the controls
/// HUD, the camera and the input settings; then the rules they rest on.
/// </summary>
public class PlayerTests : ServerTests
{
    /// <summary>
    /// These are the artikul ids the content gives: 10 is the Pistol, 20 the Pickaxe and 40 the
    /// Apple, matching titles the other tests read.
    /// </summary>
    private const int PISTOL = 10, PICKAXE = 20, BLOCK = 30, APPLE = 40;

    public override void Dispose()
    {
        // The base is disposed first; then the prefs are cleared and saved, so the next boot reads
        // none of them.
        base.Dispose();
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
    }

    [Fact]
    public void MyPlayerAndTheOthersComeFromTheServerWithBodies()
    {
        using (var boot = BootSynced<PlayerModelsHolder>())
        {
            var me = Shared.Get<MyPlayerModel>().model;
            // A tuple checks the synced identity, health, armor and item in hand of the player p1
            // in one assertion.
            Assert.Equal(("p1", "Player1", 100, 0, PISTOL), (me.persId, me.nickname, me.HealthCurrent, me.ArmorCurrent, me.SelectedArtikul));
            Assert.Equal(3, me.experience.Level);
            // The body is already instantiated and carries a BoxCollider, which is what hits and
            // auto-aim test against.
            Assert.Equal(LoadingStatus.Instantiated, me.graphics.BodyModel.Status);
            Assert.NotNull(me.graphics.BodyModel.Instance.GetComponentInChildren<BoxCollider>());

            var holder = Shared.Get<PlayerModelsHolder>();
            // A player_in push adds p7 with its own position, health, armor and item in hand.
            server_.Push("player_in", JsonNode.Parse("""{"pers_id": "p7", "nickname": "Ann", "position": {"x": 4, "y": 1, "z": -2}, "health": 80, "armor": 5, "selected_artikul": 20}""").AsObject());
            Assert.True(boot.FramesUntil(() => holder.Models.ContainsKey("p7")), boot.Output);
            var ann = holder.Models["p7"];
            Assert.Equal(("Ann", new Vector3(4, 1, -2), 80, 5, PICKAXE), (ann.nickname, ann.Position, ann.HealthCurrent, ann.ArmorCurrent, ann.SelectedArtikul));
            // The graphics root stands at the pushed position as soon as the model exists.
            Assert.Equal(new Vector3(4, 1, -2), ann.graphics.Instance.transform.position);
            var body = ann.graphics.BodyModel.Instance;
            // The body is kept so its destruction can be seen after the exit; == is used because
            // of Unity's null equality for destroyed objects.
            Assert.True(body != null);

            server_.Push("player_exit", JsonNode.Parse("""{"pers_id": "p7"}""").AsObject());
            Assert.True(boot.FramesUntil(() => !holder.Models.ContainsKey("p7")), boot.Output);
            // One more frame lets the destroyed body read as null.
            boot.Frames(1);
            Assert.True(body == null);
            // The exit removed only p7: p1 is still the same model instance.
            Assert.Same(me, holder.Models["p1"]);
        }
    }

    [Fact]
    public void TapsHoldsButtonsAndKeysGiveTheActionTheRulesChooseForTheItemInHandAndWhatItLooksAt()
    {
        using (var boot = BootSynced<PlayerModelsHolder>())
        {
            var me = Shared.Get<MyPlayerModel>();
            // Looking at voxels needs the loaded level, so the wait comes before any input.
            Assert.True(boot.FramesUntil(() => Shared.Get<GameModel>().levelLoaded), boot.Output);
            // Recording starts before the first input, so every action below is caught.
            var actions = Record(boot);

            // At the spawn the player faces the gate and looks at no voxel within reach.
            me.model.SelectedArtikul = PICKAXE;
            // Half a second with the pickaxe and no voxel in reach produces no action at all.
            Touch(boot, 0.5f);
            Assert.Equal("", actions());
            // Of the two apple taps, out of combat and in combat, only one yields an action: the
            // string below starts with a single Activate Idle.
            me.model.SelectedArtikul = APPLE;
            Tap(boot);
            me.model.combat.InCombat = true;
            Tap(boot);
            me.model.combat.InCombat = false;

            // Before the glass window (x 70, z 60), which the crosshair rests on.
            me.model.Position = new Vector3(70.5f, 33f, 57.5f);
            // Two frames let the look-at target update for the new position.
            boot.Frames(2);
            me.model.SelectedArtikul = PICKAXE;
            Touch(boot, 0.5f);
            CraftyVoxelEngine.Voxel voxel;
            // After the half-second pickaxe touch, the window's voxel at (70, 34, 60) reads 0.
            Assert.True(Shared.Get<CraftyVoxelEngine.VoxelEngine>().core.GetVoxel(new VoxelKey(70, 34, 60), out voxel));
            Assert.Equal(0, voxel.Value);
            me.model.SelectedArtikul = BLOCK;
            Tap(boot);
            // Each action is followed by Idle as the input ends, in the order the inputs were
            // given.
            Assert.Equal("Activate Idle Dig Idle Build Idle", actions());

            me.model.SelectedArtikul = PISTOL;
            var hud = ShowControls();
            // The HUD action button sets UiAction to 1 while held and back to 0 eight frames after
            // release.
            hud.actionButton.SendMessage("OnPress", true);
            boot.Frames(3);
            Assert.Equal(1, me.UiAction);
            hud.actionButton.SendMessage("OnPress", false);
            boot.Frames(8);
            Assert.Equal(0, me.UiAction);
            // The V key gives the same Attack Idle pair as the held button.
            PressKey(boot, KeyCode.V);
            Assert.Equal("Attack Idle Attack Idle", actions());
        }
    }

    [Fact]
    public void TheControlsHudShowsAimAndReloadForTheWeaponAndTheirButtonsAct()
    {
        using (var boot = new Boot())
        {
            var me = Shared.Get<MyPlayerModel>();
            var input = Shared.Get<MyPlayerInputModel>();
            // Setting HUD state 1 shows the controls HUD, then the pistol in hand brings up its
            // aim and reload buttons.
            var hud = ShowControls();
            me.model.SelectedArtikul = PISTOL;
            // Screen() lists each element's name with its sprite in brackets.
            Assert.Contains("UIAimButton [aim_button]", HostUi.Screen());
            Assert.Contains("UIReloadButton [reload_button]", HostUi.Screen());
            Assert.Contains("icon [weaponType2]", HostUi.Screen());

            // The jump flag follows the HUD button within the same call, while the Space key takes
            // effect only after a frame.
            hud.jumpButton.SendMessage("OnPress", true);
            Assert.True(input.jumpingPending);
            hud.jumpButton.SendMessage("OnPress", false);
            Assert.False(input.jumpingPending);
            EngineHost.SetKey(KeyCode.Space, true);
            boot.Frames(1);
            Assert.True(input.jumpingPending);
            EngineHost.SetKey(KeyCode.Space, false);
            boot.Frames(1);
            Assert.False(input.jumpingPending);
            // The alt action button also sets UiAction to 1.
            hud.actionAltButton.SendMessage("OnPress", true);
            boot.Frames(1);
            Assert.Equal(1, me.UiAction);
            hud.actionAltButton.SendMessage("OnPress", false);
            boot.Frames(8);

            Assert.True(HostUi.Click("UIAimButton"));
            Assert.True(me.model.Aiming);
            var weapon = (MyPlayerWeaponModel) me.model.weapon;
            weapon.AmmoClipSize = 8;
            // A clip of cartridges spent from a reserve, which runs out.
            weapon.SetArtikulInUse(new ArtikulInUse(new ArtikulsEntries { UseConsumableAmmo = true }) { ClipAmmo = 3, TotalAmmo = 20 });
            // A reserve of 20 with a clip of 3 under 8 can be reloaded, which sets UiAction to 4.
            ClickReload();
            Assert.Equal(4, me.UiAction);
            // With the reserve and the clip both empty, a reload can only show "Out of ammo",
            // which is on screen after 30 frames.
            weapon.ArtikulInUse.TotalAmmo = 0;
            weapon.CurrentClipAmmo = 0;
            ClickReload();
            boot.Frames(30);
            Assert.Contains("\"Out of ammo\"", HostUi.Screen());
            // A clip of 8 equals AmmoClipSize, so the reload is refused with "Full clip".
            weapon.CurrentClipAmmo = 8;
            ClickReload();
            boot.Frames(30);
            Assert.Contains("\"Full clip\"", HostUi.Screen());

            // Switching to the pickaxe drops aiming and removes both weapon buttons, and the
            // weapon icon changes.
            me.model.SelectedArtikul = PICKAXE;
            Assert.False(me.model.Aiming);
            Assert.DoesNotContain("UIAimButton", HostUi.Screen());
            Assert.DoesNotContain("UIReloadButton", HostUi.Screen());
            Assert.Contains("icon [weaponType3]", HostUi.Screen());
        }
    }

    [Fact]
    public void TheCameraFollowsThePlayerAtTheDistanceTheOptionsAndTheWheelSet()
    {
        using (var boot = new Boot())
        {
            var camera = Shared.Get<PlayerCameraManager>();
            var me = Shared.Get<MyPlayerModel>().model;
            // With the player at (10, 2, 5) and a distance of 3, the camera sits at (10, 3.6, 2):
            // 1.6 above the player and 3 back along z.
            me.Position = new Vector3(10, 2, 5);
            boot.Frames(1);
            Assert.Same(camera.PlayerCamera, Shared.Get<CameraManager>().PlayerCamera);
            Assert.Equal(3f, camera.TargetDistance);
            Assert.Equal(new Vector3(10, 3.6f, 2), camera.Transform.position);

            // A scroll of 1.5 adds to the distance: 3 + 1.5 = 4.5.
            EngineHost.SetScroll(1.5f);
            boot.Frames(2);
            Assert.Equal(4.5f, camera.TargetDistance);
            // A scroll of -10 would give 4.5 - 10 = -5.5, which is held at 0, so the camera moves
            // onto the player's x and z.
            EngineHost.SetScroll(-10f);
            boot.Frames(2);
            Assert.Equal(0f, camera.TargetDistance);
            Assert.Equal(new Vector3(10, 3.6f, 5), camera.Transform.position);
            // Option 31 switched on sets the distance to 1 at once, with no frame needed.
            Shared.Get<GameOptionsController>().SetValue(31, true);
            Assert.Equal(1f, camera.TargetDistance);
        }
    }

    [Fact]
    public void WithOptionTwentyAutoAimTargetsTheNearestVisibleEnemyInRange()
    {
        using (var boot = BootSynced<PlayerModelsHolder>())
        {
            var me = Shared.Get<MyPlayerModel>().model;
            // North of the safe zone around the spawn; the pistol's optimal range is 30: p8, nearer the
            // middle of the view, is out of it.
            me.Position = new Vector3(64f, 33f, 84f);
            // Each other player is pushed and awaited in turn before the next one, so both exist
            // before auto-aim starts.
            var holder = Shared.Get<PlayerModelsHolder>();
            foreach (var (id, x, z) in new[] { ("p7", 2f, 10f), ("p8", -1f, 40f) })
            {
                // Each body is placed just under camera height so it sits in the view. p7, at 2
                // across and 10 ahead, is about 10.2 away, within 30; p8, at 40 ahead, is beyond
                // it.
                var at = me.Position + new Vector3(x, MyPlayerInputContentMap.PlayerSettings.cameraHeight - 0.5f, z);
                server_.Push("player_in", new JsonObject { ["pers_id"] = id, ["nickname"] = "Ann", ["health"] = 80, ["selected_artikul"] = PISTOL,
                    ["position"] = new JsonObject { ["x"] = (double) at.x, ["y"] = (double) at.y, ["z"] = (double) at.z } });
                Assert.True(boot.FramesUntil(() => holder.Models.ContainsKey(id)), boot.Output);
            }
            var input = Shared.Get<PlayerCameraManager>().InputModel;
            var options = Shared.Get<GameOptionsController>();
            // Option 20 on makes auto-aim pick p7 and aim at the center of its first collider's
            // bounds.
            options.SetValue(20, true);
            Assert.True(boot.FramesUntil(() => input.autoAimTarget.HasValue), boot.Output);
            Assert.Equal(holder.Models["p7"].graphics.BodyModel.colliders[0].bounds.center, input.autoAimTarget.Value);
            // Switching the option off clears the target within two frames.
            options.SetValue(20, false);
            boot.Frames(2);
            Assert.Null(input.autoAimTarget);
        }
    }

    [Fact]
    public void TouchSensitivityFollowsOptionNineteenAndTheLockStopsInput()
    {
        using (var boot = new Boot())
        {
            var mobile = Shared.Get<InputManager>().MobileInput;
            // The default touch sensitivity is 0.225, and option 19 set to 10 brings it to 0.05.
            Assert.Equal(0.225f, mobile.touchSensitivity, 3);
            Shared.Get<GameOptionsController>().SetValue(19, 10f);
            Assert.Equal(0.05f, mobile.touchSensitivity, 3);

            var actions = Record(boot);
            Shared.Get<MyPlayerModel>().model.SelectedArtikul = PISTOL;
            Shared.Get<MyPlayerModel>().LookingAtEnemy = true;
            // Locking the game shows the splash screen and swallows the tap that follows; only the
            // tap after the unlock gives Attack Idle.
            Shared.Get<GameLocker>().Lock(true);
            Assert.True(Shared.Get<SplashScreenModel>().Visible);
            Tap(boot);
            Shared.Get<GameLocker>().Lock(false);
            Tap(boot);
            Assert.Equal("Attack Idle", actions());
        }
    }

    [Fact]
    public void RulesCheckZoneEnemyAndTheKindOfItem()
    {
        using (var boot = new Boot())
        {
            var me = Shared.Get<MyPlayerModel>();
            var mediator = Shared.Get<InputMediator>();
            var actions = Record(boot);

            // A tap with nothing in hand produces no action.
            mediator.ProcessScreen(new InputInstance(true, 0), PlayerInteractiveData.HoldType.TAP);
            boot.Frames(3);
            Assert.Equal("", actions());

            me.model.SelectedArtikul = PICKAXE;
            var hud = ShowControls();
            // Without a map the pickaxe looks at no voxel to dig: the hold waits for an enemy.
            hud.actionButton.SendMessage("OnPress", true);
            // The hold keeps waiting until LookingAtEnemy turns true partway through.
            boot.Frames(3);
            me.LookingAtEnemy = true;
            boot.Frames(3);
            hud.actionButton.SendMessage("OnPress", false);
            boot.Frames(8);
            // The pistol touch and tap and the block's V key add to the hold; all four inputs
            // together yield just two Attack Idle pairs.
            me.model.SelectedArtikul = PISTOL;
            Touch(boot, 0.5f);
            Tap(boot);
            me.model.SelectedArtikul = BLOCK;
            PressKey(boot, KeyCode.V);
            Assert.Equal("Attack Idle Attack Idle", actions());
        }
    }

    [Fact]
    public void WithInputLoggingTheDebugMediatorTracesEachPass()
    {
        // The setup sets the developer prefs key before the start, so the start picks
        // DebugInputMediator.
        using (var boot = new Boot(() => PlayerPrefs.SetInt(DeveloperSettingsAssign.KEY + "logInput", 1)))
        {
            Assert.IsType<DebugInputMediator>(Shared.Get<InputMediator>());
            Shared.Get<MyPlayerModel>().model.SelectedArtikul = BLOCK;
            Tap(boot);
            // The trace names each action tried, then the check that failed: attack fails on the
            // block in hand, build fails on what the player looks at.
            Assert.Contains("Validate Attack on screen\n\tValidateSelectedArtikul: invalid", boot.Output);
            Assert.Contains("Validate Build on screen\n\tValidateLooksAt: invalid", boot.Output);
        }
    }

    [Fact]
    public void ABrokenToolIsRefusedAndReportedOnce()
    {
        using (var boot = new Boot())
        {
            var reports = 0;
            // The handler counts reports of 3504 and always returns true.
            Shared.Get<ExceptionsModule.ExceptionsManager>().AddHandler(args => ++reports > 0, 3504);
            var actions = Record(boot);
            Shared.Get<MyPlayerModel>().model.SelectedArtikul = PICKAXE;
            Shared.Get<MyPlayerModel>().LookingAtEnemy = true;
            // The selected slot marked broken stops the V key's action, and exactly one report
            // follows.
            Shared.Get<InventoryModel>().SelectedSlot.IsBroken = true;
            PressKey(boot, KeyCode.V);
            Assert.Equal("", actions());
            Assert.Equal(1, reports);
        }
    }

    [Fact]
    public void ATouchThatMovesIsNoTap()
    {
        using (var boot = new Boot())
        {
            var actions = Record(boot);
            Shared.Get<MyPlayerModel>().model.SelectedArtikul = BLOCK;
            // The press moves 60 pixels before its release, so no tap and no action result.
            EngineHost.SetMouse(new Vector3(100, 100, 0), true);
            boot.Frames(2);
            EngineHost.SetMouse(new Vector3(160, 100, 0), true);
            boot.Frames(2);
            EngineHost.SetMouse(new Vector3(160, 100, 0), false);
            boot.Frames(3);
            Assert.Equal("", actions());
        }
    }

    /// <summary>
    /// The controls HUD, shown by the play HUD state (1) that the start sets in a location.
    /// </summary>
    private static PlayerControlsHud ShowControls()
    {
        Shared.Get<GameModel>().CurrentGameHudState = 1;
        return HudSystem.GuiModuleHolder.Get<PlayerControlsHud>();
    }

    /// <summary>
    /// The actions InteractiveInputModel reports, as "A B C", since the last call.
    /// </summary>
    private static Func<string> Record(Boot boot)
    {
        var model = Shared.Get<InteractiveInputModel>();
        var recorded = "";
        // Each change appends a space and the new action; Trim drops the leading space when the
        // string is read.
        model.InputActionChanged.Subscribe(() => recorded += " " + model.InputAction);
        return () =>
        {
            // Reading empties the record, so each assertion sees only the actions since the
            // previous read.
            var result = recorded.Trim();
            recorded = "";
            return result;
        };
    }

    private static void Tap(Boot boot)
    {
        Touch(boot, 0f);
    }

    private static void Touch(Boot boot, float seconds)
    {
        EngineHost.SetMouse(new Vector3(100, 100, 0), true);
        // At 30 frames a second, 0.5 s is held for 2 + 15 = 17 frames, and a tap for 2; then 8
        // frames let the release be handled.
        boot.Frames(2 + (int) (seconds * 30));
        EngineHost.SetMouse(new Vector3(100, 100, 0), false);
        boot.Frames(8);
    }

    private static void PressKey(Boot boot, KeyCode key)
    {
        EngineHost.SetKey(key, true);
        boot.Frames(2);
        EngineHost.SetKey(key, false);
        // The same 2-frame press and 8-frame tail as a tap, so key and tap results line up.
        boot.Frames(8);
    }

    private static void ClickReload()
    {
        var reload = HostUi.Find("UIReloadButton");
        // Press and release are sent back to back with no frame between them, and the callers run
        // frames afterwards when needed.
        reload.SendMessage("OnPress", true);
        reload.SendMessage("OnPress", false);
    }
}
