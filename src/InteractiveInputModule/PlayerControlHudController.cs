/*
 * Keeps the player controls HUD in step with the selected weapon or instrument and turns its aim
 * and reload buttons into player model changes. Init fetches the player and inventory models.
 * OnDataLoaded then adds the HUD, subscribes to selection changes and button clicks, and applies
 * the current selection at once. Dispose undoes the subscriptions.
 */
using HudSystem;
using InventoryModule;
using MyPlayerInput;
using PlayerModule;
using SolleTo.Infrastructure;

namespace InteractiveInputModule
{
    public class PlayerControlHudController : SharedObject
    {
        /// <summary>
        /// Null checks cover disposal before OnDataLoaded, when the HUD was never created or
        /// subscribed.
        /// </summary>
        public override void Dispose()
        {
            if (myPlayerModel_.model != null)
            {
                myPlayerModel_.model.SelectedArtikulChanged -= HandleSelectedArtikulChanged;
            }

            if (playerHud_ != null)
            {
                playerHud_.AimButtonClicked -= HandleAimButtonClicked;
                playerHud_.ReloadButtonClicked -= HandleReloadButtonClicked;
            }
        }

        public override void Init()
        {
            this.GetSharedObject(out myPlayerModel_);
            this.GetSharedObject(out inventoryModel_);
        }

        public override void OnDataLoaded()
        {
            playerHud_ = HudSystem.GuiModuleHolder.Add<PlayerControlsHud>();
            myPlayerModel_.model.SelectedArtikulChanged += HandleSelectedArtikulChanged;
            // Applies the current selection now, since the change event only fires on later
            // changes.
            HandleSelectedArtikulChanged(myPlayerModel_.model.SelectedArtikul);
            playerHud_.AimButtonClicked += HandleAimButtonClicked;
            playerHud_.ReloadButtonClicked += HandleReloadButtonClicked;
        }

        /// <summary>
        /// Missing weapon type falls back to the hand artikul's; an empty Picture uses the hand
        /// icon, otherwise e.g. Id 7 gives "weaponType7". Reload shows only for ReloadShots above
        /// 1, and aiming is always cleared.
        /// </summary>
        private void HandleSelectedArtikulChanged(int id)
        {
            artikul_ = InventoryModuleController.GetWeaponOrInstrument(id);
            WeaponTypesEntries weaponType = artikul_.weaponType ?? InventoryContentMap.CraftSettings.handArtikul.weaponType;
            string iconFileName = string.IsNullOrEmpty(weaponType.Picture)
                ? InventoryContentMap.CraftSettings.handArtikul.weaponType.Icon
                : string.Format("weaponType{0}", weaponType.Id);
            playerHud_.SetActionButton(iconFileName, weaponType.GetFullPicturePath());
            playerHud_.VisibleAimButton = artikul_.WeaponSight != null && artikul_.WeaponSight.AimEnable;
            playerHud_.VisibleReloadButton = artikul_.ReloadShots > 1;
            myPlayerModel_.model.Aiming = false;
        }

        private void HandleAimButtonClicked()
        {
            // Aim clicks are ignored while reloading.
            if (myPlayerModel_.model.weapon.Reloading)
            {
                return;
            }

            // Rechecks the selected slot's artikul at click time rather than the cached one, and
            // toggles aiming only if its sight allows aiming.
            ArtikulsEntries artikul = InventoryModuleController.GetWeaponOrInstrument(inventoryModel_.SelectedSlot.ArtikulId);
            if (artikul == null || artikul.WeaponSight == null || !artikul.WeaponSight.AimEnable)
            {
                return;
            }

            myPlayerModel_.model.Aiming = !myPlayerModel_.model.Aiming;
        }

        private void HandleReloadButtonClicked()
        {
            // A possible reload sets UiAction 4. Otherwise it reports out-of-ammo or full-clip, in
            // that order, or does nothing if neither applies.
            if (myPlayerModel_.model.weapon.CanReload)
            {
                myPlayerModel_.UiAction = 4;
                return;
            }

            if (myPlayerModel_.model.weapon.OutOfClipAmmo)
            {
                MessageBroadcaster.ReportInfo(Localisations.Get("UI_OutOfAmmo"));
                return;
            }

            if (myPlayerModel_.model.weapon.IsFullClip)
            {
                MessageBroadcaster.ReportInfo(Localisations.Get("UI_FullClip"));
            }
        }

        private PlayerControlsHud playerHud_;
        private MyPlayer.MyPlayerModel myPlayerModel_;
        private ArtikulsEntries artikul_;
        private InventoryModel inventoryModel_;
    }
}
