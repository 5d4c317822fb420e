/*
 * Widget references for the new-link confirmation window: texts, the account's name and icon, the
 * player's level and name, a warning, and the yes and no buttons.
 */
using UnityEngine;

namespace AccountLinkViewModule
{
	public class LinkNewAccountWindowHierarchy : MonoBehaviour
	{
		public UILabel title;
		public UILabel description;

		public UILabel accountName;
		public UISprite accountIcon;

		public UILabel playerLevel;
		public UILabel playerName;

		public UILabel warning;

		public UIButton buttonYes;
		public UILabel buttonYesLabel;

		public UIButton buttonNo;
		public UILabel buttonNoLabel;
	}
}
