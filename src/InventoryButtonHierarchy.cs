using UnityEngine;

/// <summary>
/// A corner button of the HUD: the button, and the place of its notification badge.
/// </summary>
public class InventoryButtonHierarchy : MonoBehaviour
{
	public UIButton button;
	public UIWidget notificationContainer;
}
