/*
 * Shows the creative-mode voxel slots in a scrollable table, with a lock icon on each slot not yet
 * unlocked, and makes a clicked unlocked slot the current voxel. Build fetches shared models,
 * instantiates the prefab and slot views, subscribes to view, selection and unlock events, then
 * applies the building filter and refreshes. Dispose removes those same subscriptions. Lock icons
 * are refreshed for every slot when the window becomes visible and for one slot when an unlock
 * arrives.
 */
using CraftyVoxelEngine.Editor;
using InventoryModule;
using InventoryViewModule;
using NguiTools;
using SolleTo.Infrastructure;
using UnityEngine;
using WindowsModule;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CreativeModeModule
{
	public class UnlockableVoxelsSubwindow : GameSubwindow
	{
		public const int SlotType = 4;
		protected SlotsViewManager slotsViewManager_;

		private NguiTools.FiltersListWidget<SlotController> filter_;
		private CreativeModeController creativeModeController_;
		private CreativeModeInventoryModel creativeModeInventoryModel_;
		private VoxelInventoryModel voxelInventoryModel_;
		private EquipmentViewModule.EquipmentActionsPanelModel actionsPanelModel_;
		/// <summary>
		/// Slot type a clicked slot must have before it can become the current articul.
		/// </summary>
		private char type_;

		public UnlockableVoxelsSubwindow()
		{
			Build();
		}

		public UnlockableVoxelsSubveiwHierarchy WindowHierarchy { get; private set; }

		private void Build()
		{
			// Later code uses these four shared instances directly, so they must be registered
			// before this window is built.
			Shared.TryGet(out creativeModeController_);
			Shared.TryGet(out creativeModeInventoryModel_);
			Shared.TryGet(out voxelInventoryModel_);
			Shared.TryGet(out actionsPanelModel_);
			type_ = CreativeModeInventoryModel.SlotType;

			WindowHierarchy = prefabsManager_.InstantiateNGUIIn<UnlockableVoxelsSubveiwHierarchy>(PrefabNamesNGUI.UIUnlockableVoxelsSubwindow, nguiManager_.SafeArea.gameObject);
			container = WindowHierarchy.gameObject;

			// The slot views must exist before AddContentFilter and UpdateView, since both iterate
			// slotsViewManager_.Slots.
			slotsViewManager_ = new SlotsViewManager(creativeModeInventoryModel_.Slots, WindowHierarchy.VoxelsContentsTable.transform, WindowHierarchy.VoxelsScrollview, SelectionHandlerMode.None, SlotViewType.Big);

			ViewChanged += HandleViewChanged;
			actionsPanelModel_.SlotSelected += OnSlotClicked;
			creativeModeInventoryModel_.HandleVoxelUnlockedReceived += HandleVoxelUnlockedReceived;

			AddContentFilter();
			UpdateView();
		}

		/// <summary>
		/// Only the first slot whose ArtikulId matches loses its lock icon; the loop ends there.
		/// </summary>
		private void HandleVoxelUnlockedReceived(int id)
		{
			foreach (var slotController in slotsViewManager_.Slots)
			{
				if (slotController.Model.ArtikulId == id)
				{
					slotController.View.goLockedIcon_.SetActive(false);
					slotController.View.SetAdditionalBackgroundUnused();
					break;
				}
			}
		}

		/// <summary>
		/// A click does nothing when creative mode is off, when the slot's type differs from type_,
		/// or when the voxel is still locked.
		/// </summary>
		private void OnSlotClicked(SlotController slot)
		{
			if (!creativeModeController_.IsCreativeModeEnabled)
				return;
			if (slot.Model.slotType == type_)
			{
				if (creativeModeInventoryModel_.IsVoxelUnlocked(slot.Model))
				{
					voxelInventoryModel_.SetCurrentArticul(slot.Model.ArtikulId);
				}
			}
		}

		private void HandleViewChanged(object sender, BoolEventArguments e)
		{
			// The icons are refreshed only while the window is shown.
			WindowHierarchy.container.gameObject.SetActive(Visible);
			if (Visible)
				UpdateView();
		}

		public void UpdateView()
		{
			foreach (var slot in slotsViewManager_.Slots)
			{
				// The lock icon is visible exactly when IsVoxelUnlocked returns false for the
				// slot's artikul.
				slot.View.goLockedIcon_.SetActive(!creativeModeInventoryModel_.IsVoxelUnlocked(slot.Model.ArtikulId));
				slot.View.SetAdditionalBackgroundUnused();
			}

			// Asks the table to lay out its slots again.
			WindowHierarchy.VoxelsContentsTable.repositionNow = true;
		}

		public override void Dispose()
		{
			ViewChanged -= HandleViewChanged;
			actionsPanelModel_.SlotSelected -= OnSlotClicked;
			creativeModeInventoryModel_.HandleVoxelUnlockedReceived -= HandleVoxelUnlockedReceived;

			slotsViewManager_.Dispose();
			base.Dispose();
		}

		private void AddContentFilter()
		{
			// Only artikul kinds with building_filter equal to 1 get a filter entry.
			filter_ = FiltersListWidget.AddSlotFilterWidget(slotsViewManager_.Slots, WindowHierarchy.FiltersContainer.gameObject, SlotFilterValidator);
			filter_.FilteredListChanged += FilteredListChanged;
			filter_.FilterToggled += FilterToggled;

			// Lets the table leave out slots that FilteredListChanged has hidden when it lays them
			// out.
			WindowHierarchy.VoxelsContentsTable.hideInactive = true;
			filter_.SelectAllFilter();
		}

		private bool SlotFilterValidator(ArtikulKindsEntries artikulKindsEntries)
		{
			return artikulKindsEntries.building_filter == 1;
		}

		private void FilterToggled()
		{
			// After a toggle the slots are laid out again and the scroll view returns to its
			// start.
			WindowHierarchy.VoxelsContentsTable.repositionNow = true;
			WindowHierarchy.VoxelsScrollview.ResetPosition();
		}

		private void FilteredListChanged(List<SlotController> slotControllers)
		{
			// When no slot matches, the "no items" label is shown over the scroll view.
			int count = slotControllers.Count;
			foreach (SlotController slotController in slotsViewManager_.Slots)
			{
				bool visible = slotControllers.Contains(slotController);
				slotController.SetVisible(visible);
			}
			filter_.SetVisibleNoItemsLable(WindowHierarchy.VoxelsScrollview.transform, count == 0);
		}
	}
}
