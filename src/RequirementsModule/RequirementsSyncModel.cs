/*
 * Keeps the player's requirement messages in an int-keyed dictionary, filled by
 * ReadObjectIntDictionary from AMF data. Sync reads the full "requirements" list under the
 * "player" node and raises Synchronized whether or not that node exists. Update reads the
 * "requirements_update" delta from the root of the given data and passes RequirementsChanged
 * along.
 */
using System;
using System.Collections.Generic;
using SolleTo.Utils;
using NativeAmf;
using RemoteData;

namespace RequirementsModule
{
    public class RequirementsSyncModel : SyncModel
    {
        public Dictionary<int, RequirementMessage> Requirements { get; private set; }

        public event Action<RequirementMessage> RequirementsChanged;
        public event Action                     RequirementsSynchronized;
        public event Action                     Synchronized;

        public RequirementsSyncModel()
        {
            Requirements = new Dictionary<int, RequirementMessage>();
            Updatable = true;
        }

        public override void Dispose()
        {
            // Only subscribers are cleared, and the Requirements dictionary keeps its contents.
            RequirementsChanged      = null;
            RequirementsSynchronized = null;
            Synchronized = null;
        }
        
        public override void Sync(AmfPtr data, bool silent)
        {
            if (TryGetNode(data, out source, new[] { "player" }))
            {
                this.ReadObjectIntDictionary(Requirements, "requirements", silent, RequirementsSynchronized);
                if (!silent)
                    Log.Online(ToString());
            }

            Synchronized.SafeInvoke();
        }

        public override void Update(AmfPtr data)
        {
            source = data;
            // A zero pointer carries no update, so the dictionary is left untouched.
            if (source == AmfPtr.Zero)
                return;
            this.ReadObjectIntDictionary(Requirements, "requirements_update", true, RequirementsChanged);
        }

        public override string ToString()
        {
            return string.Format("RequirementsSyncModel:\n Requirements: {0}", 
                                 Requirements.ArrayToString("\n\t"));
        }
    }
}
