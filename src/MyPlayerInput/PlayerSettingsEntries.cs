namespace MyPlayerInput
{
	using ContentSettingsModule;

	/// <summary>
	/// The player input settings, read under the keys of MyPlayerInputContentKeys: how far (in
	/// pixels) and how long (in seconds) a press may last to count as a click, the touch
	/// sensitivity, and the height of the camera's target above the player's feet.
	/// </summary>
	public class PlayerSettingsEntries : SettingsItem
	{
		public float clickDistanceTreshold;
		public float clickTimeTreshold;
		public float touchSensitivity;
		public float cameraHeight;

		public override void Deserialize()
		{
			clickDistanceTreshold = TryGetFloat(MyPlayerInputContentKeys.clickDistanceTreshold, 0f);
			clickTimeTreshold = TryGetFloat(MyPlayerInputContentKeys.clickTimeTreshold, 0f);
			touchSensitivity = TryGetFloat(MyPlayerInputContentKeys.touchSensitivity, 0f);
			cameraHeight = TryGetFloat(MyPlayerInputContentKeys.cameraHeight, 0f);
			base.Deserialize();
		}
	}
}
