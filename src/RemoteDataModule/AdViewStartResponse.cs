/*
 * Maps a reply carrying only the ads_limit object to and from AMF, writing the key only when the
 * field is set.
 */
using NativeAmf;
using SolleTo.Utils;

/// <summary>
/// Scripts_Full\Game\Remote\User_output\AdViewStartResponse.cs
/// </summary>
namespace RemoteDataModule
{
    public class AdViewStartResponse : RemoteMessage
    {

        public override void Deserialize()
        {
            adsLimit = GetObject<AdsLimitMessage>("ads_limit");
        }

        public override AmfPtr Serialize()
        {
            source_ = NativeAmf.AmfPlugin.CreateNew();
            if (adsLimit != null)
            {
                WriteObject("ads_limit", adsLimit);
            }

            return source_;
        }

        public override string ToString()
        {
            return string.Format("AdViewStartResponse: adsLimit: {0};", adsLimit);
        }

        /// <summary>
        /// Same ads_limit key and message type that AdViewCompleteResponse reads.
        /// </summary>
        public AdsLimitMessage adsLimit;
    }
}
