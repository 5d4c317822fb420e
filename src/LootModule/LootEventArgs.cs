namespace LootModule
{
    /// <summary>
    /// A change of a loot: what happened, to which loot and which of its items.
    /// </summary>
    public class LootEventArgs
    {
        public LootEventType type;
        public LootModel model;
        public LootItemModel[] items;
    }
}
