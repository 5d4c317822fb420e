/*
 * Exercises the fight through the booted game and the server from the base class. Tests place the
 * local player, push server commands such as player_in, hit_list, death, ready, buff and exp_item,
 * and press V through the engine's key input. They then check the models, the HUD widgets found by
 * name and the commands recorded in the server log. Enter is the shared way to bring an enemy in a
 * set distance ahead or behind at eye height. Dispose deletes and saves PlayerPrefs after the base
 * disposal, so each test starts with no stored preferences.
 */
using System;
using System.IO;
using System.Text.Json.Nodes;
using InventoryModule;
using MyPlayerInput;
using PlayerModule;
using PlayerModule.MyPlayer;
using SolleTo.Infrastructure;
using UnityEngine;
using Xunit;

/// <summary>
/// The fight's jobs through the start and the server stand-in: aim and hit, then the rules they
/// rest on.
/// </summary>
public class CombatTests : ServerTests
{
    /// <summary>
    /// Artikul 10, the one Enter gives every entering player and that the kill-cam names Pistol; it
    /// also keys the weapon's entry in the ammo sync.
    /// </summary>
    private const int PISTOL = 10;

    public override void Dispose()
    {
        // The base class disposes first; only then are the stored preferences wiped and saved.
        base.Dispose();
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
    }

    [Fact]
    public void AimingAtAnEnemyAndAttackingHitsItWithTheServersDamageAKillGivesExpAndAttackingNothingMisses()
    {
        using (var boot = BootSynced<PlayerModelsHolder>())
        {
            var me = Shared.Get<MyPlayerModel>();
            // North of the safe zone around the spawn, where fights are allowed.
            me.model.Position = new Vector3(64f, 33f, 84f);
            // The enemy enters 6 units ahead with 80 health and 5 armor.
            var ann = Enter(boot, "p7", 80, 5, 6f);
            var exp = 0;
            // Sums the exp of every exp message, so a later wait can check the kill's total.
            Shared.Get<RemoteDataModule.CombatOnlineListener>().ExpItemMessageReceived += message => exp += message.exp;
            // Aiming is only known after frames have run the aim check, hence the wait.
            Assert.True(boot.FramesUntil(() => me.LookingAtEnemy), boot.Output);
            Assert.Equal("p7", me.LookingAtPersId);

            // The client predicts 80 and 5 less the pistol's 20 from a health it holds wrong; the
            // server's reply puts the right values back.
            ann.SetHealth(HealthChangeReason.ServerSync, 50, 5);
            PressKey(boot, KeyCode.V);
            // The server's reply sets 65 health and 0 armor, overriding the client's prediction.
            Assert.True(boot.FramesUntil(() => ann.HealthCurrent == 65), boot.Output);
            Assert.Equal(0, ann.ArmorCurrent);
            Assert.Contains("\"cmd\":\"hit_multi\"", serverLog_.ToString());
            SyncModelsManager.Get(out EquipmentModule.AmmoSyncModel ammo);
            // The clip of 8 less one shot leaves 7 in the ammo sync.
            Assert.Equal(7, ammo.Weapons[PISTOL].ammo);

            PressKey(boot, KeyCode.V);
            PressKey(boot, KeyCode.V);
            PressKey(boot, KeyCode.V);
            PressKey(boot, KeyCode.V);
            // Four more shots kill the enemy, and the kill records the local model as its
            // attacker.
            Assert.True(boot.FramesUntil(() => ann.IsDead), boot.Output);
            Assert.Same(me.model, ann.AttackerId);
            Assert.True(boot.FramesUntil(() => exp == 10), boot.Output);
            // A dead enemy is no longer aimed at.
            Assert.True(boot.FramesUntil(() => !me.LookingAtEnemy), boot.Output);
            // After the enemy leaves, an attack finds no target and the server logs a miss.
            server_.Push("player_exit", JsonNode.Parse("""{"pers_id": "p7"}""").AsObject());
            PressKey(boot, KeyCode.V);
            Assert.True(boot.FramesUntil(() => serverLog_.ToString().Contains("\"cmd\":\"miss\"")), boot.Output);
        }
    }

