/*
 * Keeps the latest ads limit read from the "player" node of synced AMF data, and raises
 * Synchronized after every Sync call, even when that node is absent.
 */
using System;

using NativeAmf;

using RemoteDataModule;

namespace AdsModule
{
    public class AdsSyncModel : SyncModel
    {
        public AdsSyncModel() { }

        public event Action Synchronized;

        public AdsLimitMessage AdsLimit
        {
            get
            {
                return adsLimit_;
            }
        }

        private AdsLimitMessage adsLimit_;

        public override void Dispose()
        {
            // Clearing the event drops every subscriber, so the model keeps no references to
            // listeners after disposal.
            Synchronized = null;
        }

        public override void Sync(AmfPtr data, bool silent)
        {
            // When no player node exists, adsLimit_ keeps its previous value, but listeners are
            // still notified below.
            if (TryGetNode(data, out source, new string[]{"player"})  )
			{
                TryGetObject("ads_limit", out adsLimit_);

				if (!silent)
				{
					Log.Online(ToString());
				}
			}

            Synchronized.SafeInvoke();
        }

        public override string ToString()
        {
            return string.Format(
                "AdsSyncModel: AdsLimit: {0};",
                AdsLimit
            ); 
        }
    }
}
