/*
 * Title and grid of a stats widget, plus the prefab used for its entries.
 */
using UnityEngine;

namespace EquipmentViewModule
{
	public class StatsWidgetHierarchy : MonoBehaviour
	{
		public UIWidget widget;
		public UILabel titleLabel;
		public UIGridExtended grid;
		public StatsWidgetItemHierarchy itemPrefab;
	}
}
