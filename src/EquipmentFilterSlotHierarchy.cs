/*
 * Button, icon texture and active-state widget of one equipment filter slot.
 */
using UnityEngine;

public class EquipmentFilterSlotHierarchy : MonoBehaviour
{
	public UIButton ButtonSelect;
	public UITexture TextureIcon;
	public UIWidget WidgetActive;
}
