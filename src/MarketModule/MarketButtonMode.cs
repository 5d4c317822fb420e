/*
 * What a market button stands for: an item, a window or an offer.
 */
namespace MarketModule
{
    public enum MarketButtonMode
    {
        Item,
        Window,
        Offer
    }
}
