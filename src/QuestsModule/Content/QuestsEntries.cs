namespace QuestsModule.Content
{
  /// <summary>
  /// One quest: its type (2 for the additional quests) and the player level it is meant for.
  /// </summary>
  public class QuestsEntries : SolleTo.Content.ContentItem
  {
    public int id;
    public int type_id;
    public int difficulty_level;

    public override void Deserialize()
    {
      id = TryGetInt(QuestsContentKeys.id, 0);
      intKey = id;
      type_id = TryGetInt(QuestsContentKeys.type_id, 0);
      difficulty_level = TryGetInt(QuestsContentKeys.difficulty_level, 0);
      base.Deserialize();
    }
  }
}
