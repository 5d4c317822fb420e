using System;
using RemoteData;

namespace PrimePlayers
{
	/// <summary>
	/// The server's reports of the actors around the player: each players_update, or one made up
	/// by the offline mobs.
	/// </summary>
	public interface IPlayersOnline : ISharedObject
	{
		event Action<PlayersUpdateMessage> ActorsStatusChanged;

		void InvokePlayersUpdate(PlayersUpdateMessage message);
	}
}
