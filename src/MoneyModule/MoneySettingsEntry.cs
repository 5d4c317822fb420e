using ContentSettingsModule;

namespace MoneyModule
{
    /// <summary>
    /// The money type of crystals, the hard currency.
    /// </summary>
    public class MoneySettingsEntry : SettingsItem
    {
        public int crystalId;

        public override void Deserialize()
        {
            crystalId = TryGetInt("crystalId", 0);
            base.Deserialize();
        }
    }
}
