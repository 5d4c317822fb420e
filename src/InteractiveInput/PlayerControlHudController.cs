/*
 * Keeps the player controls HUD in step with the selected article. It creates the HUD, and on
 * every selection change it updates the action icon and the aim and reload buttons and turns
 * aiming off. A Reload result action also turns aiming off.
 */
using InventoryModule;
using MyPlayerInput;
using PlayerModule;
using PlayerModule.MyPlayer;

namespace InteractiveInput
{
    public class PlayerControlHudController : SharedObject
    {
        private PlayerControlsHud playerHud_;
        private MyPlayerModel playerModel_;
        private ArtikulsEntries artikul_;

        public override void Dispose() {
            if (playerModel_.model != null) {
                playerModel_.model.SelectedArtikulChanged -= HandleSelectedArtikulChanged;
                playerModel_.model.ResultAction -= HandleActionChanged;
            }
        }

        public override void Init() {
            this.GetSharedObject(out playerModel_);
        }

        public override void OnDataLoaded() {
            playerHud_ = HudSystem.GuiModuleHolder.Add<PlayerControlsHud>();
            playerModel_.model.SelectedArtikulChanged += HandleSelectedArtikulChanged;
            playerModel_.model.ResultAction += HandleActionChanged;
            // Applies the current selection once, so the HUD is set up before any change event.
            HandleSelectedArtikulChanged(playerModel_.model.SelectedArtikul);
        }

        private void HandleActionChanged(PlayerActionArgs playerActionArgs) {
            if (playerActionArgs.resultAction == EntityActionModel.ActionType.Reload) {
                playerModel_.model.Aiming = false;
            }
        }

        private void HandleSelectedArtikulChanged(int id) {
            artikul_ = InventoryModuleController.GetWeaponOrInstrument(id);

            // A missing weapon type falls back to the hand article's. The icon is "weaponType"
            // plus the type id when a picture is set, so id 7 gives weaponType7; otherwise it is
            // the hand article's icon.
            var weaponType = artikul_.weaponType ?? InventoryContentMap.CraftSettings.handArtikul.weaponType;
            var icon = !string.IsNullOrEmpty(weaponType.picture) ?
                $"weaponType{weaponType.id}" :
                InventoryContentMap.CraftSettings.handArtikul.weaponType.icon;
            
            playerHud_.SetActionButton(icon, weaponType.GetFullPicturePath());
            playerHud_.VisibleAimButton = artikul_.WeaponSight != null && artikul_.WeaponSight.AimEnable;
            // The reload button shows only for more than one shot per reload, so reload_shots 1
            // hides it.
            playerHud_.VisibleReloadButton = artikul_.reload_shots > 1;
            playerHud_.SetReloadButton(artikul_.reload_shots);
            playerModel_.model.Aiming = false;
        }
    }
}
