using System;
using NativeAmf;

namespace RelocationModule
{
    /// <summary>
    /// The player's location from the sync's "location" node; null while the sync names none.
    /// </summary>
    public class RelocationSyncModel : SyncModel
    {
        public LocationMessage Location { get; private set; }

        public event Action Synchronized;

        public override void Sync(AmfPtr data, bool silent)
        {
            LocationMessage location;
            if (TryGetNode(data, out source, "player") && TryGetObject("location", out location))
            {
                Location = location;
                if (!silent)
                {
                    Log.Online(location.ToString());
                }
            }
            Synchronized.SafeInvoke();
        }

        public override void Dispose()
        {
            Synchronized = null;
        }
    }
}
