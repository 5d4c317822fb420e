/*
 * Loads the artikul pathfinding node entries into a static int-keyed dictionary. It assigns the
 * key names that each entry's Deserialize reads with before reading any entry, and
 * ObjectsProviderManager builds its cost data from the resulting dictionary.
 */
using System.Collections.Generic;
using SolleTo.Content;

namespace ObjectsFinderModule.Content
{
    public class ArtikulsPathfindingContentMap : ContentMapBase
    {
        public static Dictionary<int, ArtikulPathfindingNodesEntries> ArtikulPathfindingNodes;
        
        public override void Deserialize()
        {
            ArtikulsPathfindingContentKeys.Deserialize();
			
			ArtikulPathfindingNodes = this.ReadInt<ArtikulPathfindingNodesEntries>(ArtikulsPathfindingContentKeys.artikul_pathfinding_nodes);
			
            base.Deserialize();
        }
    }
}
