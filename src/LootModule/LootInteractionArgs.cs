/*
 * Value-type bundle of a loot model, a map object id, a title and chest and quest flags.
 */
namespace LootModule
{
    public struct LootInteractionArgs
    {
        public LootModel model;
        public int mapObjectId;
        public string title;
        public bool chest;
        public bool quest;
    }
}
