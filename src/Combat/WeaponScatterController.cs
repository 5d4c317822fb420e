using PlayerModule;
using PlayerModule.MyPlayer;

namespace Combat
{
    /// <summary>
    /// Keeps the local player's weapon scatter at the attack cone of the weapon in hand.
    /// </summary>
    public class WeaponScatterController : SharedObject
    {
        private PlayerModel model_;

        public override void Init()
        {
            model_ = GetSharedObject<MyPlayerModel>().model;
            model_.SelectedArtikulChanged += HandleSelectedArtikulChanged;
            HandleSelectedArtikulChanged(model_.SelectedArtikul);
        }

        public override void Dispose()
        {
            model_.SelectedArtikulChanged -= HandleSelectedArtikulChanged;
        }

        private void HandleSelectedArtikulChanged(int artikulId)
        {
            model_.weapon.Scatter = model_.weapon.AttackCone;
        }
    }
}
