using System.Collections.Generic;
using PlayerModule;

namespace StatsModule
{
    /// <summary>
    /// A player's stats by id.
    /// </summary>
    public class PlayerStatsModel
    {
        public PlayerModel Player { get; private set; }

        private readonly Dictionary<string, StatModel> stats_ = new Dictionary<string, StatModel>();

        public PlayerStatsModel(PlayerModel player)
        {
            Player = player;
        }

        public StatModel GetOrAddStat(string id)
        {
            StatModel stat;
            if (!stats_.TryGetValue(id, out stat))
            {
                stat = new StatModel(id);
                stats_[id] = stat;
            }
            return stat;
        }

        /// <summary>
        /// Has every stat work out its real value again.
        /// </summary>
        public void InvokeUpdate()
        {
            foreach (var stat in stats_.Values)
                stat.InvokeUpdated();
        }
    }
}
