/*
 * State of a skin in the market: none, selected, bought or available.
 */
namespace MarketModule
{
    public enum MarketSkinState
    {
        None,
        SelectedSkin,
        BoughtSkin,
        AvailableSkin
    }
}
