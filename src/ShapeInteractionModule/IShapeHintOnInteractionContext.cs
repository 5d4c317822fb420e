/*
 * Describes what a shape hint depends on: the player model, a UnityEvent, the graphics loading
 * state and the shape model. It offers show and hide calls taking HintOnInteractParams. The
 * companion enums name presentation styles, interaction kinds and shape states.
 */
using SolleTo.Infrastructure;
using SolleTo.Requirements;
using MyPlayerInput;
using PlayerModule;
using QuestsModule;
using UnityEngine;
namespace ShapeInteractionModule
{
    public interface IShapeHintOnInteractionContext
    {
        PlayerModule.MyPlayer.MyPlayerModel MyPlayerModel { get; }
        UnityEvent UnityEvent { get; }
        bool GraphicsLoading { get; }

        ShapeModel Model { get; }
        /// <summary>
        /// The optional hideTimeout is 0 when omitted.
        /// </summary>
        void ShowMessage(HintOnInteractParams presentationParams, float hideTimeout = 0);
        void HideMessage(HintOnInteractParams presentationParams);
    }
    
    public enum HintPresentationType
    {
        MessageInWindow = 0,
        OutgoingMessage,
        TopMessage,
        ProceduralWindow
    }
    
    public enum InteractWithShapeType
    {
        None = 0,
        Clicked,
        StayNear,
        ReadyToActivate,
    }

    public enum ShapeState
    {
        Undefined = 0,
        Interactive,
        Lootable,
        Upgrading,
        Highlighted,
        Door,
        BuildingWannabe,
    }
}
