/*
 * Server reply to facebook_get_friends: an array of player records under facebook_players, read
 * into one FacebookPlayerMessage per entry.
 */
using SolleTo.Utils;
using NativeAmf;

namespace RemoteDataModule
{
    public class FacebookGetFriendsResponse : RemoteMessage
    {
        public FacebookPlayerMessage[] facebookPlayers;

        public override void Deserialize()
        {
            facebookPlayers = GetObjectArray<FacebookPlayerMessage>("facebook_players", true);
        }

        public override AmfPtr Serialize()
        {
            source_ = AmfPlugin.CreateNew();

            // A null array is left out of the output rather than written as an empty array.
            if (facebookPlayers != null)
            {
                this.WriteObjectArray("facebook_players", facebookPlayers);
            }

            return source_;
        }

        public override string ToString()
        {
            return string.Format("FacebookGetFriendsResponse:\n facebookPlayers: {0}", ArrayUtils.ArrayToString(facebookPlayers, "\n\t"));
        }
    }
}
