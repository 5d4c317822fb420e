/*
 * Holds the table and field names that quest content items read with, all set by Deserialize.
 */
namespace QuestsModule.Content
{
  /// <summary>
  /// The names of the quest tables and fields; null until Deserialize runs.
  /// </summary>
  public class QuestsContentKeys
  {
    public static string id;
    public static string type_id;
    public static string title;
    public static string difficulty_level;
    public static string requirement_id;
    public static string key1;
    public static string value;
    public static string quests;
    public static string quest_remove_artikuls;
    public static string quest_extra_quests;
    public static string quest_complete_requirements;

    /// <summary>
    /// Must run before any quest entry deserializes, since entries pass these fields as lookup keys
    /// and they start out null.
    /// </summary>
    public static void Deserialize()
    {
      id = "id";
      type_id = "type_id";
      title = "title";
      difficulty_level = "difficulty_level";
      requirement_id = "requirement_id";
      key1 = "key1";
      value = "value";
      quests = "quests";
      quest_remove_artikuls = "quest_remove_artikuls";
      quest_extra_quests = "quest_extra_quests";
      quest_complete_requirements = "quest_complete_requirements";
    }
  }
}
