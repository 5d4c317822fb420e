namespace EquipmentModule
{
	/// <summary>
	/// Table and column names of EquipmentContentMap, and the folder of slot icons; null until
	/// Deserialize runs.
	/// </summary>
	public class EquipmentKeys
	{
		public static string GetFullIconPath21;
		public static string artikul_actions;
		public static string equipment_actions;
		public static string extra_slot_prices;
		public static string player_slots;
		public static string id;
		public static string artikul_id;
		public static string action_id;
		public static string object_id;
		public static string slot;
		public static string slot_id;
		public static string slot_num;
		public static string slot_type;
		public static string level;
		public static string money;
		public static string money_type;
		public static string value;
		public static string flags;
		public static string title;
		public static string icon;
		public static string sort_val;
		public static string is_visible;

		public static void Deserialize()
		{
			GetFullIconPath21 = "content/player_slots/icons/";
			artikul_actions = "artikul_actions";
			equipment_actions = "equipment_actions";
			extra_slot_prices = "extra_slot_prices";
			player_slots = "player_slots";
			id = "id";
			artikul_id = "artikul_id";
			action_id = "action_id";
			object_id = "object_id";
			slot = "slot";
			slot_id = "slot_id";
			slot_num = "slot_num";
			slot_type = "slot_type";
			level = "level";
			money = "money";
			money_type = "money_type";
			value = "value";
			flags = "flags";
			title = "title";
			icon = "icon";
			sort_val = "sort_val";
			is_visible = "is_visible";
		}
	}
}
