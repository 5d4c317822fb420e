/*
 * Lays widgets out left to right from local x zero, leaving a fixed gap between neighbours and
 * moving any set left or right anchors to match.
 */
using UnityEngine;

public class DistributeWidgets
{
	public DistributeWidgets()
	{
	}

	public static void Distribute(float distance, params UIWidget[] widgets)
	{
		float x = 0f;
		for (int i = 0; i < widgets.Length; i++)
		{
			UIWidget uiwidget = widgets[i];
			Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(uiwidget.transform.parent, uiwidget.transform);
			float width = bounds.max.x - bounds.min.x;
			// The pivot's x fraction picks a point within the widget's span: at x 110 with width
			// 100 and pivot 0.5, this gives 160.
			float pivotX = Mathf.Lerp(x, x + width, uiwidget.pivotOffset.x);
			Transform transform = uiwidget.transform;
			Vector3 localPosition = transform.localPosition;
			localPosition.x = Mathf.Floor(pivotX + 0.5f);
			transform.localPosition = localPosition;
			if (uiwidget.leftAnchor.target)
			{
				uiwidget.leftAnchor.SetHorizontal(transform.parent, x);
			}
			if (uiwidget.rightAnchor.target)
			{
				uiwidget.rightAnchor.SetHorizontal(transform.parent, x + width);
			}
			// The next widget starts after this one's width plus the gap.
			x += distance + width;
		}
	}
}
