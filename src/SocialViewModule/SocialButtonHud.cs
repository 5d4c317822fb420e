/*
 * Adds the social button to the corner buttons under key 13, registers it with the HUD state
 * switcher, and raises ButtonClicked on press. When a notifications manager is shared, it also
 * shows notification 11 on the button.
 */
using SolleTo.Infrastructure;
using GameNotificationsModule;
using HudSystem;
using NguiTools;

namespace SocialViewModule
{
	public class SocialButtonHud : HeadUpDisplay
	{
		readonly CornerButtonsController cornerButtonsController_;
		readonly InventoryButtonHierarchy button_;
		private NotificationWidget notificationWidget_;

		public event System.Action ButtonClicked;

		public SocialButtonHud()
		{
			Shared.Get(out cornerButtonsController_);

			// Loads the module's prefabs first so AddButton can find the button prefab by name.
			prefabsManager.Load(PrefabHolders.SocialViewModule);
			button_ = cornerButtonsController_.AddButton<InventoryButtonHierarchy>(PrefabNamesNgui.SocialButtonHud, 13);

			hudStateSwitcher.Register(SocialViewUiElements.SOCIAL_BUTTON, button_);

			ButtonSet.Up(button_.button, InvokeClick, ButtonSetGroup.Hud);

			GameNotificationsManager notificationsManager;
			if(Shared.TryGet(out notificationsManager))
			{
				var gameNotification = notificationsManager.Get(11);
				notificationWidget_ = new NotificationWidget(button_.notificationContainer, gameNotification);
			}
		}

		public void InvokeClick()
		{
			ButtonClicked.SafeInvoke();
		}

		public override void Dispose()
		{
			if(notificationWidget_ != null)
				notificationWidget_.Dispose();

			// Removes the button by the same key 13 used when it was added.
			cornerButtonsController_.RemoveButton(13);
			base.Dispose();
		}
	}
}
