using System.Collections.Generic;
using SolleTo.Content;

namespace GameOptionsModule
{
	public class GameOptionsContentMap : ContentMapBase
	{
		/// <summary>
		/// The player options by id, from the "player_setups" table.
		/// </summary>
		public static Dictionary<int, PlayerSetupsEntries> PlayerSetups;

		public override void Deserialize()
		{
			PlayerSetups = ReadInt<PlayerSetupsEntries>("player_setups");
			base.Deserialize();
		}
	}
}
