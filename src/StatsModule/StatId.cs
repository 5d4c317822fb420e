namespace StatsModule
{
    /// <summary>
    /// The ids of the player's stats, as the game_stats table keys them.
    /// </summary>
    public static class StatId
    {
        public const string SPEED          = "speed";
        public const string DAMAGE         = "damage";
        public const string RESIST_FIRE    = "resist_fire";
        public const string RESIST_ELECTRO = "resist_electro";
        public const string RESIST_NUCLEAR = "resist_nuclear";
        public const string DAMAGE_FIRE    = "damage_fire";
        public const string DAMAGE_ELECTRO = "damage_electro";
        public const string DAMAGE_NUCLEAR = "damage_nuclear";
    }
}
