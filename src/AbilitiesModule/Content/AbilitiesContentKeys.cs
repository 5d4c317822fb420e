/*
 * Holds the string keys used to read ability content rows, and four row types that fill their
 * fields by those keys. AbilitiesContentKeys.Deserialize has to run before any row's Deserialize
 * or GetFullIconPath, because every key is a static field that stays null until that method
 * assigns it. Each row type reads its id first, copies it into intKey, reads its other columns
 * with 0 or an empty string as the fallback argument, and calls base.Deserialize last. The
 * ability_id and action_id columns are read as plain integers, and nothing here checks them
 * against other rows.
 */
using SolleTo.Content;
using SolleTo.Infrastructure;

namespace AbilitiesModule.Content
{
    /// <summary>
    /// Static key table shared by all four row types, so it must be filled once before any row is
    /// read.
    /// </summary>
    public class AbilitiesContentKeys
    {
        /// <summary>
        /// This is a path prefix, not a column key; GetFullIconPath puts it in front of a row's
        /// icon, so icon "a.png" becomes "content/abilities/icons/a.png".
        /// </summary>
        public static string GetFullIconPath0;
        public static string id;
        public static string title;
        public static string icon;
        public static string cooldown;
        public static string use_duration;
        public static string use_cartridges;
        public static string weapon_recoil_force;
        public static string weapon_range;
        public static string projectiles_per_shot;
        public static string scatter_first_angle;
        public static string ability_id;
        public static string type_id;
        public static string target_type;
        public static string duration;
        public static string action_id;
        public static string stat_id;
        public static string value;
        public static string value_pct;
        public static string fx_id;
        /// <summary>
        /// The last four values name whole tables rather than columns, and none of the row classes
        /// here reads them.
        /// </summary>
        public static string abilities;
        public static string ability_actions;
        public static string ability_stats;
        public static string ability_fx;

        /// <summary>
        /// Verbatim literals are assigned in one pass, so calling this again just writes the same
        /// values back.
        /// </summary>
        public static void Deserialize()
        {
            GetFullIconPath0 = @"content/abilities/icons/";
            id = @"id";
            title = @"title";
            icon = @"icon";
            cooldown = @"cooldown";
            use_duration = @"use_duration";
            use_cartridges = @"use_cartridges";
            weapon_recoil_force = @"weapon_recoil_force";
            weapon_range = @"weapon_range";
            projectiles_per_shot = @"projectiles_per_shot";
            scatter_first_angle = @"scatter_first_angle";
            ability_id = @"ability_id";
            type_id = @"type_id";
            target_type = @"target_type";
            duration = @"duration";
            action_id = @"action_id";
            stat_id = @"stat_id";
            value = @"value";
            value_pct = @"value_pct";
            fx_id = @"fx_id";
            abilities = @"abilities";
            ability_actions = @"ability_actions";
            ability_stats = @"ability_stats";
            ability_fx = @"ability_fx";
        }
    }

    /// <summary>
    /// One ability row: timing, cartridge use and weapon numbers, keyed by id.
    /// </summary>
    public class AbilitiesEntries : SolleTo.Content.ContentItem
    {
        public int id;
        public string title;
        public string icon;
        public float cooldown;
        public float use_duration;
        public int use_cartridges;
        public float weapon_recoil_force;
        public float weapon_range;
        public int projectiles_per_shot;
        public float scatter_first_angle;

        /// <summary>
        /// Plain concatenation with no separator check, so an empty icon returns only the prefix,
        /// and a null prefix (keys not loaded) returns just the icon.
        /// </summary>
        public string GetFullIconPath()
        {
            return AbilitiesContentKeys.GetFullIconPath0 + this.icon;
        }

        #region Deserialize

        public override void Deserialize()
        {
            id = TryGetInt(AbilitiesContentKeys.id, 0);
            // intKey mirrors id so the base item is keyed by the same number; a row with no id
            // gets the fallback 0 for both.
            intKey = id;
            title = TryGetString(AbilitiesContentKeys.title, string.Empty);
            icon = TryGetString(AbilitiesContentKeys.icon, string.Empty);
            cooldown = TryGetFloat(AbilitiesContentKeys.cooldown, 0f);
            use_duration = TryGetFloat(AbilitiesContentKeys.use_duration, 0f);
            use_cartridges = TryGetInt(AbilitiesContentKeys.use_cartridges, 0);
            weapon_recoil_force = TryGetFloat(AbilitiesContentKeys.weapon_recoil_force, 0f);
            weapon_range = TryGetFloat(AbilitiesContentKeys.weapon_range, 0f);
            projectiles_per_shot = TryGetInt(AbilitiesContentKeys.projectiles_per_shot, 0);
            scatter_first_angle = TryGetFloat(AbilitiesContentKeys.scatter_first_angle, 0f);
            // The base step runs after every field and intKey are set, so anything it does sees
            // the filled row.
            base.Deserialize();
        }
        #endregion
    }

    /// <summary>
    /// One action row; type_id and target_type stay raw ints and are not mapped to any enum here.
    /// </summary>
    public class AbilityActionsEntries : SolleTo.Content.ContentItem
    {
        public int id;
        public int ability_id;
        public string title;
        public int type_id;
        public int target_type;
        public float duration;

        #region Deserialize

        public override void Deserialize()
        {
            id = TryGetInt(AbilitiesContentKeys.id, 0);
            intKey = id;
            ability_id = TryGetInt(AbilitiesContentKeys.ability_id, 0);
            title = TryGetString(AbilitiesContentKeys.title, string.Empty);
            type_id = TryGetInt(AbilitiesContentKeys.type_id, 0);
            target_type = TryGetInt(AbilitiesContentKeys.target_type, 0);
            duration = TryGetFloat(AbilitiesContentKeys.duration, 0f);
            base.Deserialize();
        }
        #endregion
    }

    /// <summary>
    /// Minimal row with just two ids besides its own key.
    /// </summary>
    public class AbilityFxEntries : SolleTo.Content.ContentItem
    {
        public int id;
        public int action_id;
        public int fx_id;

        #region Deserialize

        public override void Deserialize()
        {
            id = TryGetInt(AbilitiesContentKeys.id, 0);
            intKey = id;
            action_id = TryGetInt(AbilitiesContentKeys.action_id, 0);
            fx_id = TryGetInt(AbilitiesContentKeys.fx_id, 0);
            base.Deserialize();
        }
        #endregion
    }

    /// <summary>
    /// One stat row; stat_id is a string while value is an int and value_pct a float, each read on
    /// its own with its own fallback.
    /// </summary>
    public class AbilityStatsEntries : SolleTo.Content.ContentItem
    {
        public int id;
        public int action_id;
        public string stat_id;
        public int value;
        public float value_pct;

        #region Deserialize

        public override void Deserialize()
        {
            id = TryGetInt(AbilitiesContentKeys.id, 0);
            intKey = id;
            action_id = TryGetInt(AbilitiesContentKeys.action_id, 0);
            stat_id = TryGetString(AbilitiesContentKeys.stat_id, string.Empty);
            value = TryGetInt(AbilitiesContentKeys.value, 0);
            value_pct = TryGetFloat(AbilitiesContentKeys.value_pct, 0f);
            base.Deserialize();
        }
        #endregion
    }
}
