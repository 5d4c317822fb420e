/*
 * Turns each "player_data" server command into a PlayerDataReceived event that carries the parsed
 * message.
 */
using System;
using Online;
using RemoteDataModule;

namespace StatsModule
{
    /// <summary>
    /// Raises PlayerDataReceived for each "player_data" push.
    /// </summary>
    public class PlayerDataOnline : OnlineMessengerApi
    {
        public event Action<PlayerDataMessage> PlayerDataReceived;

        public override void Init()
        {
            // The handler is registered only when Init runs.
            AddCommandHandler<PlayerDataMessage>("player_data", message => PlayerDataReceived.SafeInvoke(message));
        }
    }
}
