using UnityEngine;

/// <summary>
/// A nickname tag: the nickname, the level, and the health and armour bars.
/// </summary>
public class NicknameHierarchy : MonoBehaviour
{
	public UILabel nicknameLabel;
	public UILabel levelLabel;
	public UISlider healthSlider;
	public UISlider armorSlider;
}
