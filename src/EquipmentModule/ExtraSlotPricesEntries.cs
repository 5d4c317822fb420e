using SolleTo.Content;

namespace EquipmentModule
{
	/// <summary>Файл "extra_slot_prices"</summary>
	public class ExtraSlotPricesEntries : ContentItem
	{
		/// <summary>Уникальный ID записи</summary>
		public int id;
		/// <summary>None (enum)</summary>
		public int slot_type;
		/// <summary>Номер слота данного типа</summary>
		public int slot_num;
		/// <summary>Уровень для разблокировки</summary>
		public int level;
		/// <summary>Тип валюты (enum)</summary>
		public int money_type;
		/// <summary>Количество валюты для разблокировки</summary>
		public int money;

		/// <summary>
		/// A missing field reads as 0, so rows without id would collide on key 0.
		/// </summary>
		override public void Deserialize ()
		{
			id = TryGetInt(EquipmentKeys.id, 0);
			// The id becomes the key that ReadInt indexes by.
			intKey = id;
			slot_type = TryGetInt(EquipmentKeys.slot_type, 0);
			slot_num = TryGetInt(EquipmentKeys.slot_num, 0);
			level = TryGetInt(EquipmentKeys.level, 0);
			money_type = TryGetInt(EquipmentKeys.money_type, 0);
			money = TryGetInt(EquipmentKeys.money, 0);
			// Called last, after the fields and key are set.
			base.Deserialize ();
		}
	}
}
