using System.Collections.Generic;

namespace IslandModule
{
    /// <summary>
    /// The island's live buildings, on the island map.
    /// </summary>
    public class IslandController : SharedObject
    {
        private readonly List<IslandBuilding> buildings_ = new List<IslandBuilding>();

        public IList<IslandBuilding> Buildings
        {
            get { return buildings_; }
        }
    }
}
