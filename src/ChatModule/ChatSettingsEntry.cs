using ContentSettingsModule;

namespace ChatModule
{
    /// <summary>
    /// The longest chat message, and the sound groups of male and female chat bubbles (0 for none).
    /// </summary>
    public class ChatSettingsEntry : SettingsItem
    {
        public int chatMessageSizeMax;
        public int maleChatSoundGroup;
        public int femaleChatSoundGroup;

        public override void Deserialize()
        {
            chatMessageSizeMax = TryGetInt("chatMessageSizeMax", 0);
            maleChatSoundGroup = TryGetInt("maleChatSoundGroup", 0);
            femaleChatSoundGroup = TryGetInt("femaleChatSoundGroup", 0);
            base.Deserialize();
        }
    }
}
