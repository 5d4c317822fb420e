using NativeAmf;

namespace RemoteDataModule
{
    /// <summary>
    /// An update of the player's data pushed by the server ("player_data"). fbReceivedGift is null
    /// when the update carries no Facebook gift.
    /// </summary>
    public class PlayerDataMessage : RemoteMessage
    {
        public FbReceivedGiftMessage fbReceivedGift;

        public override void Deserialize()
        {
            fbReceivedGift = GetObject<FbReceivedGiftMessage>("fb_received_gift");
        }

        public override string ToString()
        {
            return string.Format("PlayerDataMessage: fbReceivedGift: {0};", fbReceivedGift);
        }
    }
}
