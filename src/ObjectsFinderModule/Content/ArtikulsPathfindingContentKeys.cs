/*
 * Holds the content field names for artikul pathfinding nodes and reads one node entry from
 * content. The static key strings stay null until ArtikulsPathfindingContentKeys.Deserialize
 * assigns them, so that method must run before any entry's Deserialize reads its fields by those
 * keys.
 */
using SolleTo.Content;

namespace ObjectsFinderModule.Content
{
    public class ArtikulPathfindingNodesEntries : ContentItem
    {
        public int id;
        public string title;
        public string description;
        public float cost;
        public float sort_val;
        
        public override void Deserialize()
        {
            id = TryGetInt(ArtikulsPathfindingContentKeys.id, 0);
            // The id is also copied into the inherited intKey; a missing id falls back to 0.
            intKey = id;
            title = TryGetString(ArtikulsPathfindingContentKeys.title, string.Empty);
            description = TryGetString(ArtikulsPathfindingContentKeys.description, string.Empty);
            cost = TryGetFloat(ArtikulsPathfindingContentKeys.cost, 0f);
            sort_val = TryGetFloat(ArtikulsPathfindingContentKeys.sort_val, 0f);
            base.Deserialize();
        }
    }

    public class ArtikulsPathfindingContentKeys
    {
        public static string id;
        public static string title;
        public static string description;
        public static string cost;
        public static string sort_val;
        public static string artikul_pathfinding_nodes;
        
        public static void Deserialize()
        {
            id = "id";
            title = "title";
            description = "description";
            cost = "cost";
            sort_val = "sort_val";
            artikul_pathfinding_nodes = "artikul_pathfinding_nodes";
        } 
    }
}
