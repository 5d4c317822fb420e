using LastCraftMoneyModule;
using UnityEngine;

/// <summary>
/// References for the repair prompt: messages, slot anchor, cancel and repair buttons, and cost.
/// </summary>
public class RepairWindowHierarchy : MonoBehaviour
{
	public UIWidget widget;
	public UILabel messageLabel1; //<! информация для юзера "Необходимо починить: "
	public UILabel messageLabel2; //<! информация для юзера "Стоимость YYY"
	public UILabel cancelLabel; 
	public Transform slotAnchor;
	public UIButton cancelButton;
	public UIButton repairButton;
	public MoneyAmountWidgetHierarchy repairAmount;
}
