/*
 * Hooks the link-account entry of the game options menu, if that entry exists, and turns its
 * clicks into a LinkAccountClicked event.
 */
using System;
using GameOptionsModule;

namespace AccountLinkViewModule
{
	public class AccountLinkMenuButtonController : SharedObject
	{
		public event Action LinkAccountClicked;

		private GameOptionsController gameOptionsController_;

		private PlayerSetupsEntries bind_;

		public override void OnDataLoaded()
		{
			GetSharedObject(out gameOptionsController_);

			if (gameOptionsController_.TryGet(GameOptionsType.LINK_ACCOUNT, out bind_))
			{
				gameOptionsController_.AddHandler(GameOptionsType.LINK_ACCOUNT, AccountLinkClicked);
				// The entry always reports itself as active.
				bind_.Condition = () => OptionState.Active;
			}
		}

		private void AccountLinkClicked(bool value)
		{
			LinkAccountClicked.SafeInvoke();
		}
	}
}
