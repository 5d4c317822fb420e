using UnityEngine;

/// <summary>
/// Shows a title label beside its value label.
/// </summary>
public class LabelPair : MonoBehaviour
{
	public UILabel title;
	public UILabel value;
}
