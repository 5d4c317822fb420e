using System;
using UnityEngine;

/// <summary>
/// The game's UIGrid: cells spaced apart by spacing, inactive children skipped or kept in place
/// (hideInactive), and onReposition raised after each layout.
/// </summary>
public class UIGridExtended : UIGrid
{
	public Vector2 spacing;
	public bool hideInactive = true;
	public Action onReposition;

	public override void Reposition()
	{
		// The base clears the pending repositionNow; the loop then places the cells with spacing.
		base.Reposition();
		int x = 0;
		int y = 0;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			if (hideInactive && !child.gameObject.activeSelf)
			{
				continue;
			}
			float z = child.localPosition.z;
			float stepX = cellWidth + spacing.x;
			float stepY = cellHeight + spacing.y;
			child.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(stepX * x, -stepY * y, z)
				: new Vector3(stepX * y, -stepY * x, z);
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				y++;
			}
		}
		onReposition.SafeInvoke();
	}
}
