/*
 * Shows the centre crosshair exactly when the scope does not, by inverting AimScopeHud.ShowsScope
 * on the local player's model. It follows the same lifecycle: create the sprite and subscribe in
 * the constructor, refresh on each aiming or item change, and unsubscribe and destroy in Dispose.
 */
using HudSystem;
using PlayerModule.MyPlayer;
using UnityEngine;

namespace WeaponSightsModule
{
    /// <summary>
    /// The crosshair in the middle of the screen, where the shots go; the scope replaces it while it
    /// shows.
    /// </summary>
    public class CrosshairHud : HeadUpDisplay
    {
        private readonly GameObject crosshair_;
        private readonly MyPlayerModel myPlayerModel_;

        public CrosshairHud()
        {
            prefabsManager.Load(PrefabHolders.WeaponSightsPrefabsHolder);
            crosshair_ = prefabsManager.InstantiateNGUIIn<UISprite>(PrefabNamesNGUI.UICrosshair, nguiManager.FullArea.gameObject).gameObject;
            Shared.Get(out myPlayerModel_);
            myPlayerModel_.model.AimingChanged += HandleAimingChanged;
            myPlayerModel_.model.SelectedArtikulChanged += HandleSelectedArtikulChanged;
            // Sets the starting state, since no event fires until something changes.
            Refresh();
        }

        public override void Dispose()
        {
            myPlayerModel_.model.AimingChanged -= HandleAimingChanged;
            myPlayerModel_.model.SelectedArtikulChanged -= HandleSelectedArtikulChanged;
            Object.Destroy(crosshair_);
            base.Dispose();
        }

        private void HandleSelectedArtikulChanged(int artikulId)
        {
            Refresh();
        }

        private void HandleAimingChanged(bool aiming)
        {
            Refresh();
        }

        private void Refresh()
        {
            // Inverted condition, so the crosshair and the scope never show together, and one of
            // them is always on while both HUDs exist.
            crosshair_.SetActive(!AimScopeHud.ShowsScope(myPlayerModel_.model));
        }
    }
}
