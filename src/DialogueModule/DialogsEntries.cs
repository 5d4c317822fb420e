namespace DialogueModule
{
	/// <summary>
	/// One dialogue: the quest it is about (0 for none), whether it completes that quest, and how it
	/// is shown (by radio, for one).
	/// </summary>
	public class DialogsEntries : SolleTo.Content.ContentItem
	{
		public int id;
		public int quest_id;
		public int complete_quest;
		public int view_mode;

		public DialogueViewMode ViewMode
		{
			get { return (DialogueViewMode) view_mode; }
		}

		public override void Deserialize()
		{
			id = TryGetInt("id", 0);
			intKey = id;
			quest_id = TryGetInt("quest_id", 0);
			complete_quest = TryGetInt("complete_quest", 0);
			view_mode = TryGetInt("view_mode", 0);
			base.Deserialize();
		}
	}
}
