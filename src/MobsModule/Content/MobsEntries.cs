/*
 * One mob kind. Deserialize reads its scalar columns, and the rows it has in other tables are
 * gathered on first read and cached in private fields. Stats, Items, Weapons and MobDialogs filter
 * a loaded table by this kind's id and order the matches by intKey. groups and MobFxs parse the
 * raw ';'-separated id columns against their tables and skip bad ids. A cache is not rebuilt once
 * set, even when it is empty, so rows added to a table afterwards are not seen.
 */
using System.Collections.Generic;
using System.Linq;
using SolleTo.Content;

namespace MobsModule.Content
{
    /// <summary>
    /// One mob kind. groups lists the mob groups named by the "groups" column, ids separated by
    /// ';'; unknown ids are skipped.
    /// </summary>
    public class MobsEntries : ContentItem
    {
        public int id;
        public string title;
        public int level;
        public int bonus_id;
        public int model_id;
        public float height;
        public float size;

        /// <summary>
        /// Raw "groups" column, kept for the groups getter, which caches its parsed result in
        /// groups_.
        /// </summary>
        private string groupIds_;
        private MobGroupsEntries[] groups_;
        /// <summary>
        /// Raw "fx" column, parsed by MobFxs into mobFxs_.
        /// </summary>
        private string fxIds_;
        private FxEntries[] mobFxs_;
        private MobStatsEntries[] stats_;
        private MobItemsEntries[] items_;
        private MobWeaponsEntries[] weapons_;
        private List<DialogueModule.MobDialogsEntries> mobDialogs_;

        public int Gender { get; set; }

        public int HealthMax { get; set; }

        public int ArmorMax { get; set; }

        public int RespawnTimeMin { get; set; }

        public int RespawnTimeMax { get; set; }

        /// <summary>
        /// 1 when a killed mob of this kind comes back after its respawn time.
        /// </summary>
        public int Restorable { get; set; }

        public bool IsNPC { get; set; }

        public bool IsStationary { get; set; }

        /// <summary>
        /// The kind's rows of mob_stats, mob_items and mob_weapons, by their ids.
        /// </summary>
        public MobStatsEntries[] Stats
        {
            // Scans every MobStats row for this id on first read. For example, rows 7 and 3 with
            // MobId 12 give [3, 7] for mob 12.
            get { return stats_ ?? (stats_ = MobsContentMap.MobStats.Values.Where(row => row.MobId == id).OrderBy(row => row.intKey).ToArray()); }
        }

        public MobItemsEntries[] Items
        {
            get { return items_ ?? (items_ = MobsContentMap.MobItems.Values.Where(row => row.MobId == id).OrderBy(row => row.intKey).ToArray()); }
        }

        /// <summary>
        /// The kind's dialogues (its rows of mob_dialogs), by their ids.
        /// </summary>
        public List<DialogueModule.MobDialogsEntries> MobDialogs
        {
            // Matches the dialogue table's lower-case mob_id field and is cached like the other
            // lists.
            get { return mobDialogs_ ?? (mobDialogs_ = DialogueModule.DialogueContentMap.MobDialogs.Values.Where(row => row.mob_id == id).OrderBy(row => row.intKey).ToList()); }
        }

        public MobWeaponsEntries[] Weapons
        {
            get { return weapons_ ?? (weapons_ = MobsContentMap.MobWeapons.Values.Where(row => row.MobId == id).OrderBy(row => row.intKey).ToArray()); }
        }

        /// <summary>
        /// Built on first read once MobGroups is loaded.
        /// </summary>
        public MobGroupsEntries[] groups
        {
            get
            {
                // While MobGroups is unset, this returns groups_ while it is still null. Nothing
                // is cached, so a later read tries again.
                if (groups_ != null || MobsContentMap.MobGroups == null)
                {
                    return groups_;
                }
                var list = new List<MobGroupsEntries>();
                // RemoveEmptyEntries drops the empty pieces that an empty column or a doubled or
                // trailing ';' leaves. For example, "4;;9;" yields "4" and "9".
                foreach (var groupId in groupIds_.Split(new[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries))
                {
                    MobGroupsEntries group;
                    int key;
                    // Non-numeric ids fail TryParse, and ids missing from MobGroups fail the
                    // lookup; both are skipped. For example, "4;x;9" with only group 4 loaded
                    // gives [group 4].
                    if (int.TryParse(groupId, out key) && MobsContentMap.MobGroups.TryGetValue(key, out group))
                    {
                        list.Add(group);
                    }
                }
                // Once the table is loaded the result is an array, empty rather than null, so
                // later reads skip the rebuild.
                groups_ = list.ToArray();
                return groups_;
            }
        }

        /// <summary>
        /// The mob's effects, named by the "fx" column (ids separated by ';'); built on first read once
        /// the fx table is loaded.
        /// </summary>
        public FxEntries[] MobFxs
        {
            get
            {
                // Same rule as groups: while the fx table is unset, mobFxs_ is returned still
                // null.
                if (mobFxs_ == null && FxEngineModule.FxEngineContentMap.Fx != null)
                {
                    var list = new List<FxEntries>();
                    foreach (var fxId in fxIds_.Split(new[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries))
                    {
                        FxEntries fx;
                        int key;
                        if (int.TryParse(fxId, out key) && FxEngineModule.FxEngineContentMap.Fx.TryGetValue(key, out fx))
                        {
                            list.Add(fx);
                        }
                    }
                    mobFxs_ = list.ToArray();
                }
                return mobFxs_;
            }
        }

        public override void Deserialize()
        {
            id = TryGetInt("id", 0);
            intKey = id;
            title = TryGetString("title", string.Empty);
            level = TryGetInt("level", 0);
            bonus_id = TryGetInt("bonus_id", 0);
            model_id = TryGetInt("model_id", 0);
            height = TryGetFloat("height", 0f);
            size = TryGetFloat("size", 0f);
            // Only the raw id lists are stored here, because the groups and fx tables may not be
            // loaded yet.
            groupIds_ = TryGetString("groups", string.Empty);
            fxIds_ = TryGetString("fx", string.Empty);
            Gender = TryGetInt("gender", 0);
            HealthMax = TryGetInt("health_max", 0);
            ArmorMax = TryGetInt("armor_max", 0);
            RespawnTimeMin = TryGetInt("respawn_time_min", 0);
            RespawnTimeMax = TryGetInt("respawn_time_max", 0);
            Restorable = TryGetInt("restorable", 0);
            // Only 1 sets the flag; 0, 2 or a missing column all read as false.
            IsNPC = TryGetInt("is_npc", 0) == 1;
            IsStationary = TryGetInt("is_stationary", 0) == 1;
            base.Deserialize();
        }
    }
}
