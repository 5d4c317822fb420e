/*
 * Widget references for one link row of the connect window: its button and label, service and done
 * icons, and account name.
 */
using UnityEngine;

namespace AccountLinkViewModule
{
	public class AccountConnectItemHierarchy : MonoBehaviour
	{
		public UIButton button;
		public UILabel buttonLabel;
		public UISprite serviceIcon;
		public UISprite doneIcon;
		public UIWidget widget;
		public UILabel accountNameLabel;
	}
}
