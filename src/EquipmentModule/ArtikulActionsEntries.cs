/*
 * Maps one "artikul_actions" content record onto fields, reading each column by the name held in
 * EquipmentKeys, with 0 or an empty string as the fallback value.
 */
using SolleTo.Content;

namespace EquipmentModule
{
	/// <summary>Файл "artikul_actions"</summary>
	public class ArtikulActionsEntries : ContentItem
	{
		/// <summary>Уникальный ID записи</summary>
		public int id;
		/// <summary>Ссылка на артикул</summary>
		public int artikul_id;
		/// <summary>Представляет тип действия</summary>
		public string action_id;
		/// <summary>ID объекта</summary>
		public int object_id;
		/// <summary>Значение</summary>
		public int value;

		override public void Deserialize ()
		{
			id = TryGetInt(EquipmentKeys.id, 0);
			// The record id doubles as its int key.
			intKey = id;
			artikul_id = TryGetInt(EquipmentKeys.artikul_id, 0);
			action_id = TryGetString(EquipmentKeys.action_id, string.Empty);
			object_id = TryGetInt(EquipmentKeys.object_id, 0);
			value = TryGetInt(EquipmentKeys.value, 0);
			base.Deserialize ();
		}
	}
}
