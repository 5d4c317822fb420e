using SolleTo.Content;

/// <summary>
/// One anchor: the name of the child an effect attaches to.
/// </summary>
public class AnchorsEntries : ContentItem
{
    public int Id { get; set; }

    public string Name { get; set; }

    public override void Deserialize()
    {
        Id = TryGetInt("id", 0);
        intKey = Id;
        Name = TryGetString("name", string.Empty);
        base.Deserialize();
    }
}
