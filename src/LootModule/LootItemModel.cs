namespace LootModule
{
    /// <summary>
    /// One item of a loot: an artikul, how many and its wear; onlineId is the server's id.
    /// </summary>
    public class LootItemModel
    {
        public readonly LootModel parent;
        public readonly int artikulId;
        public readonly int count;
        public readonly int wear;
        public int onlineId;

        public LootItemModel(LootModel parent, int artikulId, int count, int wear)
        {
            this.parent = parent;
            this.artikulId = artikulId;
            this.count = count;
            this.wear = wear;
        }
    }
}
