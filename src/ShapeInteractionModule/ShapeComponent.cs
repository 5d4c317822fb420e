using ShapesModule;

namespace ShapeInteractionModule
{
    /// <summary>
    /// One behaviour of a shape instance: the instance attaches it, then calls Init; Dispose when the
    /// shape goes.
    /// </summary>
    public abstract class ShapeComponent
    {
        public ShapeInstance Shape { get; private set; }

        public ShapeModel Model
        {
            get { return Shape.Model; }
        }

        public virtual void Attach(ShapeInstance shape)
        {
            Shape = shape;
        }

        public abstract void Init();

        public abstract void Dispose();
    }
}
