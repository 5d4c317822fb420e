/*
 * Graphics service for the simple-body animation item. Setup gives animator items an
 * AnimatorOverrideStatesController. TryGetFileName resolves the bundle path of the configured
 * simple humanoid animation. Instantiate wraps the loaded file in a layer holder and appends it to
 * that controller, then removes it again when the item's model is disposed. Instantiate does
 * nothing unless the item's controller is an AnimatorOverrideStatesController, as Setup makes it.
 */
using Animations;
using SolleTo.Infrastructure.FileSystem;
using GraphicsLoaderModule;
using JetBrains.Annotations;
using PlayerModule.Infrastructure;

namespace PlayerModule.Playmate
{
    [UsedImplicitly]
    public class AnimationSimpleBodyService : GraphicsService
    {
        public override GraphicsItemType Type => GraphicsItemType.AnimationBodySimple;

        public override bool IsAnimation => true;
        public override bool IsInvariable => true;

        public override void Instantiate(GraphicsItemController item, FileHolder file)
        {
            // The holder is built and filled before the type checks, so on an unsuitable item it
            // is simply discarded.
            var holder = new AnimatorLayerHolder(AnimatorLayerHolderType.Actual);
            holder.SetData(file);

            var animItem = item as GraphicsAnimatorItemController;
            if (animItem == null)
            {
                return;
            }

            var controller = animItem.AnimatorController as AnimatorOverrideStatesController;
            if (controller == null)
            {
                return;
            }
            
            controller.AppendHolder(holder, true);
            // Ties removal of the holder to the item's disposal, so the shared controller doesn't
            // keep layers of a disposed item.
            item.Model.Disposing += model => { controller.RemoveHolder(holder); };
        }
        
        public override void Setup(GraphicsItemController item)
        {
            var animItem = item as GraphicsAnimatorItemController;
            if (animItem != null)
            {
                animItem.AnimatorController = new AnimatorOverrideStatesController(item.SharedContext, false);
            }
        }

        /// <summary>
        /// The id is ignored and the same animation is always used. Bundle wins over BundleSplit,
        /// and the result is false with a null name when the animation is missing or has neither.
        /// </summary>
        public override bool TryGetFileName(int id, out string fileName)
        {
            if (AnimationsContentMap.Animations.TryGetValue(PlayerContentMap.PlayerEntity.simpleHumanoidAnimation, out var anim))
            {
                if (!string.IsNullOrEmpty(anim.Bundle))
                {
                    fileName = anim.GetFullBundlePath();
                    return true;
                }

                if (!string.IsNullOrEmpty(anim.BundleSplit))
                {
                    fileName = anim.GetFullBundleSplitPath();
                    return true;
                }
            }

            fileName = null;
            return false;
        }
    }
}
