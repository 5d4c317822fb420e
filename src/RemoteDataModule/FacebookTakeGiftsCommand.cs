/*
 * Builds the facebook_take_gifts request, which can name the giver by game user id.
 */
using NativeAmf;

namespace RemoteDataModule
{
    public class FacebookTakeGiftsCommand : RemoteCommand
    {
        /// <summary>
        /// Nullable so the field can be left out. FacebookFriendsOnline sets it only for ids above
        /// 0, and when it is null no from_user_id is written.
        /// </summary>
        public int? fromUserId;

        public FacebookTakeGiftsCommand()
        {
            cmd = "facebook_take_gifts";
        }

        public override AmfPtr Serialize()
        {
            source_ = AmfPlugin.CreateNew();

            if (fromUserId.HasValue)
            {
                WriteInt("from_user_id", fromUserId.Value);
            }
            WriteString("cmd", cmd);

            return source_;
        }

        public override string ToString()
        {
            return string.Format("FacebookTakeGiftsCommand: fromUserId: {0};", fromUserId);
        }
    }
}
