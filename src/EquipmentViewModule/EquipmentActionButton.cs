/*
 * Ties one equipment action's data and id to its button, label and widget.
 */
using UnityEngine;

namespace EquipmentViewModule
{
	public class EquipmentActionButton
	{
		public EquipmentModule.ActionData	action;
		public UIButton						button;
		public int							id;
		public UILabel						label;
		public UIWidget						widget;
	}
}
