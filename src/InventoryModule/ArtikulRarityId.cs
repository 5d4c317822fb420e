/*
 * Integer ids for artikul rarities; grey is 0, and the rest run from 7 for green to 11 for orange.
 */
namespace InventoryModule
{
	public static class ArtikulRarityId
	{
        public const int Grey = 0;
        public const int Green = 7;
        public const int Blue = 8;
        public const int Violet = 9;
		public const int Red = 10;
		public const int Orange = 11;
    }
}
