namespace GameOptionsModule
{
	/// <summary>
	/// Ids of the player options (rows of the player_setups table) that code names.
	/// </summary>
	public static class GameOptionsType
	{
		public const int MAP_BUTTON = 25;
		public const int LINK_ACCOUNT = 26;
		public const int CAMERA_DISTANCE = 28;
		public const int THIRD_PERSON = 31;
		public const int CROSSHAIR = 32;
	}
}
