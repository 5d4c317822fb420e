/*
 * Content row for a building type: it reads id and title from the row, mirrors id into intKey,
 * then runs the base deserialization.
 */
namespace BuildingsModule
{
    public class BuildingTypesEntries : SolleTo.Content.ContentItem
    {
        public int Id { get; set; }
        public string Title { get; set; }

        public override void Deserialize()
        {
            Id = TryGetInt("id", default(int));
            intKey = Id;
            Title = TryGetString("title", string.Empty);
            base.Deserialize();
        }
    }
}
