/*
 * Kill-cam death screen that shows what the killer was carrying. The constructor builds one
 * equipment slot model per player slot, sorted by SortVal, plus a big slot for the killer's
 * selected item, and routes slot clicks to the craft item window. SetDetails fills these slots
 * from the killer's PlayerModel, greys out empty equipment slots and restarts a prebuilt paused
 * tween that slides the selected-item container in from x = -300. Dispose unhooks the click
 * handlers, kills that tween and disposes the slot controllers.
 */
using System;
using CraftModule;
using EquipmentModule;
using HudSystem;
using InventoryModule;
using InventoryViewModule;
using NguiTools;
using PlayerModule;
using DG.Tweening;
using UnityEngine;
using System.Collections.Generic;

namespace DeathScreenModule
{
	public class KillCamDeathScreenHud : DeathScreenHudBase
	{
		/// <summary>
		/// Sprite name given to the backgrounds of empty equipment slots in SetDetails.
		/// </summary>
		private const string SLOT_BACK_SPRITE = "_white";

		private readonly CraftController craftController_;
		private readonly List<SlotModel> slots_ = new List<SlotModel>();
		private readonly SlotsViewManager equipmentViewManager_;
		private readonly SlotController selectedArtikulSlotController_;
		private readonly Sequence killerEquipmentSequence_;

		public KillCamDeathScreenHud() : base(PrefabNamesNgui.KillCamDeathScreen)
		{
			Shared.Get(out craftController_);

			foreach (var i in EquipmentContentMap.PlayerSlots.Values)
			{
				// slotEquipment holds the slot id that is later used to look up the slot's icon
				// entry and the killer's equipped item.
				var slotModel = new SlotModel()
				{
					slotType = 'e',
					name = i.SlotId,
					slotEquipment = i.SlotId,
					transparentIfEmpty = true
				};

				slots_.Add(slotModel);
			}

			// Sorts ascending by each slot's SortVal; name is the key used to find the map entry
			// for each slot.
			slots_.Sort((a, b) =>
			{
				PlayerSlotsEntries aSlot = EquipmentContentMap.PlayerSlots[a.name];
				PlayerSlotsEntries bSlot = EquipmentContentMap.PlayerSlots[b.name];

				return aSlot.SortVal.CompareTo(bSlot.SortVal);
			});

			selectedArtikulSlotController_ = new SlotController(SlotViewType.Big, new SlotModel() { transparentIfEmpty = true });
			selectedArtikulSlotController_.SetParent(hierarchy_.killerSelectedArtikulContainer.transform);
			selectedArtikulSlotController_.Clicked += HandleSlotClicked;

			equipmentViewManager_ = new SlotsViewManager(slots_, hierarchy_.killerEquipmentGrid.transform, null, SelectionHandlerMode.None,
			                                             SlotViewType.Big, false, null);
			// A slot whose map entry has an empty Icon is skipped entirely, including the click
			// subscription, so clicking it does nothing.
			if (equipmentViewManager_.Slots != null)
			{
				var nguiFileManager = Shared.Get<NguiFileManager>();

				for (int i = 0; i < equipmentViewManager_.Slots.Count; i++)
				{
					SlotController slot = equipmentViewManager_.Slots[i];

					PlayerSlotsEntries entry;
					if (EquipmentContentMap.PlayerSlots.TryGetValue(slot.Model.slotEquipment, out entry))
					{
						if (string.IsNullOrEmpty(entry.Icon))
						{
							continue;
						}

						string entryIcon = entry.GetFullIconPath();
						nguiFileManager.SetUiTexture(slot.View.Hierarchy.texture, entryIcon);
					}

					slot.Clicked += HandleSlotClicked;
				}
			}

			hierarchy_.killerEquipmentTitle.text = Localisations.Get("UI_Death_Screen_Killer_Equipment");
			hierarchy_.killerSelectedArtikulTitle.text = Localisations.Get("UI_Death_Screen_Killer_Artikul");

			// Built once and left paused; each SetDetails call restarts it through
			// PlayEquipmentSequence.
			killerEquipmentSequence_ = CreateKillerEquipmentAnimation();
		}

