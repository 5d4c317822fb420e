/*
 * Integer ids for artikul kinds; only quest (19) and building (20) are defined.
 */
namespace InventoryModule
{
	public static class ArtikulKindId
	{
        public const int Quest = 19;
        public const int Building = 20;
    }
}
