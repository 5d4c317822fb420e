namespace MarketModule
{
	/// <summary>
	/// Offers the money pack that covers what the player lacks.
	/// </summary>
	public class InsufficientMoneyWindow : MarketLotWindow
	{
		public InsufficientMoneyWindow() : base(PrefabNamesNGUI.UIInsufficientMoneyWindow)
		{
		}

		protected override void SetNote(MarketItemController item)
		{
			hierarchy.note.text = Localisations.Get(LangMap.uiMarketInsufficientFunds);
		}
	}
}
