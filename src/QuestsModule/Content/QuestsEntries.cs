namespace QuestsModule.Content
{
  /// <summary>
  /// One quest: its type (2 for the additional quests), its title and the player level it is meant for.
  /// </summary>
  public class QuestsEntries : SolleTo.Content.ContentItem
  {
    public int id;
    public int type_id;
    public string title;
    public int difficulty_level;

    public override void Deserialize()
    {
      id = TryGetInt(QuestsContentKeys.id, 0);
      intKey = id;
      type_id = TryGetInt(QuestsContentKeys.type_id, 0);
      title = TryGetString(QuestsContentKeys.title, string.Empty);
      difficulty_level = TryGetInt(QuestsContentKeys.difficulty_level, 0);
      base.Deserialize();
    }
  }
}
