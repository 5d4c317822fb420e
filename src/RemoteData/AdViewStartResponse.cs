/*
 * Carries the ads limit in the reply to starting an ad view. Deserialize fills adsLimit from the
 * ads_limit key, and Serialize writes it back under the same key.
 */
using System;

using RemoteData;
using NativeAmf;

namespace RemoteData{
    public class AdViewStartResponse : RemoteMessage
    {
        public AdsLimitMessage adsLimit;
        
        public AdViewStartResponse()
        {
            
        }
        
        public AdViewStartResponse(AdsLimitMessage adsLimit)
        {
            this.adsLimit = adsLimit;
        }

        public override void Deserialize()
        {
            this.adsLimit = GetObject<AdsLimitMessage>("ads_limit", false);
        }

        public override AmfPtr Serialize()
        {
            // Each call starts a new AMF object, so anything written to source earlier is replaced
            // rather than added to.
            source = AmfPlugin.CreateNew();
            WriteObject<AdsLimitMessage>("ads_limit", adsLimit);
            return source;
        }
        
        public override string ToString()
        {
            return String.Format(
                "AdViewStartResponse: {0}: {1};",
                "adsLimit", adsLimit
            );
        }
    }
}
