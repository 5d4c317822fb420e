/*
 * An artikul requirement read under the key "SELECT_MIRAVEX" whose value is taken from the
 * player's currently selected artikul.
 */
using InventoryModule;

namespace PlayerModule.MyPlayer
{
    public class SelectArtikulRequirement : ArtikulRequirement
    {
        protected readonly MyPlayerModel myPlayerModel_;

        public SelectArtikulRequirement()
        {
            // The player model is fetched once, so Shared must already hold it when this object is
            // constructed.
            Shared.Get<MyPlayerModel>(out myPlayerModel_);
        }

        public override string Key
        {
            get { return "SELECT_MIRAVEX"; }
        }

        public override bool TryGetValue(int id, out int value)
        {
            // 1 when id is the selected one, otherwise 0. A value is always reported.
            value = myPlayerModel_.model.SelectedArtikul == id ? 1 : 0;
            return true;
        }
    }
}
