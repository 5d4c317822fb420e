/*
 * Equipment subwindow references added to the backpack subwindow ones: item and equipment grids,
 * model holder, stats table, and the filter, information and action containers.
 */
using UnityEngine;

namespace EquipmentViewModule
{
	public class EquipmentSubwindowHierarchy : BackpackSubwindowHierarchy
	{
		public UIWidget widget;
		public UIScrollView			ItemsScrollView;
		public UIGridExtended 			ItemsGrid;
		public UIGridExtended 			EquipmentGrid;
		public UIWidget				ModelHolder;
		public UITable				StatsTable;
		public UIWidget				EquipmentContainer;
		public Transform			FiltersContainer;
		public Transform			InformationContainer;
		public Transform			ActionsContainer;
		public UIButton				InfoButton;
		public UILabel				InfoButtonLabel;
		public UILabel 				NameLabel;
		public UIPanel				InfoPanel;
		public UIScrollView			InfoScrollView;
	}
}
