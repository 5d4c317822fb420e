namespace RelocationModule.Fuel
{
  using MarketModule;

  /// <summary>
  /// Buys the fuel the market finds missing, through the server (which takes its money).
  /// </summary>
  public class FuelController : SharedObject
  {
    private MarketManager marketManager_;

    public override void OnDataLoaded()
    {
      if (TrtGetSharedObject(out marketManager_))
      {
        marketManager_.TryBuyFuel += BuyFuel;
      }
    }

    public void BuyFuel(int amount)
    {
      RelocationNetworkController network;
      if (Shared.TryGet(out network))
      {
        network.SendBuyFuel(amount);
      }
    }

    public override void Dispose()
    {
      if (marketManager_ != null)
      {
        marketManager_.TryBuyFuel -= BuyFuel;
      }
    }
  }
}
