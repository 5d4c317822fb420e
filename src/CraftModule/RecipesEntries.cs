namespace CraftModule
{
    /// <summary>
    /// One row of recipes: the item it crafts, the building that crafts it and how it is had.
    /// </summary>
    public class RecipesEntries : SolleTo.Content.ContentItem
    {
        public int id;
        public int artikul_id;
        public int building_id;
        public int type_id;

        public RecipeEntriesTypes RecipeType
        {
            get { return (RecipeEntriesTypes) type_id; }
        }

        public override void Deserialize()
        {
            id = TryGetInt("id", 0);
            intKey = id;
            artikul_id = TryGetInt("artikul_id", 0);
            building_id = TryGetInt("building_id", 0);
            type_id = TryGetInt("type_id", 0);
            base.Deserialize();
        }
    }
}
