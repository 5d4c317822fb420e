namespace QuestsModule.Content
{
  /// <summary>
  /// The quests' part of the settings table (nothing reads a value of it yet).
  /// </summary>
  public class QuestSettingsEntries : SolleTo.Content.ContentItem
  {
  }
}
