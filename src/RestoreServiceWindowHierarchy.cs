/*
 * Unity component holding the restore window's labels and its current and remote profile holders.
 */
using UnityEngine;

public class RestoreServiceWindowHierarchy : MonoBehaviour
{
	public UILabel title;

	public UILabel description;

	public UILabel orLabel;

	public UILabel OldLabel;

	public UILabel NewLabel;

	public UIWidget holderCurrent;

	public UIWidget holderRemote;
}
