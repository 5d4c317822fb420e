/*
 * Reads one quest completion requirement from content, namely a requirement id, a key and a value,
 * and also stores its id as intKey.
 */
using SolleTo.Requirements;

namespace QuestsModule.Content
{
  /// <summary>
  /// One requirement a quest asks for to be complete.
  /// </summary>
  public class QuestCompleteRequirementsEntries : SolleTo.Content.ContentItem, IRequirementsEntry
  {
    public int id;

    public string RequirementId { get; set; }
    public int Key1 { get; set; }
    public float Value { get; set; }

    /// <summary>
    /// Field names come from QuestsContentKeys, which must be deserialized first; missing fields
    /// fall back to 0, an empty string or 0f, and the base class runs last.
    /// </summary>
    public override void Deserialize()
    {
      id = TryGetInt(QuestsContentKeys.id, 0);
      intKey = id;
      RequirementId = TryGetString(QuestsContentKeys.requirement_id, string.Empty);
      Key1 = TryGetInt(QuestsContentKeys.key1, 0);
      Value = TryGetFloat(QuestsContentKeys.value, 0f);
      base.Deserialize();
    }
  }
}
