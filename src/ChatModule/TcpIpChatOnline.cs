/*
 * Chat transport over the online messenger. Init registers a "player_message" handler that raises
 * PlayerMessageReceived. SendMessage sends a command whose completion callback raises
 * PlayerMessageResponseReceived with the text that was sent.
 */
using System;
using Online;
using RemoteData;

namespace ChatModule
{
    public class TcpIpChatOnline : OnlineMessengerApi, IChatOnline
    {
        public event Action<PlayerMessageMessage> PlayerMessageReceived;
        public event Action<string> PlayerMessageResponseReceived;

        public override void Init()
        {
            AddCommandHandler<PlayerMessageMessage>("player_message", (responce) => { PlayerMessageReceived.SafeInvoke(responce); });
        }

        public void SendMessage(string message)
        {
            Send(new PlayerMessageCommand(message), () => { PlayerMessageResponseReceived.SafeInvoke(message); });
        }
    }
}
