/*
 * A content record that implements IRequirementsEntry for a store lot. Deserialize reads each
 * property from its named key, then copies Id into intKey.
 */
using SolleTo;
using SolleTo.Content;
using SolleTo.Requirements;

namespace MarketModule
{
    public class StoreLotDisplayRequirementsEntries : ContentItem, IRequirementsEntry
    {
        public StoreLotDisplayRequirementsEntries()
        {
        }

        public string Description
        {
            get;
            set;
        }

        public int Id
        {
            get;
            set;
        }

        public int Key1
        {
            get;
            set;
        }

        public int LotId
        {
            get;
            set;
        }

        public string RequirementId
        {
            get;
            set;
        }

        public float SortVal
        {
            get;
            set;
        }

        public float Value
        {
            get;
            set;
        }

        public float Value2
        {
            get;
            set;
        }

        public override void Deserialize()
        {
            Id = TryGetInt("id");
            // intKey copies Id, so the record's integer key equals its id.
            intKey = Id;
            LotId = TryGetInt("lot_id");
            RequirementId = TryGetString("requirement_id");
            Key1 = TryGetInt("key1");
            Value = TryGetFloat("value");
            Value2 = TryGetFloat("value2");
            SortVal = TryGetFloat("sort_val");
            Description = TryGetString("description");
            // Base deserialization runs last, after every property and intKey have been set.
            base.Deserialize();
        }
    }
}
