/*
 * Content row for one quest requirement of a building upgrade, also usable as an
 * IRequirementsEntry. Deserialize reads each column by name, with 0 or an empty string passed as
 * fallbacks, and copies Id into intKey.
 */
using SolleTo.Requirements;

namespace BuildingsModule
{
    public class BuildingUpgradeQuestRequirementsEntries : SolleTo.Content.ContentItem, IRequirementsEntry
    {
        public string Description { get; set; }
        public int Id { get; set; }
        public int Key1 { get; set; }
        public string RequirementId { get; set; }
        public float SortVal { get; set; }
        public int UpgradeId { get; set; }
        public float Value { get; set; }
        public float Value2 { get; set; }

        public override void Deserialize()
        {
            Id = TryGetInt("id", default(int));
            intKey = Id;
            UpgradeId = TryGetInt("upgrade_id", default(int));
            RequirementId = TryGetString("requirement_id", string.Empty);
            Key1 = TryGetInt("key1", default(int));
            Value = TryGetFloat("value", default(float));
            Value2 = TryGetFloat("value2", default(float));
            SortVal = TryGetFloat("sort_val", default(float));
            Description = TryGetString("description", string.Empty);

            // Base deserialization runs last, after every column and intKey are set.
            base.Deserialize();
        }
    }
}
