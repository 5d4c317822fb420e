using UnityEngine;

/// <summary>
/// The local player's health widget: health and armour bars, the health number, the blinking
/// damage number and the in-combat icon.
/// </summary>
public class PlayerHealthWidgetHierarchy : MonoBehaviour
{
	public UISlider healthSlider;
	public UISlider armorSlider;
	public UILabel healthLabel;
	public UILabel damageLabel;
	public UISprite inCombatIcon;
}
