using UnityEngine;

namespace MyPlayerInput
{
	/// <summary>
	/// Modifier keys held now.
	/// </summary>
	public static class PressedKey
	{
		public static bool Alt
		{
			get { return Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt); }
		}
	}
}
