using System.Collections.Generic;
using System.Text.Json.Nodes;
using ExceptionsModule;
using HudSystem;
using InventoryViewModule;
using MyPlayerInput;
using PlayerModule.MyPlayer;
using UnityEngine;
using Xunit;

/// <summary>
/// The item in hand through the start and the stand-in server: the HUD's inventory button, the
/// window's belt and its voxels tab; then building and digging by a player who chose the item there.
/// </summary>
public class InventoryTests : ServerTests
{
    [Fact]
    public void TheInventoryButtonOpensTheBeltAndTheVoxelsWhoseSlotsPutTheirItemInHand()
    {
        using (var boot = BootAtLocation())
        {
            var me = Shared.Get<MyPlayerModel>().model;
            var icon = GuiModuleHolder.Get<PlayerControlsHud>().actionButton.icon;
            Assert.Equal("weaponType2", icon.spriteName);
            Assert.True(HostUi.Click("UIInventoryButton"));
            Assert.True(GuiModuleHolder.Get<InventorySeparateSlotsWindow>().Visible);
            boot.Frames(2);

            // The belt: the pistol, then an empty slot, which is the bare hand.
            Assert.True(HostUi.Click("BeltHud/Empty"));
            Assert.Equal((1, "hand"), (me.SelectedArtikul, icon.spriteName));
            Assert.True(HostUi.Click("BeltHud/Pistol"));
            Assert.Equal((10, "weaponType2"), (me.SelectedArtikul, icon.spriteName));

            // The voxels: glass is locked (the sync unlocks dirt, the content stone) and refused
            // until the server's push unlocks it.
            var glass = HostUi.Find("Glass block");
            Assert.True(glass.GetComponent<SlotView>().goLockedIcon_.activeSelf);
            Assert.False(HostUi.Find("Dirt block").GetComponent<SlotView>().goLockedIcon_.activeSelf);
            HostUi.Click("Glass block");
            Assert.Equal(10, me.SelectedArtikul);
            HostUi.Click("Dirt block");
            Assert.Equal(31, me.SelectedArtikul);
            server_.Push("unlocked_artikul_update", JsonNode.Parse("""{"unlocked_artikul_update": [{"artikul_id": 32, "ctime": 0}]}""").AsObject());
            Assert.True(boot.FramesUntil(() => !glass.GetComponent<SlotView>().goLockedIcon_.activeSelf), boot.Output);
            Assert.DoesNotContain("No handler", boot.Output);
            HostUi.Click("Glass block");
            Assert.Equal(32, me.SelectedArtikul);
        }
    }

    [Fact]
    public void APlayerBuildsWithTheBlockInHandDigsWithTheHandAndIsRefusedInTheGarden()
    {
        using (var boot = BootAtLocation())
        {
            // Looking down 45 degrees from the spawn, the ground two voxels ahead.
            Take(boot, "Dirt block");
            EngineHost.SetMouse(new Vector3(1000, 400, 0), true);
            for (var y = 380; y >= 200; y -= 20)
            {
                boot.Frames(1);
                EngineHost.SetMouse(new Vector3(1000, y, 0), true);
            }
            boot.Frames(1);
            EngineHost.SetMouse(new Vector3(1000, 200, 0), false);
            boot.Frames(2);
            Touch(boot, 0f);
            Assert.Equal(2, VoxelAt(64, 33, 65));
            Assert.True(boot.FramesUntil(() => serverLog_.ToString().Contains("\"artikul_id\":31,\"x\":64,\"y\":33,\"z\":65,\"cmd\":\"voxel_create\"")), serverLog_.ToString());

            Take(boot, "BeltHud/Empty");
            Touch(boot, 0.5f);
            Assert.Equal(0, VoxelAt(64, 33, 65));
            Touch(boot, 0.5f);
            Assert.Equal(0, VoxelAt(64, 32, 65));
            Assert.True(boot.FramesUntil(() => serverLog_.ToString().Contains("\"x\":64,\"y\":32,\"z\":65,\"voxel_id\":2,\"cmd\":\"priv_voxel_destroy\"")), serverLog_.ToString());

            // In the garden, a no-build zone, both are refused with its reports.
            var refused = new List<int>();
            Shared.Get<ExceptionsManager>().AddHandler(args => { refused.Add(args.id); return true; }, ExcMap.VOXEL_INTERACTION_FORBIDDEN_BUILD_BY_REGION, ExcMap.VOXEL_INTERACTION_FORBIDDEN_DIG_BY_REGION);
            HoldKey(boot, KeyCode.D, 218);
            // North on the move joystick, held long: a touch on it walks and never digs.
            var digs = serverLog_.ToString().Split("priv_voxel_destroy").Length;
            EngineHost.SetMouse(new Vector3(640, 360, 0), true);
            boot.Frames(1);
            EngineHost.SetMouse(new Vector3(640, 460, 0), true);
            boot.Frames(218);
            EngineHost.SetMouse(new Vector3(640, 460, 0), false);
            boot.Frames(8);
            Assert.Equal(digs, serverLog_.ToString().Split("priv_voxel_destroy").Length);
            Assert.InRange(Shared.Get<MyPlayerModel>().model.Position.x, 98f, 110f);
            Assert.InRange(Shared.Get<MyPlayerModel>().model.Position.z, 98f, 110f);
            Touch(boot, 0.5f);
            Take(boot, "Dirt block");
            Touch(boot, 0f);
            Assert.Equal(new[] { ExcMap.VOXEL_INTERACTION_FORBIDDEN_DIG_BY_REGION, ExcMap.VOXEL_INTERACTION_FORBIDDEN_BUILD_BY_REGION }, refused);
        }
    }

    /// <summary>
    /// Puts the slot's item in hand through the inventory window, opened and closed again.
    /// </summary>
    private static void Take(Boot boot, string slot)
    {
        Assert.True(HostUi.Click("UIInventoryButton"));
        boot.Frames(2);
        Assert.True(HostUi.Click(slot));
        HostUi.Click("BottomBackWindow/backButtonHolder/UICloseButton");
        boot.Frames(30);
    }

    private static void Touch(Boot boot, float seconds)
    {
        EngineHost.SetMouse(new Vector3(1000, 300, 0), true);
        boot.Frames(2 + (int) (seconds * 30));
        EngineHost.SetMouse(new Vector3(1000, 300, 0), false);
        boot.Frames(8);
    }
}
