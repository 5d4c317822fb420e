/*
 * Sets up the player input key names, then loads player settings from content under "settings".
 */
namespace MyPlayerInput
{
	using SolleTo.Content;

	public class MyPlayerInputContentMap : ContentMapBase
	{
		public static PlayerSettingsEntries PlayerSettings;

		public override void Deserialize()
		{
			MyPlayerInputContentKeys.Deserialize();
			PlayerSettings = FillSettings<PlayerSettingsEntries>("settings");
			base.Deserialize();
		}
	}
}
