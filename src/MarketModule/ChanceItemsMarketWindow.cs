namespace MarketModule
{
	/// <summary>
	/// The window of a lot that gives one of its items by chance.
	/// </summary>
	public class ChanceItemsMarketWindow : MarketLotWindow
	{
		public ChanceItemsMarketWindow() : base(PrefabNamesNGUI.UIChanceItemsMarketWindow)
		{
		}

		protected override void SetNote(MarketItemController item)
		{
			hierarchy.note.text = Localisations.Get(LangMap.uiMarketDoYouWannaBuy);
		}
	}
}
