/*
 * Maps one "player_slots" content record, keyed by its string slot id, and exposes read-only
 * properties plus the icon's full content path.
 */
using SolleTo.Content;

namespace EquipmentModule
{
	/// <summary>Файл "player_slots"</summary>
	public class PlayerSlotsEntries : ContentItem
	{
		/// <summary>Уникальный ID записи</summary>
		public string slot_id;
		/// <summary>Название</summary>
		public string title;
		/// <summary>Название иконки</summary>
		public string icon;
		/// <summary>Значение сортировки</summary>
		public float sort_val;
		/// <summary>1 - отобразить, 0 - скрыть</summary>
		public int is_visible;

		public string SlotId => slot_id;
		public float SortVal => sort_val;
		public string Icon => icon;

		override public void Deserialize ()
		{
			slot_id = TryGetString(EquipmentKeys.slot_id, string.Empty);
			// A string key rather than an int key is set, matching the map's ReadString call.
			stringKey = slot_id;
			title = TryGetString(EquipmentKeys.title, string.Empty);
			icon = TryGetString(EquipmentKeys.icon, string.Empty);
			sort_val = TryGetFloat(EquipmentKeys.sort_val, 0);
			is_visible = TryGetInt(EquipmentKeys.is_visible, 0);
			base.Deserialize ();
		}
		/// <summary>
		/// For icon "a.png" this gives "content/player_slots/icons/a.png"; before
		/// EquipmentKeys.Deserialize the prefix is null and only the icon name is returned.
		/// </summary>
		public string GetFullIconPath () { return EquipmentKeys.GetFullIconPath21 + icon; }
	}
}
