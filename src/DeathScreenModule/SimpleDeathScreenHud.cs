/*
 * Basic death screen that shows the death reason, the killer's nickname and level, and a grid of
 * lost items. It starts hidden. Each SetLostLootItems call disposes the previous slot controllers
 * before creating one DeathDrop slot per item.
 */
using System.Collections.Generic;
using HudSystem;
using InventoryViewModule;
using InventoryModule;
using PlayerModule;
using UnityEngine;
using PurchasePopupModule;



namespace DeathScreenModule
{
	public class SimpleDeathScreenHud : DeathScreenHudBase
	{
		private readonly List<SlotController> lostArtikulSlots_;

		public SimpleDeathScreenHud() : base(PrefabNamesNgui.DeathScreen)
		{
			lostArtikulSlots_ = new List<SlotController>();
			// Going through Visible instead of the object directly keeps the window-toggle
			// subscription in step with visibility.
			Visible = false;
		}

		public override void Dispose()
		{
			ClearLostSlots();
			base.Dispose();
		}

		// Details
		public override void SetDetails(MyPlayer.DeathReason reason, PlayerModel killer)
		{
			recommendedPopupController_.SetContainerDefaultVerticalOffset();

			hierarchy_.yourKillerTitle.text = GetReasonText(reason);
			// Example: nickname N at level 12 gives "N [FFFF00][12][-]", NGUI colour markup that
			// shows the bracketed level in yellow. Any other reason, or a null killer, clears the
			// label.
			hierarchy_.yourKiller.text = reason == MyPlayer.DeathReason.Killer && killer != null 
				? string.Format("{0} [FFFF00][{1}][-]", killer.nickname, killer.experience.Level) 
				: string.Empty;
		}

		public override void SetLostLootItems(List<ArtikulItem> artikuls)
		{
			ClearLostSlots();
			// A null or empty list hides the block after the old slots are cleared, so nothing
			// stale stays visible.
			if (artikuls == null || artikuls.Count == 0)
			{
				hierarchy_.lostItemsWidget.gameObject.SetActive(false);
				return;
			}

			hierarchy_.lostItemsWidget.gameObject.SetActive(true);
			foreach (var artikulItem in artikuls)
			{
				var slot = new SlotModel();
				slot.Insert(artikulItem);

				var slotController = new SlotController(SlotViewType.DeathDrop, slot);
				slotController.SetParent(hierarchy_.lostItemsGrid.transform);
				lostArtikulSlots_.Add(slotController);
			}

			// Asks the NGUI grid to lay out the newly parented slots on its next update.
			hierarchy_.lostItemsGrid.repositionNow = true;
		}

		private void ClearLostSlots()
		{
			foreach (var slot in lostArtikulSlots_)
			{
				slot.Dispose();
			}

			lostArtikulSlots_.Clear();
		}
	}
}
