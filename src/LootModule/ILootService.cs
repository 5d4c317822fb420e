/*
 * Contract whose only member reports a loot service's LootType.
 */
namespace LootModule
{
    public interface ILootService
    {
        LootType Type {get;}
    }

   
}
