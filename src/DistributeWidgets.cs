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
			float num = bounds.max.x - bounds.min.x;
			// Places the pivot inside the slot; pivotOffset.x 0.5 with x 10 and width 40 gives 30.
			float num2 = Mathf.Lerp(x, x + num, uiwidget.pivotOffset.x);
			Transform transform = uiwidget.transform;
			Vector3 localPosition = transform.localPosition;
			// Rounds half up to a whole pixel, so 29.5 becomes 30.
			localPosition.x = Mathf.Floor(num2 + 0.5f);
			transform.localPosition = localPosition;
			if (uiwidget.leftAnchor.target)
			{
				uiwidget.leftAnchor.SetHorizontal(transform.parent, x);
			}
			if (uiwidget.rightAnchor.target)
			{
				uiwidget.rightAnchor.SetHorizontal(transform.parent, x + num);
			}
			// Next slot starts after this width plus the gap.
			x += distance + num;
		}
	}
}
