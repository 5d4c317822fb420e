/*
 * Hint behaviour that shows the hint while the shape model reports it is ready to activate, and
 * hides it when that ends. Start reads the current flag before subscribing, so a shape that is
 * already ready shows the hint at once. The setter calls ReadyToActivateChanged only on a real
 * change, so repeated events never show or hide twice.
 */
using PopUpModule;

namespace ShapeInteractionModule
{
    public class ReadyToActivateShapeHintOnInteractionBehaviour : ShapeHintOnInteractionBehaviour
    {
        private bool readyToActivate_;
        
        public override InteractWithShapeType InteractWithShapeType
        {
            get { return InteractWithShapeType.ReadyToActivate; }
        }

        private bool ReadyToActivate
        {
            set
            {
                if (readyToActivate_ != value)
                {
                    readyToActivate_ = value;
                    ReadyToActivateChanged();
                }
            }
        }

        public override void Start(IShapeHintOnInteractionContext context)
        {
            base.Start(context);
            ReadyToActivate = ShapeModel.ReadyToActivate;
            ShapeModel.ReadyToActivateChanged += HandleReadyToActivate;
        }

        public override void Stop()
        {
            ShapeModel.ReadyToActivateChanged -= HandleReadyToActivate;
            // Forcing false after unsubscribing hides a hint that is still on show. When the flag
            // was already false, nothing is called.
            ReadyToActivate = false;
        }

        private void ReadyToActivateChanged()
        {
            if (readyToActivate_)
            {
                context_.ShowMessage(presentationParams_);
            }
            else
            {
                context_.HideMessage(presentationParams_);
            }
        }

        private void HandleReadyToActivate()
        {
            ReadyToActivate = ShapeModel.ReadyToActivate;
        }
    }
}
