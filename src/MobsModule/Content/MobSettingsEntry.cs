using ContentSettingsModule;

namespace MobsModule.Content
{
    /// <summary>
    /// Mob settings: the level gap from which a mob's drop is no goal, and the view zone radius.
    /// </summary>
    public class MobSettingsEntry : SettingsItem
    {
        public int mobDropLevelDiffMax;
        public float mobViewZone;

        public override void Deserialize()
        {
            mobDropLevelDiffMax = TryGetInt("mobDropLevelDiffMax", 0);
            mobViewZone = TryGetFloat("mobViewZone", 0f);
            base.Deserialize();
        }
    }
}
