using UnityEngine;

namespace GameOptionsModule
{
	/// <summary>
	/// The player's options. Values kept on this device (such as the chosen language) are read with
	/// LoadLocalValue.
	/// </summary>
	public class GameOptionsController : SharedObject
	{
		public static string LoadLocalValue(string key)
		{
			return PlayerPrefs.GetString(key, null);
		}
	}
}
