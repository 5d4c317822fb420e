
/*
 * Hint behaviour that shows the shape's hint each time the shape is clicked, passing the params'
 * hideTimeout so a top message can hide after that time. It listens on ShapeModel.instance rather
 * than on the context's model, and Stop removes the same handler.
 */
namespace ShapeInteractionModule
{
    public class ClickedShapeHintOnInteractionBehaviour : ShapeHintOnInteractionBehaviour
    {
        public override InteractWithShapeType InteractWithShapeType
        {
            get { return InteractWithShapeType.Clicked; }
        }

        public override void Start(IShapeHintOnInteractionContext context)
        {
            base.Start(context);
            ShapeModel.instance.Clicked += HandleClicked;
        }

        private void HandleClicked()
        {
            context_.ShowMessage(presentationParams_, presentationParams_.hideTimeout);
        }

        public override void Stop()
        {
            ShapeModel.instance.Clicked -= HandleClicked;
        }
    }
}
