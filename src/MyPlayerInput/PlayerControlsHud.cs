using System;
using HudSystem;
using UnityEngine;

namespace MyPlayerInput
{
	/// <summary>
	/// The player's controls on the HUD: the action button and its alternative, the jump button,
	/// the aim and reload buttons, and the move joystick, shown as the HUD state allows.
	/// </summary>
	public class PlayerControlsHud : HeadUpDisplay
	{
		public readonly ActionButtonHierarchy actionButton;
		public readonly ActionButtonHierarchy actionAltButton;
		public readonly ActionButtonHierarchy jumpButton;
		public readonly MoveJoystickHierarchy moveJoystick;

		private readonly UIButton aimButton_;
		private readonly ReloadButtonHierarchy reloadButton_;

		public event Action AimButtonClicked;
		public event Action ReloadButtonClicked;

		public PlayerControlsHud()
		{
			prefabsManager.Load(PrefabHolders.PlayerControlsPrefabHolder);
			var area = nguiManager.FullArea;
			actionButton = prefabsManager.InstantiateNGUIIn<ActionButtonHierarchy>(PrefabNamesNGUI.UIActionButton, area.Ability1Container.gameObject);
			actionAltButton = prefabsManager.InstantiateNGUIIn<ActionButtonHierarchy>(PrefabNamesNGUI.UIActionButton, area.Ability1AltContainer.gameObject);
			jumpButton = prefabsManager.InstantiateNGUIIn<ActionButtonHierarchy>(PrefabNamesNGUI.UIJumpButton, area.JumpButtonContainer.gameObject);
			aimButton_ = prefabsManager.InstantiateNGUIIn<UIButton>(PrefabNamesNGUI.UIAimButton, area.AimButtonContainer.gameObject);
			reloadButton_ = prefabsManager.InstantiateNGUIIn<ReloadButtonHierarchy>(PrefabNamesNGUI.UIReloadButton, area.Ability2Container.gameObject);
			moveJoystick = prefabsManager.InstantiateNGUIIn<MoveJoystickHierarchy>(PrefabNamesNGUI.UIMoveJoystick, area.MoveJoystickContainer.gameObject);

			ButtonSet.Up(aimButton_, () => AimButtonClicked.SafeInvoke(), ButtonSetGroup.Hud);
			reloadButton_.click.Clicked += HandleReloadClicked;
			hudStateSwitcher.Register(MyPlayerInputUiElements.PLAYER_CONTROLLER, actionButton.gameObject, actionAltButton.gameObject,
				jumpButton.gameObject, aimButton_.gameObject, reloadButton_.gameObject, moveJoystick.gameObject);
		}

		/// <summary>
		/// The aim and reload buttons are shown and hidden through their containers, so the HUD
		/// state and this choice do not undo each other.
		/// </summary>
		public bool VisibleAimButton
		{
			set { aimButton_.transform.parent.gameObject.SetActive(value); }
		}

		public bool VisibleReloadButton
		{
			set { reloadButton_.transform.parent.gameObject.SetActive(value); }
		}

		/// <summary>
		/// Both action buttons show the icon of the weapon type in hand.
		/// </summary>
		public void SetActionButton(string icon, string picturePath)
		{
			actionButton.icon.spriteName = icon;
			actionAltButton.icon.spriteName = icon;
		}

		public override void Dispose()
		{
			AimButtonClicked = null;
			ReloadButtonClicked = null;
			foreach (Component part in new Component[] { actionButton, actionAltButton, jumpButton, aimButton_, reloadButton_, moveJoystick })
			{
				if (part != null)
				{
					UnityEngine.Object.Destroy(part.gameObject);
				}
			}
		}

		private void HandleReloadClicked(ActionButtonHierarchy button)
		{
			ReloadButtonClicked.SafeInvoke();
		}
	}
}
