using System.Collections.Generic;
using MobsModule.Content;

namespace DialogueModule
{
	/// <summary>
	/// A look for a mob's dialogues: the mob, whether only those about a quest count, and the list the
	/// dialogues found are added to.
	/// </summary>
	public class DialogueArgs
	{
		public MobsEntries targetEntry;
		public bool onlyWithQuest;
		public List<MobDialogsEntries> availableDialogues = new List<MobDialogsEntries>();
	}
}
