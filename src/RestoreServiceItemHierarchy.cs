/*
 * Unity component that only holds a restore-list entry's nickname, level, money and button
 * references.
 */
using UnityEngine;

public class RestoreServiceItemHierarchy : MonoBehaviour
{
	public UILabel nickname;

	public UILabel level;

	public LabelPair money;

	public UIButton button;
}
