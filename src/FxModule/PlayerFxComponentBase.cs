/*
 * Base for player graphics components that own a list of fx items. Both constructors create the
 * list. UnloadAllFxItems removes each item from the graphics bundle and empties the list, and
 * Dispose calls it before the base disposal.
 */
using System.Collections.Generic;
using Common.ArtikulGraphics.Fx.Graphics;
using SolleTo.Content;
using GraphicsLoaderModule;
using InventoryModule;

namespace FxModule
{
    public abstract class PlayerFxComponentBase : PlayerModule.Playmate.PlayerGraphicsComponent
    {
        protected List<GraphicsItemController> fxItems_;


        protected PlayerFxComponentBase()
        {
            fxItems_ = new List<GraphicsItemController>();
        }

        protected PlayerFxComponentBase(GraphicsAnimatorBundle graphics) : base(graphics)
        {
            fxItems_ = new List<GraphicsItemController>();
        }

        public override void Dispose()
        {
            UnloadAllFxItems();
            base.Dispose();
        }

        protected void UnloadAllFxItems()
        {
            foreach (var item in fxItems_)
                graphics_.Remove(item);
            fxItems_.Clear();
        }
    }
}
