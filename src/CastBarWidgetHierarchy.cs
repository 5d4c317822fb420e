using UnityEngine;

/// <summary>
/// The cast bar: its panel and frame, the title and the progress slider.
/// </summary>
public class CastBarWidgetHierarchy : MonoBehaviour
{
	public UIPanel Panel;
	public UIWidget Widget;
	public UILabel Label;
	public UISlider Slider;
}
