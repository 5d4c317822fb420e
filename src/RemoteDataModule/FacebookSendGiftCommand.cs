/*
 * Builds the facebook_send_gift request, which names the receiving player by game user id rather
 * than by Facebook id.
 */
using NativeAmf;

namespace RemoteDataModule
{
    public class FacebookSendGiftCommand : RemoteCommand
    {
        /// <summary>
        /// The network controller issues this only for a friend whose userId is positive.
        /// </summary>
        private int toUserId;

        public FacebookSendGiftCommand(int toUserId)
        {
            this.toUserId = toUserId;

            cmd = "facebook_send_gift";
        }

        public override AmfPtr Serialize()
        {
            source_ = AmfPlugin.CreateNew();

            WriteInt("to_user_id", toUserId);
            WriteString("cmd", cmd);

            return source_;
        }

        public override string ToString()
        {
            return string.Format("FacebookSendGiftCommand: toUserId: {0};", toUserId);
        }
    }
}
