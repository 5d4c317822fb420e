namespace GraphicsLoaderModule
{
    using SolleTo.Infrastructure.FileSystem;
    using UnityEngine;

    /// <summary>
    /// Base of the graphics services, one for each GraphicsItemType; GraphicsTypeManager finds
    /// them. By default an item's file is an asset bundle whose main asset becomes the item's
    /// instance.
    /// </summary>
    public abstract class GraphicsService : IGraphicsService
    {
        public virtual bool IsAnimation => false;
        public virtual bool IsBody => false;
        public virtual bool IsUsable => false;
        public virtual bool IsAnimated => false;
        public virtual bool IsInvariable => false;
        public virtual bool ResetRotationOnAnchorParenting => false;
        public virtual bool InternalVisibleControl => false;
        public virtual bool IsLight => false;

        /// <summary>
        /// Its items load only when forced (an effect, at its moment).
        /// </summary>
        public virtual bool LoadOnDemand => false;

        /// <summary>
        /// The anchors an item goes under after its own.
        /// </summary>
        public string[] defaultAnchors = new string[0];

        public virtual AnchorMode AnchorMode => AnchorMode.PlainParent;
        public abstract GraphicsItemType Type { get; }

        public virtual bool TryGetFileName(int id, out string fileName)
        {
            fileName = null;
            return false;
        }

        public virtual string[] GetAnchorsNames(int id)
        {
            return null;
        }

        public virtual void Setup(GraphicsItemController item)
        {
        }

        public virtual void Instantiate(GraphicsItemController item, FileHolder file)
        {
            item.SetInstance(file.Instantiate() as GameObject);
        }

        public virtual void PostInstantiate(GraphicsItemController item)
        {
        }

        public virtual LoadGraphicsItemTask GetTask(GraphicsItemController item, int id)
        {
            return new LoadGraphicsItemTask(item, id);
        }
    }
}
