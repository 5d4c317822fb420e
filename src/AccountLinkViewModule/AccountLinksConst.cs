namespace AccountLinkViewModule
{
	/// <summary>
	/// The type ids of the services an account can be linked with (LinkedAccountMessage.typeId).
	/// </summary>
	public static class AccountLinksConst
	{
		public const int IOS_GAME_CENTER = 1;
		public const int FACEBOOK = 2;
		public const int ANDROID_PLAY_GAMES = 3;
	}
}
