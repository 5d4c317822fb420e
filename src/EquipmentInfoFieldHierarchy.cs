/*
 * Title, value and difference labels of one equipment info field.
 */
using UnityEngine;

public class EquipmentInfoFieldHierarchy : MonoBehaviour
{
	public UILabel TitleLabel;
	public UILabel ValueLabel;
	public UILabel DifferenceLabel;
}
