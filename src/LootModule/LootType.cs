/*
 * Loot kinds with explicit values from 0 to 8. Undefined is 0, which is also the enum's default.
 */
namespace LootModule
{
    public enum LootType
    {
        Undefined = 0,
        
        ArtikulDrop = 1,
        PackDrop = 2,
        BunchDrop = 3,
        
        PrivDrop = 4,
        PrivVoxel = 5,
        PrivChest = 6,
        
        Quest = 7,
        Chest = 8,
    }
}
