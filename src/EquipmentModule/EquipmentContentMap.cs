/*
 * Loads the four equipment content tables into static dictionaries, three keyed by int id and
 * player slots keyed by string slot id, so other code can look records up once Deserialize has
 * run.
 */
using SolleTo.Content;
using SolleTo.Utils;
using System.Collections.Generic;

namespace EquipmentModule
{
	/// <summary>Equipment Content Map</summary>
	public class EquipmentContentMap : ContentMapBase
	{
		public static Dictionary <int, ArtikulActionsEntries> ArtikulActions;
		 // Файл "artikul_actions"
		public static Dictionary <int, EquipmentActionsEntries> EquipmentActions;
		 // Файл "equipment_actions"
		public static Dictionary <int, ExtraSlotPricesEntries> ExtraSlotPrices;
		 // Файл "extra_slot_prices"
		public static Dictionary <string, PlayerSlotsEntries> PlayerSlots;
		 // Файл "player_slots"

		/// <summary>Распаковка картой</summary>
		override public void Deserialize ()
		{
			// Key names must be assigned before the reads; otherwise every table and column name
			// below would still be null.
			EquipmentKeys.Deserialize ();
			ArtikulActions = ReadInt <ArtikulActionsEntries> (EquipmentKeys.artikul_actions);
			EquipmentActions = ReadInt <EquipmentActionsEntries> (EquipmentKeys.equipment_actions);
			ExtraSlotPrices = ReadInt <ExtraSlotPricesEntries> (EquipmentKeys.extra_slot_prices);
			PlayerSlots = ReadString <PlayerSlotsEntries> (EquipmentKeys.player_slots);
			base.Deserialize ();
		}
	}

}
