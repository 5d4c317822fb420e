/*
 * Conflict window texts and the holders for the current and remote profile cards.
 */
using UnityEngine;

namespace AccountLinkViewModule
{
	public class AccountLinkSelectWindowHierarchy : MonoBehaviour
	{
		public UILabel title;
		public UILabel description;
		public UILabel LabelCurrent;
		public UILabel LabelRemote;
	
		public UIWidget holderCurrent;
		public UIWidget holderRemote;
	}
}
