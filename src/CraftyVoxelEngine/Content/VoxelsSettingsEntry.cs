using ContentSettingsModule;

namespace CraftyVoxelEngine.Content
{
    /// <summary>
    /// The voxel settings: how long a dug block takes to come back.
    /// </summary>
    public class VoxelsSettingsEntry : SettingsItem
    {
        public int voxelRespawnDelay;

        public override void Deserialize()
        {
            voxelRespawnDelay = TryGetInt("voxelRespawnDelay", 0);
            base.Deserialize();
        }
    }
}
