/*
 * Shared base for the death screen HUDs. The constructor fetches the recommended popup controller
 * and the windows manager, instantiates the named prefab in the safe area and localises whichever
 * optional titles the prefab has. Visible toggles the root object. While the HUD is shown it
 * subscribes to window toggles, so the main widget hides whenever any window is open. Subclasses
 * fill in the death details through SetDetails and may fill in lost items through
 * SetLostLootItems. GetReasonText maps a death reason to localised text.
 */
using System.Collections.Generic;
using SolleTo.Utils.Unity;
using HudSystem;
using InventoryModule;
using NguiTools;
using PlayerModule;
using PurchasePopupModule;
using UnityEngine;
using WindowsModule;

namespace DeathScreenModule
{
	public abstract class DeathScreenHudBase : HeadUpDisplay
	{
		protected readonly DeathScreenHierarchy hierarchy_;
		protected readonly RecommendedPopupController recommendedPopupController_;
		protected readonly WindowsManager windowsManager_;

		public DeathScreenHudBase(string prefabName)
		{
			Shared.Get(out recommendedPopupController_);
			Shared.Get(out windowsManager_);

			prefabsManager.Load(PrefabHolders.DeathScreenPrefabHolder);
			hierarchy_ = prefabsManager.InstantiateNGUIIn<DeathScreenHierarchy>(prefabName, nguiManager.SafeArea.gameObject);

			// The offsets are left, bottom, right and top, so the widget extends 10 units past the
			// safe area on every side.
			hierarchy_.widget.SetAnchor(nguiManager.SafeArea.gameObject, -10, -10, 10, 10);

			if (hierarchy_.background != null)
			{
				hierarchy_.background.SetAnchor(nguiManager.FullArea.gameObject, 0, 0, 0, 0);
			}

			hierarchy_.panel.depth = 250;
			// The lost items block starts hidden, and only a subclass that overrides
			// SetLostLootItems shows it.
			hierarchy_.lostItemsWidget.gameObject.SetActive(false);

			if (hierarchy_.yourKillerTitle != null)
			{
				hierarchy_.yourKillerTitle.text = Localisations.Get("UI_Your_Killer");
			}

			if (hierarchy_.lostItemsTitle != null)
			{
				hierarchy_.lostItemsTitle.text = Localisations.Get("UI_LostItemsTitle");
			}

			if (hierarchy_.lostItemsHint != null)
			{
				hierarchy_.lostItemsHint.text = Localisations.Get("UI_LostItemsHint");
			}
		}


		public override void Dispose()
		{
			// Unsubscribing here also covers a HUD that is disposed while still visible, when the
			// Visible setter never removed the handler.
			windowsManager_.AnyWindowToggled -= HandleAnyWindowToggled;
			GameObject.Destroy(hierarchy_.gameObject);
			base.Dispose();
		}

		public bool Visible
		{
			get { return hierarchy_ != null && hierarchy_.gameObject.activeSelf; }
			set
			{
				if (hierarchy_ != null && hierarchy_.gameObject != null)
				{
					hierarchy_.gameObject.SwitchActive(value);

					if (value)
					{
						windowsManager_.AnyWindowToggled += HandleAnyWindowToggled;
						// This is invoked once right away so the widget already matches any window
						// that is open at the moment the HUD is shown.
						HandleAnyWindowToggled();
					}
					else
					{
						windowsManager_.AnyWindowToggled -= HandleAnyWindowToggled;
					}
				}
			}
		}

		public GameObject RessurectButtonContainer
		{
			get { return hierarchy_ == null || hierarchy_.ressurectWidget == null ? null : hierarchy_.ressurectWidget.gameObject; }
		}

		private void HandleAnyWindowToggled()
		{
			if (hierarchy_ == null || hierarchy_.widget == null)
				return;

			// The widget is hidden while any window is open and shown again once none is.
			hierarchy_.widget.gameObject.SetActive(!windowsManager_.AnyWindowIsOpen);
		}

		public abstract void SetDetails(MyPlayer.DeathReason reason, PlayerModel killer);

		public virtual void SetLostLootItems(List<ArtikulItem> artikuls)
		{
		}

		public static string GetReasonText(MyPlayer.DeathReason reason)
		{
			switch (reason)
			{
				case MyPlayer.DeathReason.Food:
					return Localisations.Get("UI_You_DiedOfHunger");
				case MyPlayer.DeathReason.Water:
					return Localisations.Get("UI_You_Thirsted");
				case MyPlayer.DeathReason.Suicide:
					return Localisations.Get("UI_You_Crashed");
				case MyPlayer.DeathReason.Killer:
					// Only the killer case appends a colon to the localised title, so the killer's
					// name can follow it.
					return string.Format("{0}:", Localisations.Get("UI_Your_Killer"));
				// Any other reason, including ones without a case here, falls back to the generic
				// death text.
				default:
					return Localisations.Get("UI_YouDied");
			}
		}
	}
}
