/*
 * Links the in-game menu window to a HUD button and keeps player-setup option states in step with
 * the game state. Init must run before OnDataLoaded, because it fetches the model that the
 * condition and handlers read. The HUD is always added, but the menu and subscriptions are only
 * created when PlayerSetups exists.
 */
using GameOptionsModule;
using WindowsModule;

namespace InGameMenuModule
{
	public class SimpleInGameMenuManager : SharedObject
	{
		public DefaultInGameMenu menu;

		private GameMenuHud hud_;

		private GameModel model_;

		public override void Init()
		{
			GetSharedObject<GameModel>(out model_);
		}

		public override void OnDataLoaded()
		{
			hud_ = HudSystem.GuiModuleHolder.Add<GameMenuHud>();
			// Without PlayerSetups, menu stays null and no handlers are attached, so the HUD
			// button has no effect.
			if (GameOptionsContentMap.PlayerSetups != null)
			{
				// Option 24 is inactive during the Prime state and active otherwise.
				GameOptionsContentMap.PlayerSetups[24].Condition = delegate
				{
					GameModel gameModel = model_;
					return (gameModel.CurrentGameStateType != GameStateType.Prime) ? OptionState.Active : OptionState.Inactive;
				};
				hud_.ButtonClicked += HandleHudButtonClicked;
				menu = new DefaultInGameMenu();
				menu.Reposition();
				model_.CurrentGameStateTypeChanged += HandleCurrentGameStateTypeChanged;
				// Called once here so option states and menu layout match the state at load time
				// instead of waiting for the first change.
				HandleCurrentGameStateTypeChanged(model_.CurrentGameStateType);
			}
		}

		private void HandleHudButtonClicked()
		{
			WindowsManagerShortcut.ToggleWindow(menu);
		}

		public override void Dispose()
		{
			model_.CurrentGameStateTypeChanged -= HandleCurrentGameStateTypeChanged;
			if (hud_ != null)
			{
				hud_.ButtonClicked -= HandleHudButtonClicked;
			}
		}

		private void HandleCurrentGameStateTypeChanged(GameStateType state)
		{
			foreach (PlayerSetupsEntries value in GameOptionsContentMap.PlayerSetups.Values)
			{
				if (value.Condition != null)
				{
					// Options without a Condition keep whatever state they already have.
					value.state = value.Condition();
				}
			}
			menu.Reposition();
			// Only a visible menu is toggled, so a state change never opens a hidden menu.
			if (menu.Visible)
			{
				WindowsManagerShortcut.ToggleWindow(menu);
			}
		}
	}
}
