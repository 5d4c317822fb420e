/*
 * Shows a full-screen scope sprite while the local player aims a weapon whose sight has aiming
 * enabled, and hides it otherwise. The constructor loads the sights prefabs, creates the sprite,
 * subscribes to the player's aiming and selected-item changes, and sets the first state. Each
 * change re-runs the same check. Dispose unsubscribes and destroys the sprite. ShowsScope is
 * static so CrosshairHud can decide on exactly the same condition.
 */
using HudSystem;
using InventoryModule;
using PlayerModule;
using PlayerModule.MyPlayer;
using UnityEngine;

namespace WeaponSightsModule
{
    /// <summary>
    /// The scope over the screen while the local player aims with a weapon whose sight aims.
    /// </summary>
    public class AimScopeHud : HeadUpDisplay
    {
        private readonly GameObject scope_;
        private readonly MyPlayerModel myPlayerModel_;

        public AimScopeHud()
        {
            prefabsManager.Load(PrefabHolders.WeaponSightsPrefabsHolder);
            scope_ = prefabsManager.InstantiateNGUIIn<UISprite>(PrefabNamesNGUI.UIAimScope, nguiManager.FullArea.gameObject).gameObject;
            Shared.Get(out myPlayerModel_);
            myPlayerModel_.model.AimingChanged += HandleAimingChanged;
            myPlayerModel_.model.SelectedArtikulChanged += HandleSelectedArtikulChanged;
            // Sets the starting visibility, since neither event fires until something changes.
            Refresh();
        }

        /// <summary>
        /// Whether the player looks through a sight.
        /// </summary>
        public static bool ShowsScope(PlayerModel model)
        {
            var weapon = InventoryModuleController.GetWeaponOrInstrument(model.SelectedArtikul);
            // Not aiming, no weapon or instrument for the selected item, no sight, or a sight with
            // AimEnable off all give false.
            return model.Aiming && weapon != null && weapon.WeaponSight != null && weapon.WeaponSight.AimEnable;
        }

        public override void Dispose()
        {
            // Unsubscribing before the destroy keeps model events from reaching a sprite that no
            // longer exists.
            myPlayerModel_.model.AimingChanged -= HandleAimingChanged;
            myPlayerModel_.model.SelectedArtikulChanged -= HandleSelectedArtikulChanged;
            Object.Destroy(scope_);
            base.Dispose();
        }

        /// <summary>
        /// Switching items while still aiming can switch to a weapon without a sight, so the check
        /// is re-run.
        /// </summary>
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
            scope_.SetActive(ShowsScope(myPlayerModel_.model));
        }
    }
}
