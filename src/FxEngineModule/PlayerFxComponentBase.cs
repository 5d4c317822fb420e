/*
 * Tracks the fx graphics items a player component adds, and removes all of them from the player
 * graphics on Dispose or reload.
 */
using System.Collections.Generic;
using PlayerModule.Playmate;
using GraphicsLoaderModule;
using InventoryModule;

namespace FxEngineModule
{
    public abstract class PlayerFxComponentBase : PlayerGraphicsComponent
    {
        protected List<GraphicsItemController> fxItems_;

        protected PlayerFxComponentBase()
        {
            fxItems_ = new List<GraphicsItemController>();
        }

        public override void Dispose()
        {
            UnloadAllFxItems();
        }

        /// <summary>
        /// Removing and then clearing makes a second call a no-op.
        /// </summary>
        protected virtual  void UnloadAllFxItems()
        {
            foreach (GraphicsItemController item in fxItems_)
            {
                graphics_.Remove(item);
            }
            fxItems_.Clear();
        }

        /// <summary>
        /// Ids of 0 or less are ignored; other ids get an on-demand fx item that is tracked but not
        /// anchored.
        /// </summary>
        protected void AddFx(int fxId)
        {
            if (fxId <= 0)
            {
                return;
            }
            GraphicsAnimatorItemController graphicsItem = graphics_.AddItem(GraphicsItemType.FxOnDemand);
            graphicsItem.Load(fxId);
            fxItems_.Add(graphicsItem);
        }
    }
}
