/*
 * Loads the dialogs and mob_dialogs tables into static dictionaries keyed by int;
 * MobDialogsEntries resolves its Dialogue through Dialogs.
 */
using System.Collections.Generic;

namespace DialogueModule
{
	public class DialogueContentMap : SolleTo.Content.ContentMapBase
	{
		public static Dictionary<int, DialogsEntries> Dialogs;
		public static Dictionary<int, MobDialogsEntries> MobDialogs;

		public override void Deserialize()
		{
			Dialogs = ReadInt<DialogsEntries>("dialogs");
			MobDialogs = ReadInt<MobDialogsEntries>("mob_dialogs");
			base.Deserialize();
		}
	}
}
