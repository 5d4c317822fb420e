using SolleTo.Infrastructure;
using UnityEngine;

/// <summary>
/// A HUD action button with its icon. NGUI's press and release drive the button's click utility
/// and the input instance of the press.
/// </summary>
public class ActionButtonHierarchy : MonoBehaviour
{
	public UISprite icon;

	public ActionButtonClickUtility click;

	public InputInstance inputInstance;

	private void Awake()
	{
		click = new ActionButtonClickUtility(this);
	}

	private void OnPress(bool pressed)
	{
		if (pressed)
		{
			inputInstance = new InputInstance(true, UICamera.currentTouchID);
			inputInstance.StartPressPosition = inputInstance.CurrentPosition = UICamera.currentTouch.pos;
			inputInstance.ClickUtility.Press();
			click.Press();
		}
		else if (inputInstance != null)
		{
			inputInstance.CurrentPosition = UICamera.currentTouch.pos;
			click.Release();
			inputInstance.ClickUtility.Release();
		}
	}
}
