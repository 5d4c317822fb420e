namespace QuestsModule.Content
{
  /// <summary>
  /// One artikul that a quest takes from the player (nothing reads its fields yet).
  /// </summary>
  public class QuestRemoveArtikulsEntries : SolleTo.Content.ContentItem
  {
    public int id;

    public override void Deserialize()
    {
      id = TryGetInt(QuestsContentKeys.id, 0);
      intKey = id;
      base.Deserialize();
    }
  }
}
