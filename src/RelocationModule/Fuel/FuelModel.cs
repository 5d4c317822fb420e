namespace RelocationModule.Fuel
{
  using LastCraftMoneyModule;
  using PlayerModule.MyPlayer;

  /// <summary>
  /// The car's fuel: the player's money of the fuel type.
  /// </summary>
  public class FuelModel : SharedObject
  {
    private MyPlayerModel myPlayerModel_;

    public override void OnDataLoaded()
    {
      GetSharedObject(out myPlayerModel_);
    }

    /// <summary>
    /// False where the player lacks fuel for the price; the shortfall then goes to the market, which
    /// offers to buy it.
    /// </summary>
    public bool IsEnough(int price)
    {
      return myPlayerModel_.money.IsEnoughMoney(price, (int) MoneyType.Fuel);
    }
  }
}
