/*
 * Registers the chat module's shared objects on the given layer, with TcpIpChatOnline exposed
 * under the IChatOnline interface.
 */
namespace ChatModule
{
    public class ChatModuleController
    {
        public static void InitModule(int layer)
        {
            Shared.Add<ChatModel>(layer);
            Shared.Add<ChatController>(layer);
            Shared.AddAlias<TcpIpChatOnline, IChatOnline>(layer);
            Shared.Add<NetworkChatManager>(layer);
            Shared.Add<PlayerChatWorldViewManager>(layer);
        }
    }
}
