/*
 * Hint behaviour that shows the hint while the local player stands within the shape's interaction
 * distance, and hides it when the player leaves. Each FixedUpdate measures the distance and sets
 * InArea, whose setter shows or hides only on a change. The exit distance is 5% larger than the
 * entry distance, so a player standing at the edge does not make the hint flicker.
 */
using SolleTo.Infrastructure;
using Infrastructure;
using InteractiveObjectDetectorModule;
using PopUpModule;
using UnityEngine;
using WindowsModule;

namespace ShapeInteractionModule
{
    public class StayNearShapeHintOnInteractionBehaviour : ShapeHintOnInteractionBehaviour
    {
        private float defaultDistance_;
        private bool inArea_;

        public override InteractWithShapeType InteractWithShapeType
        {
            get { return InteractWithShapeType.StayNear; }
        }

        private bool InArea
        {
            set
            {
                if (inArea_ != value)
                {
                    inArea_ = value;
                    InAreaChanged();
                }
            }
        }

        public override void Start(IShapeHintOnInteractionContext context)
        {
            base.Start(context);
            defaultDistance_ = InteractiveObjectDetectorContentMap.InteractiveObjectDetector.interactionDistance3D;
            // Without a UnityEvent no updates run and the hint never shows.
            if (context_.UnityEvent != null)
            {
                context_.UnityEvent.Subscribe(UnityEventType.FixedUpdate, Update);
            }
        }

        public override void Stop()
        {
            if (context_.UnityEvent != null)
            {
                context_.UnityEvent.Unsubscribe(UnityEventType.FixedUpdate, Update);
            }
            // Forcing false after unsubscribing hides a hint that is still on show.
            InArea = false;
        }
        
        private void Update()
        {
            if (context_.GraphicsLoading)
            {
                return;
            }
            var distance = Vector3.Distance(context_.MyPlayerModel.model.Position, ShapeModel.position);
            var interactionDistance = ShapeModel.interactionDistance;
            // The shape's distance is used only when it is set and above zero. Otherwise the
            // detector default is used as a float, without truncation.
            var nearUnityDistance = interactionDistance.HasValue && interactionDistance.Value > 0 ? interactionDistance.Value : defaultDistance_;
            // Example: with a range of 4, the hint shows below 4 and stays until the distance
            // reaches 4.2.
            InArea = inArea_ ? distance < 1.05f * nearUnityDistance : distance < nearUnityDistance;
        }

        private void InAreaChanged()
        {
            if (inArea_)
            {
                context_.ShowMessage(presentationParams_);
            }
            else
            {
                context_.HideMessage(presentationParams_);
            }
        }
    }
}
