/*
 * Holds a lot category entry plus a category field the constructor leaves unset.
 */
namespace MarketModule
{
	public class LotCategory
	{
		public StoreCategoriesEntries category;
		public StoreLotCategoriesEntries lotCategory;

		public LotCategory(StoreLotCategoriesEntries lotCategory)
		{
			this.lotCategory = lotCategory;
		}
	}
}
