/*
 * Connects the chat controller to the network. Outgoing messages raised by the controller are sent
 * through IChatOnline. Incoming player messages are added to the controller under the sender's
 * persId. When the send's completion callback reports back, the local player's own text is added
 * under their persId, so the sender's own line appears only after that report arrives. Init
 * subscribes three handlers and Dispose removes the same three.
 */
using RemoteData;
using PlayerModule.MyPlayer;

namespace ChatModule
{
    public class NetworkChatManager : SharedObject
    {
        private IChatOnline chatOnline_;

        private ChatController chatController_;

        private MyPlayerModel myPlayerModel_;

        public override void Init()
        {
            base.Init();

            this.GetSharedObject(out chatOnline_);
            this.GetSharedObject(out chatController_);
            this.GetSharedObject(out myPlayerModel_);

            chatOnline_.PlayerMessageReceived += HandlePlayerMessageReceived;
            chatOnline_.PlayerMessageResponseReceived += HandlePlayerMessageResponseReceived;
            chatController_.MyPlayerSendMessage += HandleMyPlayerSendMessage;
        }

        public override void Dispose()
        {
            chatOnline_.PlayerMessageReceived -= HandlePlayerMessageReceived;
            chatOnline_.PlayerMessageResponseReceived -= HandlePlayerMessageResponseReceived;
            chatController_.MyPlayerSendMessage -= HandleMyPlayerSendMessage;
        }

        private void HandlePlayerMessageReceived(PlayerMessageMessage message)
        {
            chatController_.AddMessage(message.message, message.persId);
        }

        private void HandleMyPlayerSendMessage(string message)
        {
            // Empty or null text is never sent over the network.
            if(string.IsNullOrEmpty(message))
            {
                return;
            }

            chatOnline_.SendMessage(message);
        }

        private void HandlePlayerMessageResponseReceived(string message)
        {
            // The response carries the text that was sent, so it is recorded as written by the
            // local player.
            chatController_.AddMessage(message, myPlayerModel_.model.persId);
        }
    }
}
