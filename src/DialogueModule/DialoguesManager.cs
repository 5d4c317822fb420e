namespace DialogueModule
{
	/// <summary>
	/// Finds the dialogues a mob can hold now: those the quests' side lets through.
	/// </summary>
	public class DialoguesManager : SharedObject
	{
		private IDialoguesQuestsBridge dialoguesQuestsBridge_;

		public override void Init()
		{
			GetSharedObject(out dialoguesQuestsBridge_);
		}

		/// <summary>
		/// Adds the target's valid dialogues (with a quest only, when asked) to the list; true when it
		/// found any.
		/// </summary>
		public bool TryFindValidDialogues(DialogueArgs args)
		{
			var found = false;
			foreach (var link in args.targetEntry.MobDialogs)
			{
				var dialogue = link.Dialogue;
				if (dialogue == null || (args.onlyWithQuest && dialogue.quest_id == 0) ||
					!dialoguesQuestsBridge_.ValidateDialogue(link, dialogue))
					continue;
				args.availableDialogues.Add(link);
				found = true;
			}
			return found;
		}
	}
}
