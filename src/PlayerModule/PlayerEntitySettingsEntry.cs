using ContentSettingsModule;

namespace PlayerModule
{
    /// <summary>
    /// The player settings: hurt and death fx, hits, the simple humanoid body, collision stops,
    /// view distances and whether the market is open.
    /// </summary>
    public class PlayerEntitySettingsEntry : SettingsItem
    {
        public int defaultHurtFx;
        public int defaultHurtFxFemale;
        public int defaultDeathFx;
        public int defaultDeathFxFemale;
        public int allowMultiHit;
        public int showHealthBarByDefault;
        public int simpleHumanoidSkin;
        public int simpleHumanoidAnimation;
        public int playerFrameNonSkinned;
        public float stoppingCollisionDelay;
        public int enableStoppingPlayerCollision;
        public int enableStoppingMobCollision;
        public int EquipmentVisibleDistance;
        public int playerLODMaxDistance;
        public int marketAvailable;

        public override void Deserialize()
        {
            defaultHurtFx = TryGetInt("defaultHurtFx", 0);
            defaultHurtFxFemale = TryGetInt("defaultHurtFxFemale", 0);
            defaultDeathFx = TryGetInt("defaultDeathFx", 0);
            defaultDeathFxFemale = TryGetInt("defaultDeathFxFemale", 0);
            allowMultiHit = TryGetInt("allowMultiHit", 0);
            showHealthBarByDefault = TryGetInt("showHealthBarByDefault", 0);
            simpleHumanoidSkin = TryGetInt("simpleHumanoidSkin", 0);
            simpleHumanoidAnimation = TryGetInt("simpleHumanoidAnimation", 0);
            playerFrameNonSkinned = TryGetInt("playerFrameNonSkinned", 0);
            stoppingCollisionDelay = TryGetFloat("stoppingCollisionDelay", 0f);
            enableStoppingPlayerCollision = TryGetInt("enableStoppingPlayerCollision", 0);
            enableStoppingMobCollision = TryGetInt("enableStoppingMobCollision", 0);
            EquipmentVisibleDistance = TryGetInt("EquipmentVisibleDistance", 0);
            playerLODMaxDistance = TryGetInt("playerLODMaxDistance", 0);
            marketAvailable = TryGetInt("marketAvailable", 0);
            base.Deserialize();
        }
    }
}
