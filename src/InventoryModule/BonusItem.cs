namespace InventoryModule
{
    /// <summary>
    /// A bonus to show: its type ("MONEY", "EXP", "ARTIKUL"), the id within the type, and the count.
    /// </summary>
    public class BonusItem
    {
        public string typeId;
        public string id;
        public int count;

        /// <summary>
        /// The last two arguments are the count range of a random bonus, 0 for a fixed count.
        /// </summary>
        public BonusItem(string typeId, string id, int count, int minCount, int maxCount)
        {
            this.typeId = typeId;
            this.id = id;
            this.count = count;
        }
    }
}
