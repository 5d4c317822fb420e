/*
 * Builds the ad_view_start request. The constructor fixes the ad id and the reward type, and
 * callers may set objectId afterwards. Serialize then writes these values into a new AMF object
 * together with the command name.
 */
using System;
using NativeAmf;

namespace RemoteData{
    public class AdViewStartCommand : RemoteCommand
    {
        private int adId;
        private string rewardType;
        public int? objectId;
        
        public AdViewStartCommand(int adId, string rewardType)
        {
            this.adId = adId;
            this.rewardType = rewardType;
            this.cmd = "ad_view_start";
        }

        public override AmfPtr Serialize()
        {
            source = AmfPlugin.CreateNew();
            WriteInt("ad_id", adId);
            WriteString("reward_type", rewardType);
            
            // object_id is written only when it has a value, so a null objectId leaves that key
            // out of the payload entirely.
            if (objectId.HasValue)
            {
                WriteInt("object_id", objectId.Value);
            }
            WriteString( "cmd", cmd );
            return source;
        }

        public override string ToString()
        {
            return String.Format(
                "AdViewStartCommand: {0}: {1}; {2}: {3}; {4}: {5};",
                "adId", adId,
                "rewardType", rewardType,
                "objectId", objectId
            );
        }
    }
}