    [Fact]
    public void WithAutoAimOnTheCameraTurnsToAnEnemyOffTheMiddleSoTheAttackHitsItAndWithItOffItMisses()
    {
        using (var boot = BootSynced<PlayerModelsHolder>())
        {
            var me = Shared.Get<MyPlayerModel>();
            me.model.Position = new Vector3(64f, 33f, 84f);
            // Ahead and to the right, off the middle of the view but within its half angle.
            server_.Push("player_in", JsonNode.Parse("""{"pers_id": "p7", "nickname": "Ann", "health": 100, "selected_artikul": 10, "position": {"x": 67, "y": 34.1, "z": 92}}""").AsObject());
            Assert.True(boot.FramesUntil(() => Shared.Get<PlayerModelsHolder>().Models.ContainsKey("p7")), boot.Output);
            boot.Frames(5);
            Assert.False(me.LookingAtEnemy);
            PressKey(boot, KeyCode.V);
            Assert.True(boot.FramesUntil(() => serverLog_.ToString().Contains("\"cmd\":\"miss\"")), boot.Output);

            // Turning option 20 on lets the camera turn to the enemy, and the next attack names p7
            // as its target.
            Shared.Get<GameOptionsModule.GameOptionsController>().SetValue(20, true);
            Assert.True(boot.FramesUntil(() => me.LookingAtEnemy), boot.Output);
            PressKey(boot, KeyCode.V);
            Assert.True(boot.FramesUntil(() => serverLog_.ToString().Contains("\"targets\":[\"p7\"]")), boot.Output);
        }
    }

    [Fact]
    public void AnAttackDuringACastInterruptsIt()
    {
        using (var boot = BootSynced<PlayerModelsHolder>())
        {
            var casts = Shared.Get<CastActionsModule.PlayerCastActionsController>();
            var results = "";
            // The callback appends each result, so the single "False" below proves the cast ended
            // exactly once, and unsuccessfully.
            Assert.True(casts.TryCastAction(1, CastActionsModule.CastTargetType.Shape, 5, success => results += success));
            var bar = HostUi.Find("UICastBarWidget").GetComponent<CastBarWidgetHierarchy>();
            // The bar is up straight after TryCastAction, without any frame having run.
            Assert.True(bar.Widget.gameObject.activeInHierarchy);
            PressKey(boot, KeyCode.V);
            Assert.Equal("False", results);
            Assert.False(casts.Casting);
            Assert.False(bar.Widget.gameObject.activeInHierarchy);
        }
    }

    [Fact]
    public void InTheSafeZoneAroundTheSpawnNoEnemyIsAimedAtAndAnAttackMisses()
    {
        using (var boot = BootSynced<PlayerModelsHolder>())
        {
            var me = Shared.Get<MyPlayerModel>();
            var ann = Enter(boot, "p7", 80, 5, 6f);
            // No position is set, so the player stays at the spawn; the wait lasts until the safe
            // zone is detected.
            Assert.True(boot.FramesUntil(() => me.model.conflictStatus.InSafeZone), boot.Output);
            boot.Frames(2);
            Assert.False(me.LookingAtEnemy);
            PressKey(boot, KeyCode.V);
            Assert.True(boot.FramesUntil(() => serverLog_.ToString().Contains("\"cmd\":\"miss\"")), boot.Output);
            // The attack missed, so the enemy keeps its 80 health.
            Assert.Equal(80, ann.HealthCurrent);
        }
    }

    [Fact]
    public void AHitWithTheBareHandOnAVoxelDigsIt()
    {
        using (var boot = BootSynced<PlayerModelsHolder>())
        {
            // Voxels exist only after the level has loaded.
            Assert.True(boot.FramesUntil(() => Shared.Get<GameModel>().levelLoaded), boot.Output);
            // Before the glass window (x 70, z 60), within the hand's reach.
            var me = Shared.Get<MyPlayerModel>().model;
            me.Position = new Vector3(70.5f, 33, 58.5f);
            me.SelectedArtikul = 1;
            boot.Frames(2);
            var core = Shared.Get<CraftyVoxelEngine.VoxelEngine>().core;
            CraftyVoxelEngine.Voxel voxel;
            // The voxel before the player holds 3 and becomes 0 after one hit with artikul 1.
            Assert.True(core.GetVoxel(new VoxelKey(70, 34, 60), out voxel) && voxel.Value == 3);
            PressKey(boot, KeyCode.V);
            Assert.True(core.GetVoxel(new VoxelKey(70, 34, 60), out voxel));
            Assert.Equal(0, voxel.Value);
        }
    }

