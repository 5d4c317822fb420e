/*
 * Picks and runs the hint behaviour that matches the shape model's InteractWithShapeType, and acts
 * as that behaviour's context for showing and hiding hints. Init subscribes to type changes and
 * runs the handler once. The handler stops the old behaviour and starts a new one only when the
 * type differs, and Dispose stops the current one. ShowMessage routes a hint by its presentation
 * type to a broadcast, a dialog, the top message bar or a procedural window. HideMessage acts only
 * on top messages.
 */
using SolleTo.Infrastructure;
using GenericWindowsModule;
using PlayerModule.MyPlayer;
using PopUpModule;
using UnityEngine;
using WindowsModule;

namespace ShapeInteractionModule
{
    public class ShapeHintOnInteractionComponent : ShapeGraphicsComponent, IShapeHintOnInteractionContext
    {
        private MyPlayerModel myPlayerModel_;
        private UnityEvent unityEvent_;
        private ShapeHintOnInteractionBehaviour currentBehaviour_;
        
        public MyPlayerModel MyPlayerModel
        {
            get { return myPlayerModel_; }
        }

        public UnityEvent UnityEvent
        {
            get { return unityEvent_; }
        }

        public bool GraphicsLoading
        {
            get { return graphics_.Loading; }
        }

        public override void Init()
        {
            Shared.Get(out myPlayerModel_);
            Shared.Get(out unityEvent_, SharedObjectMode.LifeTimeDependsFromAMemberOwner);
            Model.HintOnInteractTypeChanged += HandleHintOnInteractChanged;
            HandleHintOnInteractChanged();
        }

        /// <summary>
        /// Stops the running behaviour so it removes its own subscriptions.
        /// </summary>
        public override void Dispose()
        {
            if (currentBehaviour_ != null)
            {
                currentBehaviour_.Stop();
            }
        }

        /// <summary>
        /// hideTimeout defaults to 0 and is used only for top messages. Presentation types without
        /// a case show nothing.
        /// </summary>
        public void ShowMessage(HintOnInteractParams presentationParams, float hideTimeout = 0)
        {
            switch (presentationParams.presentationType)
            {
                case HintPresentationType.OutgoingMessage:
                    MessageBroadcaster.ReportInfo(Localisations.Get(presentationParams.localizedMessageKey));
                    break;
                case HintPresentationType.MessageInWindow:
                    DialogWindowManager windowsManager;
                    Shared.Get(out windowsManager);
                    // If a dialog is already on screen, the hint is skipped rather than replacing
                    // it.
                    if (windowsManager != null && !windowsManager.IsShowed)
                    {
                        windowsManager.ShowMessage(Localisations.Get(presentationParams.localizedMessageKey), null, "ok");
                    }
                    break;
                case HintPresentationType.TopMessage:
                    TopMessageController topMessageController;
                    Shared.Get(out topMessageController);
                    topMessageController.ShowMessage(Localisations.Get(presentationParams.localizedMessageKey), hideTimeout);
                    break;
                case HintPresentationType.ProceduralWindow:
                    GenericWindowsManager genericWindowsManager;
                    // TryGet lets a missing window manager skip the hint, whereas the top-message
                    // case uses Get directly.
                    if (Shared.TryGet(out genericWindowsManager))
                    {
                        genericWindowsManager.TryShowWindow(presentationParams.proceduralWindowId);
                    }
                    break;
            }
        }

        /// <summary>
        /// Only top messages are hidden here; other presentation types are left as they are.
        /// </summary>
        public void HideMessage(HintOnInteractParams presentationParams)
        {
            if (presentationParams.presentationType == HintPresentationType.TopMessage)
            {
                TopMessageController topMessageController;
                Shared.Get(out topMessageController);
                topMessageController.HideMessage();
            }
        }

        private void HandleHintOnInteractChanged()
        {
            // The same type keeps the running behaviour, so repeated events do not restart it.
            // Types without a case fall back to the base behaviour, which shows nothing.
            if (currentBehaviour_ == null || currentBehaviour_.InteractWithShapeType != Model.InteractWithShapeType)
            {
                if (currentBehaviour_ != null)
                {
                    currentBehaviour_.Stop();
                }

                switch (Model.InteractWithShapeType)
                {
                    case InteractWithShapeType.StayNear:
                        currentBehaviour_ = new StayNearShapeHintOnInteractionBehaviour();
                        break;
                    case InteractWithShapeType.ReadyToActivate:
                        currentBehaviour_ = new ReadyToActivateShapeHintOnInteractionBehaviour();
                        break;
                    case InteractWithShapeType.Clicked:
                        currentBehaviour_ = new ClickedShapeHintOnInteractionBehaviour();
                        break;
                    default:
                        currentBehaviour_ = new ShapeHintOnInteractionBehaviour();
                        break;
                }
                currentBehaviour_.Start(this);
            }
        }
    }
}
