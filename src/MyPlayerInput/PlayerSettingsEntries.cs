namespace MyPlayerInput
{
	using ContentSettingsModule;

	/// <summary>
	/// The player input settings, read under the keys of MyPlayerInputContentKeys: how far (in
	/// pixels) and how long (in seconds) a press may last to count as a click, the touch
	/// sensitivity, the height of the camera's target above the player's feet, and the move speed.
	/// The body: its height and radius; in the air it moves at inAirMoveRatio of the speed, jumps
	/// jumpHeight high, falls with fallSpeed more speed each second up to fallSpeedMax, and jumps by
	/// itself after pushing against a voxel for autoJumpDelay seconds; flying it moves at
	/// flightSpeed. The weapon sways again weaponMoveSlopeActionDelay seconds after the last action.
	/// </summary>
	public class PlayerSettingsEntries : SettingsItem
	{
		public float clickDistanceTreshold;
		public float clickTimeTreshold;
		public float touchSensitivity;
		public float cameraHeight;
		public float moveSpeed;
		public float inAirMoveRatio;
		public float jumpHeight;
		public float fallSpeed;
		public float fallSpeedMax;
		public float bodyHeight;
		public float bodyRadius;
		public float autoJumpDelay;
		public float flightSpeed;
		public float weaponMoveSlopeActionDelay;

		public override void Deserialize()
		{
			clickDistanceTreshold = TryGetFloat(MyPlayerInputContentKeys.clickDistanceTreshold, 0f);
			clickTimeTreshold = TryGetFloat(MyPlayerInputContentKeys.clickTimeTreshold, 0f);
			touchSensitivity = TryGetFloat(MyPlayerInputContentKeys.touchSensitivity, 0f);
			cameraHeight = TryGetFloat(MyPlayerInputContentKeys.cameraHeight, 0f);
			moveSpeed = TryGetFloat(MyPlayerInputContentKeys.moveSpeed, 0f);
			inAirMoveRatio = TryGetFloat(MyPlayerInputContentKeys.inAirMoveRatio, 0f);
			jumpHeight = TryGetFloat(MyPlayerInputContentKeys.jumpHeight, 0f);
			fallSpeed = TryGetFloat(MyPlayerInputContentKeys.fallSpeed, 0f);
			fallSpeedMax = TryGetFloat(MyPlayerInputContentKeys.fallSpeedMax, 0f);
			bodyHeight = TryGetFloat(MyPlayerInputContentKeys.bodyHeight, 0f);
			bodyRadius = TryGetFloat(MyPlayerInputContentKeys.bodyRadius, 0f);
			autoJumpDelay = TryGetFloat(MyPlayerInputContentKeys.autoJumpDelay, 0f);
			flightSpeed = TryGetFloat(MyPlayerInputContentKeys.flightSpeed, 0f);
			weaponMoveSlopeActionDelay = TryGetFloat(MyPlayerInputContentKeys.weaponMoveSlopeActionDelay, 0f);
			base.Deserialize();
		}
	}
}
