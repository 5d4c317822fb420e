namespace BuildingsModule
{
    /// <summary>
    /// One requirement of a building upgrade (nothing reads its fields yet).
    /// </summary>
    public class BuildingUpgradeRequirementsEntries : SolleTo.Content.ContentItem
    {
        public int Id { get; set; }

        public override void Deserialize()
        {
            Id = TryGetInt("id", default(int));
            intKey = Id;
            base.Deserialize();
        }
    }
}
