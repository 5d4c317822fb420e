
/*
 * Base hint behaviour. Start stores the context and reads the hint params from its model, and the
 * type None with an empty Stop makes it a behaviour that shows nothing. Subclasses call base.Start
 * first, so context_ and presentationParams_ are set before they use ShapeModel.
 */
namespace ShapeInteractionModule
{
    public class ShapeHintOnInteractionBehaviour
    {
        protected IShapeHintOnInteractionContext context_;
        protected HintOnInteractParams           presentationParams_;
        
        public virtual InteractWithShapeType InteractWithShapeType
        {
            get { return InteractWithShapeType.None; }
        }

        protected ShapeModel ShapeModel
        {
            get { return context_.Model; }
        }

        public virtual void Start(IShapeHintOnInteractionContext context)
        {
            context_ = context;
            presentationParams_ = context_.Model.HintOnInteractParams;
        }

        public virtual void Stop()
        {
        }
    }
}
