using System.Collections.Generic;
using SolleTo.Content;

namespace MobsModule.Content
{
    /// <summary>
    /// The mob tables: mobs, their groups and models, the mobs placed on maps and the behaviours
    /// that spawn them, and the mob settings.
    /// </summary>
    public class MobsContentMap : ContentMapBase
    {
        public static Dictionary<int, MobsEntries> Mobs;
        public static Dictionary<int, MobGroupsEntries> MobGroups;
        public static Dictionary<int, MobModelsEntries> MobModels;
        public static Dictionary<int, MapMobsEntries> MapMobs;
        public static Dictionary<int, MapMobBehaviorsEntries> MapMobBehaviors;
        public static MobSettingsEntry MobSettings;

        public override void Deserialize()
        {
            Mobs = ReadInt<MobsEntries>("mobs");
            MobGroups = ReadInt<MobGroupsEntries>("mob_groups");
            MobModels = ReadInt<MobModelsEntries>("mob_models");
            MapMobs = ReadInt<MapMobsEntries>("map_mobs");
            MapMobBehaviors = ReadInt<MapMobBehaviorsEntries>("map_mob_behaviors");
            base.Deserialize();
        }

        public override void DeserializeSettings()
        {
            MobSettings = new MobSettingsEntry();
            MobSettings.Deserialize();
        }
    }
}
