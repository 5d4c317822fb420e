/*
 * Builds the facebook_get_friends request, which carries Facebook ids and is serialized as a
 * facebook_ids string array plus the cmd name.
 */
using SolleTo.Utils;
using NativeAmf;

namespace RemoteDataModule
{
    public class FacebookGetFriendsCommand : RemoteCommand
    {
        private string[] facebookIds;

        public FacebookGetFriendsCommand(string[] facebookIds)
        {
            this.facebookIds = facebookIds;

            cmd = "facebook_get_friends";
        }

        public override AmfPtr Serialize()
        {
            // A new AMF object is created on every call, so each serialization builds its own
            // object.
            source_ = AmfPlugin.CreateNew();

            WriteStringArray("facebook_ids", facebookIds);
            WriteString("cmd", cmd);

            return source_;
        }

        public override string ToString()
        {
            return string.Format("FacebookGetFriendsCommand:\n facebookIds: {0}", ArrayUtils.ArrayToString(facebookIds, "\n\t"));
        }
    }
}
