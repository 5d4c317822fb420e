using GraphicsLoaderModule;
using ShapesModule;

namespace ShapeInteractionModule
{
    /// <summary>
    /// A shape component that works with the shape's graphics.
    /// </summary>
    public abstract class ShapeGraphicsComponent : ShapeComponent
    {
        protected GraphicsAnimatorBundle graphics_;

        public override void Attach(ShapeInstance shape)
        {
            base.Attach(shape);
            graphics_ = shape.Graphics;
        }
    }
}