    [Fact]
    public void TheWeaponsClipComesFromTheSyncAShotSpendsItEvenAcrossASwitchAndTheReloadButtonRefillsItOrSaysItIsFull()
    {
        using (var boot = BootSynced<PlayerModelsHolder>())
        {
            var me = Shared.Get<MyPlayerModel>().model;
            var weapon = (MyPlayerWeaponModel) me.weapon;
            // The clip starts full at 8 of 8, as the sync gives it.
            Assert.Equal((8, 8), (weapon.AmmoClipSize, weapon.CurrentClipAmmo));
            PressKey(boot, KeyCode.V);
            // The shot spends a round at once, before any server reply.
            Assert.Equal(7, weapon.CurrentClipAmmo);

            // The miss's reply puts the server's clip in the ammo sync, which the pistol taken again reads.
            SyncModelsManager.Get(out EquipmentModule.AmmoSyncModel ammo);
            Assert.True(boot.FramesUntil(() => ammo.Weapons[PISTOL].ammo == 7), boot.Output);
            me.SelectedArtikul = 1;
            me.SelectedArtikul = PISTOL;
            // Switching away and back reads the clip from the ammo sync, so it stays 7.
            Assert.Equal(7, weapon.CurrentClipAmmo);
            Assert.True(HostUi.Press("UIReloadButton", true) && HostUi.Press("UIReloadButton", false));
            Assert.True(boot.FramesUntil(() => weapon.CurrentClipAmmo == 8), boot.Output);
            Assert.False(weapon.Reloading);
            // The reload request logs a slot named for the pistol's artikul with a count of 8.
            Assert.Contains("\"cartridge_slots\":[{\"name\":\"10\",\"count\":8}]", serverLog_.ToString());
            Assert.True(HostUi.Press("UIReloadButton", true) && HostUi.Press("UIReloadButton", false));
            // Reloading a full clip shows a notice and sends nothing new.
            Assert.True(boot.FramesUntil(() => HostUi.Screen().Contains("\"Full clip\"")), boot.Output);

            // An empty clip fires nothing.
            weapon.CurrentClipAmmo = 0;
            PressKey(boot, KeyCode.V);
            Assert.Equal(0, weapon.CurrentClipAmmo);
        }
    }

    [Fact]
    public void TakingDamageMovesTheHealthBarsAndPointsAnArrowAtTheAttacker()
    {
        using (var boot = BootSynced<PlayerModelsHolder>())
        {
            var me = Shared.Get<MyPlayerModel>().model;
            // A negative ahead puts the attacker 6 units behind the player.
            Enter(boot, "p7", 100, 0, -6f);
            Shared.Get<GameModel>().CurrentGameHudState = 1;
            // Health 100 with 10 armor; the hit of 30 leaves 80 health and 0 armor.
            me.SetHealth(HealthChangeReason.ServerSync, 100, 10);
            server_.Push("hit_list", JsonNode.Parse("""{"time": 1, "actor": "p7", "damage_list": [{"target": "p1", "damage": 30, "health": 80, "armor": 0}]}""").AsObject());
            Assert.True(boot.FramesUntil(() => me.HealthCurrent == 80), boot.Output);
            Assert.Equal(0, me.ArmorCurrent);
            var health = HostUi.Find("UIPlayerHealthWidget").GetComponent<PlayerHealthWidgetHierarchy>();
            // The health slider is the share of the maximum: 80 / 100 = 0.8.
            Assert.Equal((0.8f, 0f, "80"), (health.healthSlider.value, health.armorSlider.value, health.healthLabel.text));
            boot.Frames(5);
            var arrow = HostUi.Find("UIDamageIndicator");
            Assert.True(arrow != null, HostUi.Screen());
            // The attacker is behind, so the arrow points down, at 180 degrees within 1, whichever
            // way the angle wraps.
            Assert.Equal(180f, Mathf.Abs(Mathf.DeltaAngle(0f, arrow.transform.localEulerAngles.z)), 1f);
            // A second hit gets an arrow of its own, not the first one's.
            server_.Push("hit_list", JsonNode.Parse("""{"time": 2, "actor": "p7", "damage_list": [{"target": "p1", "damage": 10, "health": 70, "armor": 0}]}""").AsObject());
            Assert.True(boot.FramesUntil(() => me.HealthCurrent == 70), boot.Output);
            // At least one indicator must be a new object distinct from the first arrow.
            Assert.Contains(UnityEngine.Object.FindObjectsOfType<DamageIndicatorHierarchy>(), marker => marker.gameObject != arrow);
        }
    }

