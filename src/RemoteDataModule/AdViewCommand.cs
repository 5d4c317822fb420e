/*
 * Builds an ad_view command carrying a reward type string. It serializes to a fresh AMF object
 * with reward_type and cmd fields.
 */
using NativeAmf;

namespace RemoteDataModule
{
    public class AdViewCommand : RemoteCommand
    {
        private string rewardType;

        public AdViewCommand(string rewardType)
        {
            this.rewardType = rewardType;
            // Serialize writes cmd as a field, so the constructor must set it before Serialize is
            // called.
            cmd = "ad_view";
        }

        public override AmfPtr Serialize()
        {
            source_ = AmfPlugin.CreateNew();
            WriteString("reward_type", rewardType);
            WriteString("cmd", cmd);
            return source_;
        }

        public override string ToString()
        {
            return string.Format("AdViewCommand: rewardType: {0};", rewardType);
        }
    }
}