		public override void Dispose()
		{
			if (selectedArtikulSlotController_ != null)
			{
				selectedArtikulSlotController_.Clicked -= HandleSlotClicked;
				selectedArtikulSlotController_.Dispose();
			}

			// This must be killed explicitly, because SetAutoKill(false) keeps the sequence alive
			// after it completes.
			killerEquipmentSequence_.Kill();

			if (equipmentViewManager_ != null)
			{
				if (equipmentViewManager_.Slots != null)
				{
					foreach (var i in equipmentViewManager_.Slots)
					{
						i.Clicked -= HandleSlotClicked;
					}
				}

				equipmentViewManager_.Dispose();
			}

			base.Dispose();
		}

		public override void SetDetails(MyPlayer.DeathReason reason, PlayerModel killer)
		{
			// Uses a vertical offset of 200 for the recommended popup, while the simple death
			// screen resets it to the default.
			recommendedPopupController_.SetContainerVerticalOffset(200f);

			var selectedArtikul = InventoryModuleController.GetWeaponOrInstrument(killer.SelectedArtikul);
			// A null lookup or an isHand item hides the selected-item container instead of showing
			// a slot.
			if (selectedArtikul == null || selectedArtikul.isHand)
			{
				hierarchy_.killerSelectedArtikulContainer.gameObject.SetActive(false);
			}
			else
			{
				hierarchy_.killerSelectedArtikulContainer.gameObject.SetActive(true);
				// Builds a fresh item from the id alone and flags it IsInfo, so the slot shows a
				// display copy rather than the killer's own item.
				var selectedArtikulItem = new ArtikulItem(selectedArtikul.Id, 1, 0, false);
				selectedArtikulItem.IsInfo = true;

				selectedArtikulSlotController_.Model.Insert(selectedArtikulItem);
				selectedArtikulSlotController_.Redraw();
			}

			foreach (var slot in equipmentViewManager_.Slots)
			{
				ArtikulsEntries item;
				// Every slot is rewritten on each call, so items from a previous killer don't
				// remain. Filled slots get a white background, and empty ones get the flat sprite
				// and the scheme colour.
				if (killer.equipment.Items.TryGetValue(slot.Model.slotEquipment, out item) && item != null)
				{
					var killerEquipment = new ArtikulItem(item.Id, 1, 0, false);
					killerEquipment.IsInfo = true;

					slot.Model.Insert(killerEquipment);
					slot.View.Hierarchy.background.color = Color.white;
					slot.Redraw();
				}
				else
				{
					// The background is restyled after Redraw, so these sprite and colour settings
					// are the last ones applied.
					slot.Model.Insert(null);
					slot.Redraw();

					UISprite backgroundSprite = slot.View.Hierarchy.background;
					backgroundSprite.gameObject.SetActive(true);
					backgroundSprite.spriteName = SLOT_BACK_SPRITE;
					backgroundSprite.color = GuiElementsModule.ColorScheme.BackgroundColor;
				}
			}

			hierarchy_.yourKillerTitle.text = GetReasonText(reason);

			// The killer name label is hidden here, and the reason text in the title stands alone.
			hierarchy_.yourKiller.gameObject.SetActive(false);

			PlayEquipmentSequence();
		}

		private void HandleSlotClicked(SlotController slotController)
		{
			// Clicks on empty slots are ignored; otherwise the craft window opens for the slot's
			// item id.
			if(!slotController.Model.IsEmpty)
				craftController_.ShowCraftItemWindow(slotController.Model.ArtikulId);
		}

		private Sequence CreateKillerEquipmentAnimation()
		{
			var equipmentAnimationSequence = DOTween.Sequence();
			// Waits 0.5 s, then moves the container's local x to 0 over 0.5 s with InQuint easing;
			// the true argument snaps positions to whole numbers.
			equipmentAnimationSequence.SetEase(Ease.InOutSine);
			equipmentAnimationSequence.AppendInterval(0.5f);
			equipmentAnimationSequence.Append(hierarchy_.killerSelectedArtikulContainer.transform.DOLocalMoveX(0f, 0.5f, true).SetEase(Ease.InQuint));
			equipmentAnimationSequence.SetAutoKill(false);
			equipmentAnimationSequence.Pause();

			return equipmentAnimationSequence;
		}

		private void PlayEquipmentSequence()
		{
			Vector3 selectedArtikulLocalPos = hierarchy_.killerSelectedArtikulContainer.transform.localPosition;
			// Example: the container jumps to x = -300 before Restart, stays there for 0.5 s and
			// reaches x = 0 at the 1 s mark.
			selectedArtikulLocalPos.x = -300;
			hierarchy_.killerSelectedArtikulContainer.transform.localPosition = selectedArtikulLocalPos;

			killerEquipmentSequence_.Restart();
		}
	}
}