    [Fact]
    public void TheServersDeathFadesToTheDeathScreenWithTheKillerOrToTheKillCamAndTheRespawnClosesIt()
    {
        using (var boot = BootSynced<PlayerModelsHolder>())
        {
            var me = Shared.Get<MyPlayerModel>().model;
            // The server's wolf, named with its level from its mob row.
            Assert.True(boot.FramesUntil(() => Shared.Get<PlayerModelsHolder>().Models.ContainsKey("mob1")), boot.Output);
            server_.Push("death", JsonNode.Parse("""{"pers_id": "p1", "reason": "killer", "actor": "mob1"}""").AsObject());
            Assert.True(boot.FramesUntil(() => me.IsDead), boot.Output);
            boot.Frames(2);
            // The fade to black comes first; the death screen follows after more frames.
            Assert.NotNull(HostUi.Find("DeathBlackScreen"));
            Assert.True(boot.FramesUntil(() => HostUi.Find("DeathScreen") != null), boot.Output);
            var screen = HostUi.Find("DeathScreen").GetComponent<DeathScreenHierarchy>();
            // The killer's name carries its level in coloured markup.
            Assert.Equal("Wolf [FFFF00][2][-]", screen.yourKiller.text);

            // The ready command revives the player at the given position and closes the death
            // screen.
            server_.Push("ready", JsonNode.Parse("""{"health": 100, "armor": 0, "position": {"x": 60, "y": 33, "z": 60}, "rotation": {"x": 0, "y": 0, "z": 0}, "started": 0}""").AsObject());
            Assert.True(boot.FramesUntil(() => !me.IsDead), boot.Output);
            Assert.Null(HostUi.Find("DeathScreen"));
            Assert.Equal(new Vector3(60, 33, 60), me.Position);

            // Killed by another player: the kill-cam with the killer's weapon and equipment.
            var ann = Enter(boot, "p7", 100, 0, 6f);
            // Head item 50 shows up as Helmet in the kill-cam's equipment grid, after an Empty
            // first slot.
            ann.equipment.ItemChanged("head", 50);
            server_.Push("death", JsonNode.Parse("""{"pers_id": "p1", "reason": "killer", "actor": "p7"}""").AsObject());
            Assert.True(boot.FramesUntil(() => HostUi.Find("KillCamDeathScreen") != null), boot.Output);
            Assert.Null(HostUi.Find("DeathScreen"));
            var killCam = HostUi.Find("KillCamDeathScreen").GetComponent<DeathScreenHierarchy>();
            Assert.Equal("Pistol", killCam.killerSelectedArtikulContainer.transform.GetChild(0).name);
            var grid = killCam.killerEquipmentGrid.transform;
            Assert.Equal(new[] { "Empty", "Helmet" }, new[] { grid.GetChild(0).name, grid.GetChild(1).name });
            server_.Push("ready", JsonNode.Parse("""{"health": 100, "armor": 0, "position": {"x": 60, "y": 33, "z": 60}, "rotation": {"x": 0, "y": 0, "z": 0}, "started": 0}""").AsObject());
            Assert.True(boot.FramesUntil(() => HostUi.Find("KillCamDeathScreen") == null), boot.Output);
        }
    }

