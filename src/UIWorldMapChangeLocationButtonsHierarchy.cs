/*
 * Inspector-assigned references for the change-location button block on the world map: drive, walk
 * and instant options, each with a label, button and widget, plus a teleport button.
 */
using UnityEngine;

public class UIWorldMapChangeLocationButtonsHierarchy : MonoBehaviour
{
	public UIWidget widget;
	public UIGrid grid;
	
	public UILabel driveLabel;
	public UIButton driveButton;
	public UIWidget driveWidget;
	
	/// <summary>
	/// Money display for the cost of the drive option.
	/// </summary>
	public LastCraftMoneyModule.MoneyAmountWidgetHierarchy driveAmount;

	public UILabel walkLabel;
	public UIButton walkButton;
	public UIWidget walkWidget;

	public UILabel instantLabel;
	public UIButton instantButton;
	public UIWidget instantWidget;

	public UIButton teleportButton;
	public UILabel teleportButtonLabel;

	/// <summary>
	/// Envelop that sizes around the button content.
	/// </summary>
	public EnvelopContent envelop;
}
