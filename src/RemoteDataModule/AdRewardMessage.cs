/*
 * Carries an ad reward payload to and from an AMF object: a craft, player stats, an optional
 * relocation value and an ads limit. Deserialize and Serialize use the same keys, with
 * complete_relocation and ads_limit in snake case. Each Serialize call starts a new AMF object. It
 * writes craft, stats and complete_relocation only when they are set, but always writes ads_limit.
 */
using SolleTo.Utils;
using NativeAmf;

namespace RemoteDataModule
{
    public class AdRewardMessage : RemoteMessage
    {
        public CraftMessage craft;

        public PlayerStatMessage[] stats;

        public int? completeRelocation;

        public AdsLimitMessage adsLimit;

        /// <summary>
        /// Builds a message that holds only an ads limit and leaves the other fields null.
        /// </summary>
        public AdRewardMessage(AdsLimitMessage adsLimit)
        {
            this.adsLimit = adsLimit;
        }

        public AdRewardMessage() { }

        public override void Deserialize()
        {
            craft = GetObject<CraftMessage>("craft", true);
            stats = GetObjectArray<PlayerStatMessage>("stats", true);
            completeRelocation = GetIntNullable("complete_relocation");
            // Unlike craft and stats, ads_limit is read with false as the second argument.
            adsLimit = GetObject<AdsLimitMessage>("ads_limit", false);
        }

        public override AmfPtr Serialize()
        {
            source_ = AmfPlugin.CreateNew();
            if (craft != null)
            {
                WriteObject("craft", craft);
            }
            if (stats != null)
            {
                WriteObjectArray<PlayerStatMessage>("stats", stats);
            }
            if (completeRelocation != null)
            {
                WriteInt("complete_relocation", completeRelocation.Value);
            }
            WriteObject("ads_limit", adsLimit);
            return source_;
        }

        public override string ToString()
        {
            return string.Format("AdRewardMessage: craft: {0}; completeRelocation: {1}; adsLimit: {2};\n stats: {3}", craft, completeRelocation, adsLimit, ArrayUtils.ArrayToString(stats, "\n\t"));
        }
    }
}
