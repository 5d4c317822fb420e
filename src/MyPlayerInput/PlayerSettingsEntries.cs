namespace MyPlayerInput
{
	using ContentSettingsModule;

	/// <summary>
	/// The player input settings, read under the keys of MyPlayerInputContentKeys: how far (in
	/// pixels) and how long (in seconds) a press may last to count as a click, the touch
	/// sensitivity, the height of the camera's target above the player's feet, and the move speed.
	/// </summary>
	public class PlayerSettingsEntries : SettingsItem
	{
		public float clickDistanceTreshold;
		public float clickTimeTreshold;
		public float touchSensitivity;
		public float cameraHeight;
		public float moveSpeed;

		public override void Deserialize()
		{
			clickDistanceTreshold = TryGetFloat(MyPlayerInputContentKeys.clickDistanceTreshold, 0f);
			clickTimeTreshold = TryGetFloat(MyPlayerInputContentKeys.clickTimeTreshold, 0f);
			touchSensitivity = TryGetFloat(MyPlayerInputContentKeys.touchSensitivity, 0f);
			cameraHeight = TryGetFloat(MyPlayerInputContentKeys.cameraHeight, 0f);
			moveSpeed = TryGetFloat(MyPlayerInputContentKeys.moveSpeed, 0f);
			base.Deserialize();
		}
	}
}
