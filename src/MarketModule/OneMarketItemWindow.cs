namespace MarketModule
{
	/// <summary>
	/// The window of a lot of one item.
	/// </summary>
	public class OneMarketItemWindow : MarketLotWindow
	{
		public OneMarketItemWindow() : base(PrefabNamesNGUI.UIOneMarketItemWindow)
		{
		}
	}
}
