/*
 * Lets a shape with a cast action be clicked to start that action through
 * PlayerCastActionsController, and plays the action's target effects on the shape's graphics. Init
 * subscribes to clicks and loads the effects only when the model entry has a CastActionId above
 * zero. Otherwise it calls HandleCastCompleted(false), which does nothing. A click that starts the
 * cast fires the "cast_start" moment and the model's cast-begin event. A successful completion
 * fires "cast_end", the cast-end event and the shape's interacted event.
 */
using System.Collections.Generic;
using CastActionsModule;
using FxEngineModule;
using GraphicsLoaderModule;
using ShapesModule;
using WindowsModule;

namespace ShapeInteractionModule
{
    public class ShapeCastActionComponent : ShapeGraphicsComponent
    {
        private List<GraphicsItemController> fxItems_; 
        
        public override void Init()
        {
            var instance = Model.Entry;
            // No entry, or an id of 0 or less, leaves clicks unhandled. Dispose removes the click
            // handler either way.
            if (instance != null && instance.CastActionId > 0)
            {
                Shape.Clicked += HandleClicked;
                CastActionsEntries entry;
                if (CastActionsContentMap.CastActions.TryGetValue(instance.CastActionId, out entry))
                {
                    AddFx(entry);
                }
            }
            else
            {
                HandleCastCompleted(false);
            }
        }
        
        public override void Dispose()
        {
            UnloadAllFxItems();
            Shape.Clicked -= HandleClicked;
        }
        
        private void HandleClicked()
        {
            var instance = Model.Entry;
            if (instance == null)
                return;
            var playerCastActionsController = Shared.Get<PlayerCastActionsController>();
            // HandleCastCompleted is passed as the completion callback. The start-side moment and
            // event fire only when TryCastAction returns true.
            if (playerCastActionsController.TryCastAction(instance.CastActionId, CastTargetType.Shape, Model.Entry.Id, HandleCastCompleted))
            {
                if (graphics_ != null)
                {
                    graphics_.HandleMoment(new FxEventArgs{moment = FxMoments.NameToId("cast_start")});
                }
                Model.InvokeCastBegin();
            }
        }

        private void UnloadAllFxItems()
        {
            // Nothing to remove when graphics were never set or no effects were added.
            if (graphics_ == null || fxItems_ == null)
                return;
            foreach (var item in fxItems_)
            {
                graphics_.Remove(item);
            }
            fxItems_.Clear();
        }

        private void HandleCastCompleted(bool success)
        {
            if (success)
            {
                if (graphics_ != null)
                {
                    graphics_.HandleMoment(new FxEventArgs{moment = FxMoments.NameToId("cast_end")});
                }
                Model.InvokeCastEnd();
                Shape.InvokeInteracted();
            }
        }

        private void AddFx(CastActionsEntries entry)
        {
            // Without graphics no effects are added and fxItems_ keeps its contents.
            if (graphics_ == null)
            {
                return;
            }
            // Effects already present are removed first, so calling AddFx again does not stack
            // them.
            UnloadAllFxItems();
            fxItems_ = fxItems_ ?? new List<GraphicsItemController>();
            foreach (var item in entry.TargetFx)
            {
                var controller = graphics_.AddItem(GraphicsItemType.Fx);
                controller.Load(item.Id);
                fxItems_.Add(controller);
            }
        }
    }
}
