/*
 * Uppercase string ids for the five bonus types, matching the BonusItemType members by name.
 */
namespace InventoryModule
{
	public static class BonusTypeId 
    {
        public const string Artikul = "ARTIKUL";
        public const string Money = "MONEY";
        public const string HideVoxel = "HIDE_VOXEL";
        public const string Bonus = "BONUS";
        public const string Exp = "EXP";
    }
}
