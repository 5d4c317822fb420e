using System.Collections.Generic;
using SolleTo.Content;

namespace InventoryModule
{
	/// <summary>
	/// The artikuls (every item kind: resources, blocks, tools, weapons, consumables ...) and the
	/// craft settings. InventoryDataContentMap's callers read the same tables here.
	/// </summary>
	public class InventoryContentMap : ContentMapBase
	{
		public static Dictionary<int, ArtikulsEntries> Artikuls;
		public static Dictionary<int, WeaponTypesEntries> WeaponTypes;
		public static Dictionary<int, ArtikulKindsEntries> ArtikulKinds;
		public static Dictionary<int, BonusItemsEntries> BonusItems;
		public static CraftSettingsEntry CraftSettings;

		public override void Deserialize()
		{
			Artikuls = ReadInt<ArtikulsEntries>("artikuls");
			WeaponTypes = ReadInt<WeaponTypesEntries>("weapon_types");
			ArtikulKinds = ReadInt<ArtikulKindsEntries>("artikul_kinds");
			BonusItems = ReadInt<BonusItemsEntries>("bonus_items");
			base.Deserialize();
		}

		public override void DeserializeSettings()
		{
			CraftSettings = new CraftSettingsEntry();
			CraftSettings.Deserialize();
		}
	}
}
