/*
 * Button, label, currency icon and background of one extra-slot button.
 */
using UnityEngine;

namespace EquipmentViewModule
{
	public class ExtraSlotButtonHierarchy : MonoBehaviour
	{
		public UIButton button;
		public UILabel label;
		public UITexture moneyIcon;
		public UISprite background;
	}
}
