/*
 * Holds the table names, column names and player-slot icon folder as static strings that stay null
 * until Deserialize assigns them. Content entries and the content map read them while parsing, so
 * Deserialize must run first, which EquipmentContentMap.Deserialize does.
 */
namespace EquipmentModule
{
	public class EquipmentKeys
	{
		/// <summary>
		/// Folder prefix, ending in a slash, that PlayerSlotsEntries.GetFullIconPath puts before an
		/// icon name.
		/// </summary>
		public static string GetFullIconPath21;
		public static string id;
		public static string artikul_id;
		public static string action_id;
		public static string object_id;
		public static string value;
		public static string slot;
		public static string title;
		public static string flags;
		public static string slot_type;
		public static string slot_num;
		public static string level;
		public static string money_type;
		public static string money;
		public static string slot_id;
		public static string icon;
		public static string sort_val;
		public static string is_visible;

		/// <summary>
		/// Table names passed to the content map's read calls.
		/// </summary>
		public static string artikul_actions;
		public static string equipment_actions;
		public static string extra_slot_prices;
		public static string player_slots;

		public static void Deserialize ()
		{
			GetFullIconPath21 = "content/player_slots/icons/";
			id = "id";
			artikul_id = "artikul_id";
			action_id = "action_id";
			object_id = "object_id";
			value = "value";
			slot = "slot";
			title = "title";
			flags = "flags";
			slot_type = "slot_type";
			slot_num = "slot_num";
			level = "level";
			money_type = "money_type";
			money = "money";
			slot_id = "slot_id";
			icon = "icon";
			sort_val = "sort_val";
			is_visible = "is_visible";

			artikul_actions = "artikul_actions";
			equipment_actions = "equipment_actions";
			extra_slot_prices = "extra_slot_prices";
			player_slots = "player_slots";

		}
	}
}
