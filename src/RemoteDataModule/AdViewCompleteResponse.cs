/*
 * Maps the ad-view completion reply to and from an AMF object. Deserialize reads four keys into
 * fields. Serialize builds a fresh AMF object and writes only the fields that are set, so an unset
 * value round-trips as an absent key.
 */
using NativeAmf;
using SolleTo.Utils;

/// <summary>
/// Scripts_Full\Game\Remote\User_output\AdViewCompleteResponse.cs
/// </summary>
namespace RemoteDataModule
{
    public class AdViewCompleteResponse : RemoteMessage
    {
        public CraftMessage craft;
        public PlayerStatMessage[] stats;
        public int? completeRelocation;
        public AdsLimitMessage adsLimit;

        public override void Deserialize()
        {
            craft = GetObject<CraftMessage>("craft");
            stats = GetObjectArray<PlayerStatMessage>("stats");
            // Kept nullable so Serialize can tell an unset value from zero.
            completeRelocation = GetIntNullable("complete_relocation");
            adsLimit = GetObject<AdsLimitMessage>("ads_limit");
        }

        public override AmfPtr Serialize()
        {
            source_ = NativeAmf.AmfPlugin.CreateNew();
            if (craft != null)
            {
                WriteObject("craft", craft);
            }
            if (stats != null)
            {
                WriteObjectArray("stats", stats);
            }
            if (completeRelocation!=null)
            {
                WriteInt("complete_relocation", (int)completeRelocation);
            }
            if (adsLimit != null)
            {
                WriteObject("ads_limit", adsLimit);
            }

            return source_;
        }

        public override string ToString()
        {
            // Stats are joined with a newline and a tab so that each sits on its own indented
            // line.
            return string.Format("AdViewCompleteResponse: craft: {0}; completeRelocation: {1}; adsLimit: {2};\n stats: {3}", craft, completeRelocation, adsLimit, ArrayUtils.ArrayToString(stats, "\n\t"));
        }
    }
}
