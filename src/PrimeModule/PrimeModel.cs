using System;

namespace PrimeModule
{
	/// <summary>
	/// The match's game mode (7 deathmatch, 8 team deathmatch), null out of a match.
	/// </summary>
	public class PrimeModel : SharedObject
	{
		public event Action GameModeChanged;

		public GameModeModel gameMode;

		public void SetGameMode(GameModeModel mode)
		{
			gameMode = mode;
			GameModeChanged.SafeInvoke();
		}
	}
}
