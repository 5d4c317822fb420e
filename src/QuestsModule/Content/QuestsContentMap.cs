/*
 * Loads quest content into static tables: one settings object plus four integer-keyed
 * dictionaries, each read under a key held by QuestsContentKeys.
 */
using System.Collections.Generic;

namespace QuestsModule.Content
{
  public class QuestsContentMap : SolleTo.Content.ContentMapBase
  {
    /// <summary>
    /// Static, so each Deserialize call replaces these tables for every reader at once.
    /// </summary>
    public static QuestSettingsEntries QuestSettings;
    public static Dictionary<System.Int32 , QuestsEntries> Quests;
    public static Dictionary<System.Int32 , QuestRemoveArtikulsEntries> QuestRemoveArtikuls;
    public static Dictionary<System.Int32 , QuestExtraQuestsEntries> QuestExtraQuests;
    public static Dictionary<System.Int32 , QuestCompleteRequirementsEntries> QuestCompleteRequirements;

    public override void Deserialize()
    {
      // Runs before the reads below, which pass QuestsContentKeys fields as table keys.
      QuestsContentKeys.Deserialize();
      QuestSettings = FillSettings<QuestSettingsEntries>("settings");
      Quests = ReadInt<QuestsEntries>(QuestsContentKeys.quests);
      QuestRemoveArtikuls = ReadInt<QuestRemoveArtikulsEntries>(QuestsContentKeys.quest_remove_artikuls);
      QuestExtraQuests = ReadInt<QuestExtraQuestsEntries>(QuestsContentKeys.quest_extra_quests);
      QuestCompleteRequirements = ReadInt<QuestCompleteRequirementsEntries>(QuestsContentKeys.quest_complete_requirements);
      // Base deserialization runs last, after every static table here is assigned.
      base.Deserialize();
    }
  }
}
