using System;
using NativeAmf;

namespace RelocationModule
{
    /// <summary>
    /// The player's location from the sync's "location" node, and from the "location_update" of a
    /// later message (a trip started or ended); null while the sync names none.
    /// </summary>
    public class RelocationSyncModel : SyncModel
    {
        public RelocationSyncModel()
        {
            Updatable = true;
        }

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

        public override void Update(AmfPtr data)
        {
            LocationMessage location;
            source = data;
            if (source != AmfPtr.Zero && TryGetObject("location_update", out location))
            {
                Location = location;
                Synchronized.SafeInvoke();
            }
        }

        public override void Dispose()
        {
            Synchronized = null;
        }
    }
}
