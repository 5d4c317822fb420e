/*
 * Integer ids for artikul types, running in order from 1 for resource to 8 for ammo.
 */
namespace InventoryModule
{
	public static class ArtikulTypeId
	{
        public const int Resource = 1;
        public const int Building = 2;
        public const int Instrument = 3;
        public const int Weapon = 4;
        public const int Chest = 5;
        public const int Equipment = 6;
        public const int Consumable = 7;
        public const int Ammo = 8;
        /// <summary>
        /// HideVoxel uses a value far outside the 1 to 8 range of the other types, so it never
        /// collides with them.
        /// </summary>
        public const int HideVoxel = 5498754;
    }
}
