using ContentSettingsModule;

namespace LootModule
{
    /// <summary>
    /// How near the player must come to a map object for its private loot to be made.
    /// </summary>
    public class LootSettingsEntry : SettingsItem
    {
        public float DistanceForPrivLootCreate;

        public override void Deserialize()
        {
            DistanceForPrivLootCreate = TryGetFloat("DistanceForPrivLootCreate", 0f);
            base.Deserialize();
        }
    }
}
