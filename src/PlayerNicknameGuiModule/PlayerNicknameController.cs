/*
 * Ties one nickname model to a view borrowed from the shared manager's pool. A view is taken when
 * the model becomes visible and returned when it hides or the controller is disposed. Visibility
 * changes arrive through the model's VisibleChanged event. Update first lets the visibility
 * controller refresh the model, then updates the view if one is held. Dispose must be called to
 * release the view and unsubscribe.
 */
using System;

namespace PlayerNicknameGuiModule
{
    public class PlayerNicknameController : IDisposable
    {
        public PlayerNicknameModel model;
        private PlayerNicknameView view_;
        private ObjectPool<PlayerNicknameView> pool_;

        private NicknameVisibilityController visibilityController_;

        public PlayerNicknameController()
        {
            model = new PlayerNicknameModel();

            model.VisibleChanged += HandleVisibleChanged;

            visibilityController_ = new NicknameVisibilityController(model);

            pool_ = Shared.Get<PlayerNicknamesManager>().Pool;

            // Applies the starting state; a fresh model's Visible is false, so no view is taken
            // yet.
            SetVisible(model.Visible);
        }

        public void Update()
        {
            visibilityController_.Update();

            if(view_ != null)
            {
                view_.Update();
            }
        }

        private void HandleVisibleChanged()
        {
            SetVisible(model.Visible);
        }

        private void SetVisible(bool visible)
        {
            if(visible)
            {
                if(view_ == null)
                {
                    view_ = pool_.Get();
                    view_.SetModel(model);
                }

                view_.SetVisible(true);
            }
            else
            {
                if(view_ != null)
                {
                    view_.SetVisible(false);
                    view_.SetModel(null);

                    pool_.Release(view_);
                }

                view_ = null;
            }
        }

        public void Dispose()
        {
            SetVisible(false);

            model.VisibleChanged -= HandleVisibleChanged;
        }
    }
}
