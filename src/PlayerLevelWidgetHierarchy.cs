/*
 * Level label, experience bar sprite, and gained-experience label and sprite.
 */
using UnityEngine;

public class PlayerLevelWidgetHierarchy : MonoBehaviour
{
	public UILabel levelLabel;
	public UISprite expSprite;
	public UILabel addExpLabel;
	public UISprite addExpSprite;
}
