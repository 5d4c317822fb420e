/*
 * Assembles a lightweight player body from four items in one graphics bundle: body view, held
 * item, animation and skin. Callers assign graphics, call SetModel, then Init and Load; Dispose
 * unsubscribes and removes the items. When the bundle reports Loaded, the view instance is
 * published to the player model and Updated is raised.
 */
using GraphicsLoaderModule;
using UnityEngine;

namespace PlayerModule.Playmate
{
    public class SimpleHumanBodyView : IBodyView
    {
        private GraphicsItemController item_;
        private PlayerModel model_;
        private GraphicsItemController skin_;
        private GraphicsAnimatorItemController view_;
        private GraphicsItemController anim_;

        /// <summary>
        /// Must be assigned before Init, which adds every item to it.
        /// </summary>
        public GraphicsAnimatorBundle graphics { get; set; }
        
        public bool supportsItem => true;
        public bool supportsSkin => true;
        public int Type { get; set; } = 2048;
        public event System.Action Updated;

        public void Dispose()
        {
            graphics.Loaded -= HandleItemAnimationsLoaded;
            graphics.Remove(view_);
            graphics.Remove(item_);
            graphics.Remove(skin_);
            graphics.Remove(anim_);
        }

        /// <summary>
        /// The animation and skin items both target the view, and the held item becomes a hierarchy
        /// child of it, so all three depend on the view added first.
        /// </summary>
        public void Init()
        {
            view_ = graphics.AddItem(GraphicsItemType.HumanBodySimple);
            item_ = graphics.AddItem(GraphicsItemType.UsableArtikulModel);
            anim_ = graphics.AddItem(GraphicsItemType.AnimationBodySimple);
            anim_.Model.AddAnimationTarget(view_.Model);
            skin_ = graphics.AddItem(GraphicsItemType.BodySkinModel);
            view_.Model.AddHierarchyChild(item_.Model);
            skin_.Model.AddSkinTarget(view_.Model);
            graphics.Loaded += HandleItemAnimationsLoaded;
        }

        /// <summary>
        /// Needs SetModel first, because the skin and held item are loaded by the ids stored on the
        /// model.
        /// </summary>
        public void Load()
        {
            graphics.LoadInvariable();
            graphics.Load(GraphicsItemType.BodySkinModel, model_.SkinId);
            graphics.Load(GraphicsItemType.UsableArtikulModel, model_.SelectedArtikul);
        }

        public void SetModel(PlayerModel model)
        {
            model_ = model;
        }

        /// <summary>
        /// Hands the loaded view's GameObject and transform to the model's visual, so other code
        /// reads the body through the model.
        /// </summary>
        private void HandleItemAnimationsLoaded()
        {
            view_.Model.Animator.SetApplyRootMotion(true);
            model_.visual.GameObject = view_.View.Instance;
            model_.visual.Transform = view_.View.Instance.transform;
            Updated.SafeInvoke();
        }
    }
}
