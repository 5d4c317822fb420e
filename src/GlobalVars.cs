/// <summary>
/// Values shared across the game.
/// </summary>
public static class GlobalVars
{
	/// <summary>
	/// What a player means to do (PlayerModel.Will, PlayerActionArgs.willAction and resultAction).
	/// </summary>
	public static class WillType
	{
		public const int NONE = 0;
		public const int CAST = 6;
	}
}
