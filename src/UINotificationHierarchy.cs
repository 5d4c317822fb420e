using UnityEngine;

/// <summary>
/// The notification badge: its widget pulses, its label shows the count.
/// </summary>
public class UINotificationHierarchy : MonoBehaviour
{
	public UIWidget widget;
	public UILabel label;
}
