/*
 * Warehouse window references added to the backpack subwindow ones: backpack and storage grids,
 * storage scroll view and title, and the take-all, put-all and upgrade buttons.
 */
using UnityEngine;

namespace EquipmentViewModule
{
	public class WarehouseWindowHierarchy : BackpackSubwindowHierarchy
	{
		public UIWidget widget;
		public UIWidget viewWidget;
		public UIGridExtended	BackpackItemsGrid;
		public UIGridExtended	StorageItemsGrid;
		public UIScrollView		StorageScrollView;
		public UILabel			StorageTitleLabel;
		public UIButton			TakeAllButton;
		public UILabel			TakeAllButtonLabel;
		public UIButton			PutAllButton;
		public UILabel			PutAllButtonLabel;
		public UIButton 		UpgradeButton;
		public UIWidget			UpgradeButtonWidget;
	}
}
