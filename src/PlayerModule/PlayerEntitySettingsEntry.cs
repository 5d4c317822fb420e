/*
 * Reads the player settings by keys that match the field names exactly, including
 * EquipmentVisibleDistance's capital letter. Every setting is stored as an int except
 * stoppingCollisionDelay, which is a float. Any key that is missing gives 0.
 */
using ContentSettingsModule;

namespace PlayerModule
{
    /// <summary>
    /// The player settings: hits, the simple humanoid bodies' skins, collision stops, view
    /// distances and whether the market is open.
    /// </summary>
    public class PlayerEntitySettingsEntry : SettingsItem
    {
        public int allowMultiHit;
        public int showHealthBarByDefault;
        public int simpleHumanoidSkin;
        public int playerFrameNonSkinned;
        public float stoppingCollisionDelay;
        public int enableStoppingPlayerCollision;
        public int enableStoppingMobCollision;
        public int EquipmentVisibleDistance;
        public int playerLODMaxDistance;
        public int marketAvailable;

        public override void Deserialize()
        {
            allowMultiHit = TryGetInt("allowMultiHit", 0);
            showHealthBarByDefault = TryGetInt("showHealthBarByDefault", 0);
            simpleHumanoidSkin = TryGetInt("simpleHumanoidSkin", 0);
            playerFrameNonSkinned = TryGetInt("playerFrameNonSkinned", 0);
            stoppingCollisionDelay = TryGetFloat("stoppingCollisionDelay", 0f);
            enableStoppingPlayerCollision = TryGetInt("enableStoppingPlayerCollision", 0);
            enableStoppingMobCollision = TryGetInt("enableStoppingMobCollision", 0);
            EquipmentVisibleDistance = TryGetInt("EquipmentVisibleDistance", 0);
            playerLODMaxDistance = TryGetInt("playerLODMaxDistance", 0);
            marketAvailable = TryGetInt("marketAvailable", 0);
            // The base reading runs after the fields here have been set.
            base.Deserialize();
        }
    }
}
