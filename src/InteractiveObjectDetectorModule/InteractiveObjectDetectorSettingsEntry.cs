using ContentSettingsModule;

namespace InteractiveObjectDetectorModule
{
    /// <summary>
    /// How near the player must be to interact with an object in the world.
    /// </summary>
    public class InteractiveObjectDetectorSettingsEntry : SettingsItem
    {
        public float interactionDistance3D;

        public override void Deserialize()
        {
            interactionDistance3D = TryGetFloat("interactionDistance3D", 0f);
            base.Deserialize();
        }
    }
}
