using UnityEngine;

/// <summary>
/// The game's own NGUI cursor sprite, drawn in the cursor panel: hidden until something shows it.
/// </summary>
public class UICursor : MonoBehaviour
{
	public void InitCursor()
	{
		gameObject.SetActive(false);
	}
}
