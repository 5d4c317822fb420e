/*
 * Kind of a single market item: default, money or additional money.
 */
namespace MarketModule
{
    public enum OneMarketItemType
    {
        Default,
        Money,
        MoneyAdditional,
    }
}
