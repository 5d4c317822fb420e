using SolleTo.Content;

/// <summary>
/// One moment effects play at ("missile", "trail", "attackCollision" ...).
/// </summary>
public class MomentsEntries : ContentItem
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
