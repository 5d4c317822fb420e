/*
 * Links dialogues to quests. It classifies dialogue options, validates dialogues against mob
 * links, checks for quest-complete dialogues and opens quest windows. Events report accepted or
 * declined quests by quest id.
 */
using PlayerModule;
using System;

namespace DialogueModule
{
  public interface IDialoguesQuestsBridge : ISharedObject
  {
    event Action<int> QuestAccepted;
    event Action<int> QuestDeclined;

    DialogueOptionType GetDialogueOptionType(DialogsEntries dialogue);
    bool TryGetActiveQuestCompleteDialogue(DialogueArgs args);

    void ShowQuestWindow(int questId, bool completeNpc);
    void UpdateNotification(PlayerModel player);
    bool ValidateDialogue(MobDialogsEntries link, DialogsEntries dialogue);

    bool HasActiveQuestCompleteDialogue(int mobId, bool onlyRadio);
  }
}
