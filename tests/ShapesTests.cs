/*
 * Exercises the island's map objects as shapes, once BootEntered has waited for the shape manager
 * to load them. It covers hints that depend on where the player is, holograms that switch with the
 * shape state, a door that turns with where the player stands and faces, and a click that runs a
 * cast. Tests move the player through MyPlayerModel's position and rotation. They read the result
 * from the screen dump, the log output or the shape transforms.
 */
using PlayerModule.MyPlayer;
using ShapeInteractionModule;
using ShapesModule;
using UnityEngine;
using Xunit;

/// <summary>
/// The shapes' jobs through the start and the stand-in server: the map objects of the island (the
/// chest, the gate in front of the spawn and the sign east of it) as shapes with their hints, doors,
/// holograms and casts.
/// </summary>
public class ShapesTests : ServerTests
{
    [Fact]
    public void AShapesHintShowsAsItsParametersSayAndItsHologramShowsItsStateAndClicksIt()
    {
        using (var boot = BootEntered())
        {
            // The gate's hint stays at the top while the player stands near it.
            Assert.True(boot.FramesUntil(() => HostUi.Screen().Contains("label \"The gate opens as you face it\"")), boot.Output);
            var me = Shared.Get<MyPlayerModel>().model;
            // Moving to this point logs the shore's info to the output and removes the gate's hint
            // from the screen.
            me.Position = new Vector3(69f, 33f, 64f);
            Assert.True(boot.FramesUntil(() => boot.Output.Contains("Info: The shore")), boot.Output);
            Assert.DoesNotContain("The gate opens", HostUi.Screen());

            // The chest's hint opens in a window on a click, here the click of its hologram.
            Assert.True(HostUi.Click("Shape1/holo_gear"));
            boot.Frames(2);
            Assert.Contains("text \"The chest opens with a cast\"", HostUi.Screen());

            var chest = Shape(1);
            // Highlighted swaps the gear hologram for the exclamation one, and Lootable removes
            // that one too; each change shows a frame later.
            chest.State = ShapeState.Highlighted;
            boot.Frames(1);
            Assert.Null(HostUi.Find("Shape1/holo_gear"));
            Assert.NotNull(HostUi.Find("Shape1/holo_exclamation"));
            chest.State = ShapeState.Lootable;
            boot.Frames(1);
            Assert.Null(HostUi.Find("Shape1/holo_exclamation"));
        }
    }

    [Fact]
    public void ADoorOpensWhileThePlayerIsNearAndFacesItAndClosesAfter()
    {
        using (var boot = BootEntered())
        {
            var gate = Shape(3).transform;
            // The gate's local y angle starts at 90. Facing it with a rotation of 180 turns the
            // gate to 0, and facing back at 0 returns it to 90.
            Assert.True(boot.FramesUntil(() => Mathf.RoundToInt(gate.localEulerAngles.y) == 90), boot.Output);
            var me = Shared.Get<MyPlayerModel>().model;
            me.Rotation = new Vector3(0f, 180f, 0f);
            Assert.True(boot.FramesUntil(() => Mathf.RoundToInt(gate.localEulerAngles.y) == 0), boot.Output);
            me.Rotation = Vector3.zero;
            Assert.True(boot.FramesUntil(() => Mathf.RoundToInt(gate.localEulerAngles.y) == 90), boot.Output);
            // A new position with zero rotation also brings the gate to 0, so the door depends on
            // where the player stands relative to the gate, not on rotation alone.
            me.Position = new Vector3(64f, 33f, 60f);
            Assert.True(boot.FramesUntil(() => Mathf.RoundToInt(gate.localEulerAngles.y) == 0), boot.Output);
        }
    }

    [Fact]
    public void ClickingAShapeWithACastActionCastsItWithTheBarAndItsMoments()
    {
        using (var boot = BootEntered())
        {
            ShapeInstance chest;
            Shared.Get<ShapeManager>().GetShape(1, out chest);
            var events = "";
            chest.Model.CastBegin += () => events += "begin ";
            chest.Model.CastEnd += () => events += "end ";
            chest.Interacted += () => events += "interacted";
            var casts = Shared.Get<CastActionsModule.PlayerCastActionsController>();

            // InvokeClick starts the cast at once: Casting and the begin event are both set before
            // any frame passes.
            chest.InvokeClick();
            Assert.True(casts.Casting);
            Assert.Equal("begin ", events);
            Assert.True(HostUi.Find("UICastBarWidget").GetComponent<CastBarWidgetHierarchy>().Widget.gameObject.activeInHierarchy);
            boot.Frames(2);
            // Within two frames, a glow child under the shape becomes active.
            Assert.Contains(HostUi.Find("Shape1").GetComponentsInChildren<Transform>(), fx => fx.name.StartsWith("cast_glow") && fx.gameObject.activeInHierarchy);
            Assert.True(boot.FramesUntil(() => !casts.Casting), boot.Output);
            // CastEnd fires before Interacted, so the interaction happens only once the cast has
            // ended.
            Assert.Equal("begin end interacted", events);
        }
    }

    private Boot BootEntered()
    {
        var boot = BootOnServer();
        // Shapes stays null until the map's shapes are loaded.
        Assert.True(boot.FramesUntil(() => Shared.TryGet(out ShapeManager shapes) && shapes.Shapes != null), boot.Output);
        return boot;
    }

    private static ShapeModel Shape(int id)
    {
        ShapeInstance shape;
        // Fails the test if no shape has this id.
        Assert.True(Shared.Get<ShapeManager>().GetShape(id, out shape));
        return shape.Model;
    }
}