    [Fact]
    public void ACastOnAShapeShowsTheBarAndItsFxForItsDurationAndMovingOrDyingInterruptsIt()
    {
        using (var boot = BootSynced<PlayerModelsHolder>())
        {
            var me = Shared.Get<MyPlayerModel>().model;
            var casts = Shared.Get<CastActionsModule.PlayerCastActionsController>();
            Shared.Get<GameModel>().CurrentGameHudState = 1;
            var results = "";
            // The callback appends each result followed by a space, building a record of every
            // cast's outcome.
            Assert.True(casts.TryCastAction(1, CastActionsModule.CastTargetType.Shape, 5, success => results += success + " "));
            boot.Frames(2);
            Assert.True(casts.Casting);
            var bar = HostUi.Find("UICastBarWidget").GetComponent<CastBarWidgetHierarchy>();
            Assert.True(bar.Widget.gameObject.activeInHierarchy);
            Assert.Contains(me.graphics.Instance.GetComponentsInChildren<Transform>(), PlayingCastFx);
            // 30 frames of 0.05 s add 1.5 seconds, enough for the cast to finish successfully.
            boot.Frames(30, 0.05f);
            Assert.Equal("True ", results);
            Assert.False(bar.Widget.gameObject.activeInHierarchy);
            Assert.DoesNotContain(me.graphics.Instance.GetComponentsInChildren<Transform>(), PlayingCastFx);

            casts.TryCastAction(1, CastActionsModule.CastTargetType.Shape, 5, success => results += success + " ");
            // Moving 5 units interrupts the second cast.
            me.Position += new Vector3(5f, 0f, 0f);
            boot.Frames(2);
            casts.TryCastAction(1, CastActionsModule.CastTargetType.Shape, 5, success => results += success + " ");
            // Death interrupts the third cast, which gives the record its second False.
            server_.Push("death", JsonNode.Parse("""{"pers_id": "p1", "reason": "water"}""").AsObject());
            Assert.True(boot.FramesUntil(() => me.IsDead), boot.Output);
            Assert.Equal("True False False ", results);
            Assert.False(casts.Casting);
        }
    }

    [Fact]
    public void AKillsExpShowsAFloatingNoteThatFliesToTheLevelWidget()
    {
        using (var boot = BootSynced<PlayerModelsHolder>())
        {
            var gained = 0;
            Shared.Get<ExperienceModule.ExperienceManager>().ExpGainCompleted += exp => gained += exp;
            Shared.Get<GameModel>().CurrentGameHudState = 1;
            server_.Push("exp_item", JsonNode.Parse("""{"pers_id": "p1", "exp": 25}""").AsObject());
            Assert.True(boot.FramesUntil(() => HostUi.Find("KillExpWidget") != null), boot.Output);
            var note = HostUi.Find("KillExpWidget").GetComponent<ExperienceModule.KillExpWidgetHierarchy>();
            // The floating note shows the gained 25.
            Assert.Equal("+25 exp", note.expLabel.text);
            var level = HostUi.Find("UIXPWidget").GetComponent<ExperienceModule.XPWidgetHierarchy>();
            // Until the note arrives, the level widget shows level 3 and 40 exp.
            Assert.Equal(("3", "40"), (level.levelLabel.text, level.xpLabel.text));
            Assert.True(boot.FramesUntil(() => gained == 25), boot.Output);
            Assert.False(note.gameObject.activeSelf);
            // Once the note arrives it hides, and the label shows 40 + 25 = 65.
            Assert.Equal("65", level.xpLabel.text);
        }
    }

    [Fact]
    public void EachVisiblePlayerShowsATagWithNicknameLevelAndHealthThatFollowsIt()
    {
        using (var boot = BootSynced<PlayerModelsHolder>())
        {
            var ann = Enter(boot, "p7", 100, 0, 6f);
            Assert.True(boot.FramesUntil(() => HostUi.Find("UINickname") != null), boot.Output);
            var tag = HostUi.Find("UINickname").GetComponent<NicknameHierarchy>();
            Assert.Contains("Ann", tag.nicknameLabel.text);
            Assert.Contains(ann.experience.Level.ToString(), tag.levelLabel.text);
            var at = tag.transform.localPosition;

            ann.SetHealth(HealthChangeReason.Attacked, 40, 0);
            ann.graphics.Instance.transform.position += new Vector3(1f, 0f, 0f);
            boot.Frames(3);
            // 40 of 100 health puts the tag's slider at 0.4.
            Assert.Equal(0.4f, tag.healthSlider.value, 2);
            Assert.True(boot.FramesUntil(() => HostUi.Find("UINickname") != null), boot.Output);

            // 20 back from 6 ahead puts the player 14 behind, where no tag is shown.
            ann.graphics.Instance.transform.position += new Vector3(0f, 0f, -20f);
            boot.Frames(3);
            Assert.Null(HostUi.Find("UINickname"));
        }
    }

