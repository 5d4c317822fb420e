using HudSystem;
using PlayerModule.MyPlayer;

namespace MarketModule
{
	/// <summary>
	/// The HUD's shop button, in the market button container: a click opens the market on its default
	/// section.
	/// </summary>
	public class ShopHud : HeadUpDisplay
	{
		public readonly ShopButtonHierarchy shopButton;

		public ShopHud()
		{
			prefabsManager.Load(PrefabHolders.MarketPrefabsHolder);
			shopButton = prefabsManager.InstantiateNGUIIn<ShopButtonHierarchy>(PrefabNamesNGUI.UIShopButton, nguiManager.FullArea.MarketButtonContainer.gameObject);
			ButtonSet.Up(shopButton.GetComponent<UIButton>(), HandleClick, ButtonSetGroup.Hud);
		}

		public override void Dispose()
		{
			if (shopButton != null)
			{
				UnityEngine.Object.Destroy(shopButton.gameObject);
			}
		}

		private void HandleClick()
		{
			IMarket market;
			if (GuiModuleHolder.TryGet(out market))
			{
				market.OpenDefaultSection();
			}
		}
	}
}
