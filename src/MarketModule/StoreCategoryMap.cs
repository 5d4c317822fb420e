/*
 * Named integer ids for store categories, from RESOURCES (1) through SUPPLY (6).
 */
namespace MarketModule
{
	public class StoreCategoryMap
	{
		public const int RESOURCES = 1;

		public const int MONEY = 2;

		public const int EQUIPMENT = 3;

		public const int BEST = 4;

		public const int AMMO = 5;

		public const int SUPPLY = 6;
	}
}
