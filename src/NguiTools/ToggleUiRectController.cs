/*
 * Ties the crosshair game option to how anchors update. OnDataLoaded subscribes ToggleUiRect to
 * the shared options controller, and Dispose unsubscribes it when that controller was obtained.
 */
using GameOptionsModule;

namespace NguiTools
{
    public class ToggleUiRectController : SharedObject
    {
        private GameOptionsController gameOptionsController_;

        public override void Dispose()
        {
            if(gameOptionsController_ != null)
            {
                gameOptionsController_.RemoveHandler(ToggleUiRect);
            }
        }

        public override void OnDataLoaded()
        {
            GetSharedObject(out gameOptionsController_);

            gameOptionsController_.AddHandler(GameOptionsType.CROSSHAIR, ToggleUiRect);
        }

        private void ToggleUiRect(bool value)
        {
            // True selects OnEnable and false selects OnUpdate, and the chosen mode goes to
            // NguiUtils.ToggleAllAnchors.
            var anchorUpdate = value ? UIRect.AnchorUpdate.OnEnable : UIRect.AnchorUpdate.OnUpdate;

            NguiUtils.ToggleAllAnchors(anchorUpdate);
        }
    }
}
