namespace QuestsModule.Content
{
  /// <summary>
  /// One quest that a quest opens besides (nothing reads its fields yet).
  /// </summary>
  public class QuestExtraQuestsEntries : SolleTo.Content.ContentItem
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
