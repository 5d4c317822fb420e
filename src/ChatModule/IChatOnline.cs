using System;
using RemoteData;

namespace ChatModule
{
    /// <summary>
    /// The chat's line to the server: other players' lines come in, the player's own goes out and
    /// its confirmation comes back with the text sent.
    /// </summary>
    public interface IChatOnline : ISharedObject
    {
        event Action<PlayerMessageMessage> PlayerMessageReceived;
        event Action<string> PlayerMessageResponseReceived;

        void SendMessage(string message);
    }
}
