/*
 * Builds the ad_view_start request. The constructor fixes the ad id, reward type and command name.
 * Serialize writes them to a new AMF object and adds object_id only when a caller has set it.
 */
using NativeAmf;
using System;

using SolleTo.Utils;

/// <summary>
/// Scripts_Full\Game\Remote\User_output\AdViewStartCommand.cs
/// </summary>
namespace RemoteDataModule
{
    public class AdViewStartCommand : RemoteCommand
    {
        public AdViewStartCommand(int adId, string rewardType)
        {
            this.adId = adId;
            this.rewardType = rewardType;
            cmd = "ad_view_start";
        }

        public override AmfPtr Serialize()
        {
            source_ = NativeAmf.AmfPlugin.CreateNew();
            WriteInt("ad_id", adId);
            WriteString("reward_type", rewardType);
            if (objectId != null)
            {
                WriteInt("object_id", (System.Int32)objectId);
            }
            WriteString("cmd",cmd);

            return source_;
        }

        public override string ToString()
        {
            return string.Format("AdViewStartCommand: adId: {0}; rewardType: {1}; objectId: {2};", adId, rewardType, objectId);
        }

        private int adId;
        private string rewardType;
        /// <summary>
        /// Public and optional, so it is set after construction; null leaves object_id out.
        /// </summary>
        public int? objectId;
    }
}
