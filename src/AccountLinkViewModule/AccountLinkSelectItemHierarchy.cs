/*
 * Widget references for one profile card of the conflict window: nickname, level, currency, icon
 * and button.
 */
using UnityEngine;

namespace AccountLinkViewModule
{
	public class AccountLinkSelectItemHierarchy : MonoBehaviour
	{
		public UILabel nickname;
		public UILabel level;
		public LabelPair money;

		public UIButton button;
		public UILabel buttonLabel;
		public UISprite serviceIcon;
	}
}
