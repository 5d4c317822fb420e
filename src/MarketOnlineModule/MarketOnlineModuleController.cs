namespace MarketOnlineModule
{
    using ShopModule.Online;

    /// <summary>
    /// Adds the market's and the shop's online services to the online context, each time it is made.
    /// </summary>
    public class MarketOnlineModuleController : ModuleController
    {
        public override void Init(int context)
        {
            if (context == (int) GameContext.Online)
            {
                Shared.AddAlias<MarketOnline, IMarketOnline>(context);
                Shared.Add<NetworkMarketManager>(context);
                Shared.Add<NetworkShopManager>(context);
            }
        }
    }
}
