namespace MarketModule
{
	/// <summary>
	/// The window of a lot of several items, bought together.
	/// </summary>
	public class MultiItemsMarketWindow : MarketLotWindow
	{
		public MultiItemsMarketWindow() : base(PrefabNamesNGUI.UIMultiItemsMarketWindow)
		{
		}

		protected override void SetNote(MarketItemController item)
		{
			hierarchy.note.text = Localisations.Get(LangMap.uiMarketBuyMultipleFor);
		}
	}
}
