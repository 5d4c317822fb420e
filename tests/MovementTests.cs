using CraftyVoxelEngine;
using PlayerModule.MyPlayer;
using UnityEngine;
using Xunit;

/// <summary>
/// Walking, looking and jumping through the start and the stand-in server (the movement keys, the
/// move joystick, drags in the rotate zone, the jump, the editor's Fly and NoClip buttons), then the
/// rules of gravity and of the voxels in the body's way.
/// </summary>
public class MovementTests : ServerTests
{
    [Fact]
    public void DragsTurnKeysAndTheJoystickWalkJumpLiftsAndTheServerZonesAndHintsFollowThePlayer()
    {
        using (var boot = BootAtLocation())
        {
            var me = Shared.Get<MyPlayerModel>().model;
            // Back from the gate in front of the spawn its hint goes; walking up to it, it comes again.
            HoldKey(boot, KeyCode.S, 20);
            Assert.InRange(me.Position.z, 60f, 61.5f);
            Assert.True(boot.FramesUntil(() => !HostUi.Screen().Contains("The gate opens")), HostUi.Screen());
            HoldKey(boot, KeyCode.W, 20);
            Assert.True(boot.FramesUntil(() => HostUi.Screen().Contains("The gate opens")), HostUi.Screen());

            // 400 pixels to the right in the rotate zone turn the player a quarter round, to face east.
            Drag(boot, new Vector3(1000, 300, 0), new Vector3(1400, 300, 0));
            Assert.InRange(me.Rotation.y, 85f, 95f);
            // Looking 45 degrees up, the camera stops short of the ground behind the player.
            Drag(boot, new Vector3(1000, 200, 0), new Vector3(1000, 400, 0));
            Assert.InRange(Shared.Get<PlayerCameraModule.PlayerCameraManager>().Transform.position.y, 33f, 34f);
            Drag(boot, new Vector3(1000, 400, 0), new Vector3(1000, 200, 0));
            var x = me.Position.x;
            HoldKey(boot, KeyCode.W, 30);
            Assert.InRange(me.Position.x - x, 4.5f, 5.5f);
            Assert.True(boot.FramesUntil(() => serverLog_.ToString().Contains("\"p\":{\"x\":" + (int) me.Position.x)), serverLog_.ToString());

            EngineHost.SetKey(KeyCode.Space, true);
            boot.Frames(1);
            EngineHost.SetKey(KeyCode.Space, false);
            Assert.True(boot.FramesUntil(() => me.Position.y > 34f, 20), me.Position.ToString());
            Assert.True(boot.FramesUntil(() => me.Position.y == 33f, 40), me.Position.ToString());

            // The joystick sits at the screen's middle: a touch dragged up on it walks forward.
            x = me.Position.x;
            Drag(boot, new Vector3(640, 360, 0), new Vector3(640, 460, 0), 40);
            Assert.InRange(me.Position.x - x, 3f, 6f);
            Assert.InRange(me.Rotation.y, 85f, 95f);

            // Walking back west to the shore's map edge zone warns.
            HoldKey(boot, KeyCode.S, 420);
            Assert.InRange(me.Position.x, 0f, 8f);
            Assert.Equal(Localisations.Get("UI_You_Are_Leaving_Map"), UnityEngine.Object.FindObjectsOfType<TopMessageHierarchy>()[0].label.text);
        }
    }

    [Fact]
    public void ThePlayerFallsOntoTheVoxelsJumpsOntoAStepItPushesAndAWallStopsIt()
    {
        using (var boot = BootAtLocation())
        {
            var me = Shared.Get<MyPlayerModel>().model;
            me.Position = new Vector3(64.5f, 40f, 64.5f);
            boot.Frames(40);
            Assert.Equal(new Vector3(64.5f, 33f, 64.5f), me.Position);

            // A step one voxel high east of the player, four voxels long.
            for (var x = 66; x < 70; x++)
            {
                Shared.Get<VoxelEngine>().voxelActions.SetVoxel(new VoxelKey(x, 33, 64), 2, 0);
            }
            HoldKey(boot, KeyCode.D, 45);
            boot.Frames(20);
            Assert.Equal(34f, me.Position.y);
            Assert.InRange(me.Position.x, 66f, 70f);

            // The glass window, three voxels high, stops the body at its radius and no jump clears it.
            me.Position = new Vector3(68.5f, 33f, 61f);
            HoldKey(boot, KeyCode.D, 60);
            boot.Frames(30);
            Assert.InRange(me.Position.x, 69.5f, 69.7f);
            Assert.Equal((33f, 61f), (me.Position.y, me.Position.z));
        }
    }

    [Fact]
    public void TheEditorsFlyButtonFliesWhereTheCameraLooksAndItsNoClipButtonSinksThroughTheGround()
    {
        using (var boot = BootAtLocation(editor: true))
        {
            var me = Shared.Get<MyPlayerModel>().model;
            var hud = HudSystem.GuiModuleHolder.Get<CraftyVoxelEngine.Editor.VoxelEditorHud>().Hierarchy;
            Shared.Get<CraftyVoxelEngine.Editor.DeveloperVoxelEditorController>().MapsWindow.ToggleWindow();
            // Flying, a second forward looking 45 degrees up goes the flight speed (10) along the look, and it stays up.
            hud.FlyButton.button.SendMessage("OnClick");
            Drag(boot, new Vector3(1000, 200, 0), new Vector3(1000, 400, 0));
            HoldKey(boot, KeyCode.W, 30);
            boot.Frames(30);
            Assert.InRange(me.Position.y, 39.5f, 40.5f);
            Assert.InRange(me.Position.z, 70.5f, 71.5f);
            hud.FlyButton.button.SendMessage("OnClick");
            Assert.True(boot.FramesUntil(() => me.Position.y == 33f, 60), me.Position.ToString());
            hud.NoClipButton.button.SendMessage("OnClick");
            Assert.True(boot.FramesUntil(() => me.Position.y < 30f, 60), me.Position.ToString());
        }
    }

    /// <summary>
    /// A touch dragged from one point to the other over the frames, as the host's drag does.
    /// </summary>
    private static void Drag(Boot boot, Vector3 from, Vector3 to, int frames = 10)
    {
        EngineHost.SetMouse(from, true);
        for (var i = 1; i <= frames; i++)
        {
            boot.Frames(1);
            EngineHost.SetMouse(Vector3.Lerp(from, to, (float) i / frames), true);
        }
        boot.Frames(1);
        EngineHost.SetMouse(to, false);
        boot.Frames(2);
    }
}
