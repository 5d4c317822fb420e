using System;
using System.Collections.Generic;
using HoloFxModule;
using MobsModule;
using MobsModule.Content;
using PlayerModule;
using QuestsModule;
using UnityEngine;
using WindowsModule;

namespace DialogueModule
{
	/// <summary>
	/// The quests' side of the dialogues: what a dialogue offers by the state of its quest (a new quest,
	/// the active one, its completion, or information), which dialogues a mob can hold, the mark over an
	/// NPC with a quest for the player, and the quest window whose button accepts the quest.
	/// </summary>
	public class DialoguesQuestsBridge : SharedObject, IDialoguesQuestsBridge
	{
		private static readonly Vector3 markPosition_ = new Vector3(0f, 2.5f, 0f);

		public event Action<int> QuestAccepted;
		public event Action<int> QuestDeclined;

		private readonly Dictionary<string, HologramObject> marks_ = new Dictionary<string, HologramObject>();
		private QuestsManager questsManager_;
		private HologramManager hologramManager_;
		private DialogWindowManager dialogWindowManager_;

		public override void Init()
		{
			GetSharedObject(out questsManager_);
			GetSharedObject(out hologramManager_);
			GetSharedObject(out dialogWindowManager_);
		}

		public override void Dispose()
		{
			foreach (var mark in marks_.Values)
			{
				mark.Dispose();
			}
			marks_.Clear();
		}

		public DialogueOptionType GetDialogueOptionType(DialogsEntries dialogue)
		{
			if (dialogue.quest_id == 0)
			{
				return DialogueOptionType.Info;
			}
			if (!questsManager_.HasActiveQuest(dialogue.quest_id))
			{
				return DialogueOptionType.NewQuest;
			}
			return dialogue.complete_quest > 0 ? DialogueOptionType.CompletedQuest : DialogueOptionType.ActiveQuest;
		}

		public bool TryGetActiveQuestCompleteDialogue(DialogueArgs args)
		{
			var found = false;
			foreach (var link in args.targetEntry.MobDialogs)
			{
				if (link.Dialogue != null && GetDialogueOptionType(link.Dialogue) == DialogueOptionType.CompletedQuest)
				{
					args.availableDialogues.Add(link);
					found = true;
				}
			}
			return found;
		}

		/// <summary>
		/// The quest in the dialog window; its button accepts the quest.
		/// </summary>
		public void ShowQuestWindow(int questId, bool completeNpc)
		{
			QuestsModule.Content.QuestsEntries quest;
			if (QuestsModule.Content.QuestsContentMap.Quests.TryGetValue(questId, out quest))
			{
				dialogWindowManager_.ShowMessage(quest.title, () => QuestAccepted.SafeInvoke(questId), LangMap.dialogueAccept);
			}
		}

		/// <summary>
		/// Over an NPC, a question mark while it completes an active quest, else an exclamation mark
		/// while it gives a new one.
		/// </summary>
		public void UpdateNotification(PlayerModel player)
		{
			HologramObject mark;
			if (marks_.TryGetValue(player.persId, out mark))
			{
				mark.Dispose();
				marks_.Remove(player.persId);
			}
			var mob = player.mob as MobModel;
			if (mob == null || !mob.IsNPC || player.graphics.Instance == null)
			{
				return;
			}
			var type = HoloNotificationType.Undefined;
			foreach (var link in mob.Entries.MobDialogs)
			{
				var option = link.Dialogue != null && ValidateDialogue(link, link.Dialogue) ? GetDialogueOptionType(link.Dialogue) : DialogueOptionType.Undefined;
				if (option == DialogueOptionType.CompletedQuest)
				{
					type = HoloNotificationType.QuestionMark;
				}
				else if (option == DialogueOptionType.NewQuest && type == HoloNotificationType.Undefined)
				{
					type = HoloNotificationType.ExclamationMark;
				}
			}
			var hologram = hologramManager_.GetHologram(type);
			if (hologram != null)
			{
				mark = new HologramObject(hologram, true, null);
				mark.SetParent(player.graphics.Instance.transform, markPosition_, Vector3.zero);
				marks_[player.persId] = mark;
			}
		}

		/// <summary>
		/// A dialogue that completes its quest is held only while that quest is active.
		/// </summary>
		public bool ValidateDialogue(MobDialogsEntries link, DialogsEntries dialogue)
		{
			return dialogue.complete_quest == 0 || questsManager_.HasActiveQuest(dialogue.quest_id);
		}

		public bool HasActiveQuestCompleteDialogue(int mobId, bool onlyRadio)
		{
			MobsEntries mob;
			if (!MobsContentMap.Mobs.TryGetValue(mobId, out mob))
			{
				return false;
			}
			foreach (var link in mob.MobDialogs)
			{
				var dialogue = link.Dialogue;
				if (dialogue != null && GetDialogueOptionType(dialogue) == DialogueOptionType.CompletedQuest &&
					(!onlyRadio || dialogue.ViewMode == DialogueViewMode.Radio))
				{
					return true;
				}
			}
			return false;
		}
	}
}
