namespace BuildingsModule
{
    /// <summary>
    /// One upgrade of a building (nothing reads its fields yet).
    /// </summary>
    public class BuildingUpgradesEntries : SolleTo.Content.ContentItem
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
