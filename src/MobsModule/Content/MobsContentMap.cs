/*
 * Loads the mob tables into static dictionaries keyed by int, and the mob settings into one entry,
 * so that entry classes can find one another's rows through these fields. The fields stay null
 * until their loader runs. Deserialize reads the tables and DeserializeSettings reads the
 * settings; each is called on its own.
 */
using System.Collections.Generic;
using SolleTo.Content;

namespace MobsModule.Content
{
    /// <summary>
    /// The mob tables: mobs, their groups and models, the mobs placed on maps and the behaviours
    /// that spawn them, the kinds' stats, items and weapons, and the mob settings.
    /// </summary>
    public class MobsContentMap : ContentMapBase
    {
        public static Dictionary<int, MobsEntries> Mobs;
        public static Dictionary<int, MobGroupsEntries> MobGroups;
        public static Dictionary<int, MobModelsEntries> MobModels;
        public static Dictionary<int, MapMobsEntries> MapMobs;
        public static Dictionary<int, MapMobBehaviorsEntries> MapMobBehaviors;
        public static Dictionary<int, MobStatsEntries> MobStats;
        public static Dictionary<int, MobItemsEntries> MobItems;
        public static Dictionary<int, MobWeaponsEntries> MobWeapons;
        public static MobSettingsEntry MobSettings;

        /// <summary>
        /// Mobs is read before MobGroups, so a MobsEntries row cannot resolve its groups while it
        /// is being read; its groups getter waits until MobGroups is set.
        /// </summary>
        public override void Deserialize()
        {
            Mobs = ReadInt<MobsEntries>("mobs");
            MobGroups = ReadInt<MobGroupsEntries>("mob_groups");
            MobModels = ReadInt<MobModelsEntries>("mob_models");
            MapMobs = ReadInt<MapMobsEntries>("map_mobs");
            MapMobBehaviors = ReadInt<MapMobBehaviorsEntries>("map_mob_behaviors");
            MobStats = ReadInt<MobStatsEntries>("mob_stats");
            MobItems = ReadInt<MobItemsEntries>("mob_items");
            MobWeapons = ReadInt<MobWeaponsEntries>("mob_weapons");
            base.Deserialize();
        }

        /// <summary>
        /// MobSettings stays null until this runs.
        /// </summary>
        public override void DeserializeSettings()
        {
            MobSettings = new MobSettingsEntry();
            MobSettings.Deserialize();
        }
    }
}
