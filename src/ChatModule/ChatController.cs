using System;
using HudSystem;

namespace ChatModule
{
    /// <summary>
    /// The chat of the location: the HUD button, shown while the chat is enabled, opens the input;
    /// a line typed there goes out through MyPlayerSendMessage, and the lines to show come in
    /// through AddMessage and go on to MessageAdded.
    /// </summary>
    public class ChatController : SharedObject
    {
        public event Action<string> MyPlayerSendMessage;
        public event Action<ChatMessage> MessageAdded;

        private ChatModel chatModel_;
        private PlayerChatHud hud_;
        private ChatInputView inputView_;

        public override void OnDataLoaded()
        {
            GetSharedObject(out chatModel_);
            chatModel_.EnableChanged += HandleEnableChanged;

            hud_ = GuiModuleHolder.Add<PlayerChatHud>();
            hud_.ButtonClicked += HandleButtonClicked;
            hud_.Visible = chatModel_.Enable;
            inputView_ = new ChatInputView();
        }

        public override void Dispose()
        {
            chatModel_.EnableChanged -= HandleEnableChanged;
            hud_.ButtonClicked -= HandleButtonClicked;
            hud_.Dispose();
            inputView_.Dispose();
        }

        public void InvokeSendMessage(string message)
        {
            MyPlayerSendMessage.SafeInvoke(message);
        }

        public void AddMessage(string message, string persId)
        {
            MessageAdded.SafeInvoke(new ChatMessage { timestamp = DateTime.Now, persId = persId, message = message });
        }

        private void HandleButtonClicked()
        {
            inputView_.Show();
        }

        private void HandleEnableChanged()
        {
            hud_.Visible = chatModel_.Enable;
        }
    }
}
