/*
 * Texts of the connect window and the two holders its item rows are placed under.
 */
using UnityEngine;

namespace AccountLinkViewModule
{
	public class AccountConnectWindowHierarchy : MonoBehaviour
	{
		public UILabel title;
		public UILabel description;
	
		public UIWidget holder1;
		public UIWidget holder2;
	}
}