    [Fact]
    public void TheServersThermalBuffTurnsThermalVisionAndOtherPlayersColourOnAndItsEndOffAndTheScopeShowsWhileAimingWithASight()
    {
        using (var boot = BootSynced<PlayerModelsHolder>())
        {
            var me = Shared.Get<MyPlayerModel>().model;
            var thermal = Shared.Get<ThermalImagingModule.ThermalImagingPermanentController>();
            var clipping = Shared.Get<PlaymateFarClippingModule.PlaymateFarClippingModel>();
            var settings = ThermalImagingModule.ThermalImagingContentMap.ThermalImagingSettings;
            var ann = Enter(boot, "p7", 100, 0, 6f);
            server_.Push("buff", new JsonObject { ["buff_id"] = settings.thermalImagingBuffId, ["active"] = 1 });
            // With the buff on, the thermal camera is enabled and the far clipping of other
            // players grows from 80 to 120.
            Assert.True(boot.FramesUntil(() => thermal.ThermalImagingActivated), boot.Output);
            Assert.True(HostUi.Find("ThermalImagingCamera").GetComponent<Camera>().enabled);
            Assert.Equal(120f, clipping.MaxPlaymateDistance);
            // Another player turns the thermal colour, its body and new equipment go on the thermal
            // camera's layer, and its colliders stay targets.
            boot.Frames(20);
            Assert.Equal(settings.ThermalImagingAbilityColor, ann.tint.ByAbility);
            ann.equipment.ItemChanged("head", 50);
            // Equipment put on while thermal vision is active goes on layer 20, as does the body,
            // while the colliders stay on the characters layer.
            Assert.Equal(20, ann.graphics.Items[^1].Model.Instance.layer);
            Assert.Equal(20, ann.graphics.BodyModel.Instance.layer);
            Assert.Equal(RaycastModule.LayerManager.CHARACTERS_LAYER, ann.graphics.BodyModel.colliders[0].gameObject.layer);
            server_.Push("buff", new JsonObject { ["buff_id"] = settings.thermalImagingBuffId, ["active"] = 0 });
            Assert.True(boot.FramesUntil(() => !thermal.ThermalImagingActivated), boot.Output);
            Assert.False(HostUi.Find("ThermalImagingCamera").GetComponent<Camera>().enabled);
            Assert.Equal(80f, clipping.MaxPlaymateDistance);
            boot.Frames(20);
            // With the buff off the ability tint is transparent black and item layers return to 0.
            Assert.Equal(new Color(0f, 0f, 0f, 0f), ann.tint.ByAbility);
            Assert.Equal(0, ann.graphics.Items[^1].Model.Instance.layer);

            me.SelectedArtikul = PISTOL;
            Assert.NotNull(HostUi.Find("UICrosshair"));
            Assert.Null(HostUi.Find("UIAimScope"));
            // Aiming with the pistol swaps the crosshair for the scope; artikul 20 removes the
            // scope.
            me.Aiming = true;
            Assert.NotNull(HostUi.Find("UIAimScope"));
            Assert.Null(HostUi.Find("UICrosshair"));
            me.SelectedArtikul = 20;
            Assert.Null(HostUi.Find("UIAimScope"));
        }
    }

    private PlayerModel Enter(Boot boot, string persId, int health, int armor, float ahead)
    {
        var me = Shared.Get<MyPlayerModel>().model;
        // The enemy stands at eye height, half a unit below the camera, and `ahead` units along z;
        // for example, ahead 6 from z 84 gives z 90.
        var at = me.Position + new Vector3(0f, MyPlayerInputContentMap.PlayerSettings.cameraHeight - 0.5f, ahead);
        server_.Push("player_in", new JsonObject
        {
            ["pers_id"] = persId, ["nickname"] = "Ann", ["health"] = health, ["armor"] = armor, ["selected_artikul"] = 10,
            ["position"] = new JsonObject { ["x"] = (double) at.x, ["y"] = (double) at.y, ["z"] = (double) at.z },
        });
        var holder = Shared.Get<PlayerModelsHolder>();
        Assert.True(boot.FramesUntil(() => holder.Models.ContainsKey(persId)), boot.Output);
        return holder.Models[persId];
    }

    /// <summary>
    /// The cast's placeholder fx (content/fx/cast_glow), shown.
    /// </summary>
    private static bool PlayingCastFx(Transform fx)
    {
        // Only instances whose name starts with the fx name and that are shown in the hierarchy
        // count.
        return fx.name.StartsWith("cast_glow") && fx.gameObject.activeInHierarchy;
    }

    private static void PressKey(Boot boot, KeyCode key)
    {
        // The key is held for two frames, then released for eight, so the attack and its local
        // effects are done before the checks that follow without waiting.
        EngineHost.SetKey(key, true);
        boot.Frames(2);
        EngineHost.SetKey(key, false);
        boot.Frames(8);
    }
}
