using System.Collections.Generic;
using MapsModule;

namespace PvpMapSelectionModule
{
    /// <summary>
    /// Picks maps of a mode to suggest.
    /// </summary>
    public static class PvpMapSelectionModel
    {
        private static readonly System.Random random_ = new System.Random();

        /// <summary>
        /// Up to count maps of the list in random order, other than the current one, that the
        /// content knows; those whose average level is nearest the player's come first.
        /// </summary>
        public static List<int> SelectRandomMaps(List<int> maps, int level, int mapId, int count)
        {
            var candidates = new List<int>();
            foreach (var id in maps)
            {
                if (id != mapId && MapsModuleContentMap.Maps.ContainsKey(id))
                    candidates.Add(id);
            }
            var keys = new Dictionary<int, double>();
            foreach (var id in candidates)
                keys[id] = System.Math.Abs(MapsModuleContentMap.Maps[id].avg_level - level) + random_.NextDouble();
            candidates.Sort((a, b) => keys[a].CompareTo(keys[b]));
            if (candidates.Count > count)
                candidates.RemoveRange(count, candidates.Count - count);
            return candidates;
        }
    }
}
