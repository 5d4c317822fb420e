/*
 * Kinds of bonus item, named the same as the five string ids in BonusTypeId.
 */
namespace InventoryModule
{
	public enum BonusItemType
    {
        Artikul,
        Money,
        HideVoxel,
        Bonus,
        Exp,
    }
}
