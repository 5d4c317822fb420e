using SolleTo.Content;

namespace EquipmentModule
{
	/// <summary>Файл "equipment_actions"</summary>
	public class EquipmentActionsEntries : ContentItem
	{
		/// <summary>Уникальный ID записи</summary>
		public int id;
		/// <summary>None (enum)</summary>
		public int slot;
		/// <summary>Заголовок на кнопке действия</summary>
		public string title;
		/// <summary>Общие флаги</summary>
		public int flags;

		override public void Deserialize ()
		{
			// A missing field reads as 0, so rows without id would collide on key 0.
			id = TryGetInt(EquipmentKeys.id, 0);
			// The id becomes the key that ReadInt indexes by.
			intKey = id;
			slot = TryGetInt(EquipmentKeys.slot, 0);
			title = TryGetString(EquipmentKeys.title, string.Empty);
			flags = TryGetInt(EquipmentKeys.flags, 0);
			// Called last, after the fields and key are set.
			base.Deserialize ();
		}
	}
}
