/*
 * Shows the sibling Slider's value in text using format. With "{0:P0}", 0.25 shows as 25 percent.
 * The text changes only when the value changes.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Slider))]
public class SliderWithText : UnityEngine.MonoBehaviour
{
	public Text text;

	public string format = "{0:P0}";

	private void Start()
	{
		Slider component = this.GetComponent<Slider>();
		component.onValueChanged.AddListener(HandleValueChanged);
	}

	private void HandleValueChanged(float value)
	{
		this.text.text = string.Format(this.format, value);
	}
}
