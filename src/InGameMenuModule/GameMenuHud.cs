using System;
using HudSystem;

namespace InGameMenuModule
{
	/// <summary>
	/// The HUD's menu button, in the top-right container; ButtonClicked fires on its click.
	/// </summary>
	public class GameMenuHud : HeadUpDisplay
	{
		private readonly UIButton button_;

		public event Action ButtonClicked;

		public GameMenuHud()
		{
			prefabsManager.Load(PrefabHolders.InGameMenu);
			button_ = prefabsManager.InstantiateNGUIIn<UIButton>(PrefabNamesNGUI.UIMenuButton, nguiManager.FullArea.TopRightContainer.gameObject);
			ButtonSet.Up(button_, () => ButtonClicked.SafeInvoke(), ButtonSetGroup.Hud);
		}

		public override void Dispose()
		{
			ButtonClicked = null;
			if (button_ != null)
			{
				UnityEngine.Object.Destroy(button_.gameObject);
			}
		}
	}
}
