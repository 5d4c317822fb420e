/*
 * Builds an ad_view_complete command with no data besides its cmd name. Each Serialize call writes
 * that name into a new AMF object.
 */
using NativeAmf;

namespace RemoteDataModule
{
    public class AdViewCompleteCommand : RemoteCommand
    {
        public AdViewCompleteCommand()
        {
            cmd = "ad_view_complete";
        }

        public override AmfPtr Serialize()
        {
            source_ = AmfPlugin.CreateNew();
            WriteString("cmd", cmd);
            return source_;
        }

        public override string ToString()
        {
            return string.Format("AdViewCompleteCommand:");
        }
    }
}
