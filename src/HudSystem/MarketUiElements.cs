/*
 * Defines one public integer constant, SHOP_BUTTON, with value 60.
 */
namespace HudSystem {
	public class MarketUiElements {
		public const int SHOP_BUTTON = 60;
	}
}
