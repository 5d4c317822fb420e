/*
 * Reads an id, a mob id and a dialog id, each 0 when absent, and uses the id as the entry's int
 * key.
 */
namespace DialogueModule
{
	/// <summary>
	/// A dialogue a mob (an NPC) has.
	/// </summary>
	public class MobDialogsEntries : SolleTo.Content.ContentItem
	{
		public int id;
		public int mob_id;
		public int dialog_id;

		/// <summary>
		/// Null when Dialogs has no entry for dialog_id.
		/// </summary>
		public DialogsEntries Dialogue
		{
			get
			{
				DialogsEntries dialogue;
				DialogueContentMap.Dialogs.TryGetValue(dialog_id, out dialogue);
				return dialogue;
			}
		}

		public override void Deserialize()
		{
			id = TryGetInt("id", 0);
			intKey = id;
			mob_id = TryGetInt("mob_id", 0);
			dialog_id = TryGetInt("dialog_id", 0);
			base.Deserialize();
		}
	}
}
