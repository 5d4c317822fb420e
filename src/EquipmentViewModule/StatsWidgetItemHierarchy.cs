/*
 * Background, title and value label of one stats grid entry.
 */
using UnityEngine;

namespace EquipmentViewModule
{
	public class StatsWidgetItemHierarchy : MonoBehaviour
	{
		public UISprite background;
		public UILabel titleLabel;
		public UILabel valueLabel;
	}
}
