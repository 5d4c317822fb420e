/*
 * Extends the action button hierarchy with one extra UILabel field, ammoLabel.
 */
using UnityEngine;

public class ReloadButtonHierarchy : ActionButtonHierarchy 
{
	public UILabel ammoLabel;
}
