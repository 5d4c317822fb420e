namespace InventoryModule
{
	/// <summary>
	/// Adds the inventory model, which is the inventory's logic too, to the game context, and looks
	/// artikuls up by id. A weapon is an artikul of the weapon or the instrument type (both hit); the
	/// bare hand is a weapon too.
	/// </summary>
	public class InventoryModuleController : ModuleController
	{
		public override void Init(int context)
		{
			switch (context)
			{
				case Context.Game:
					Shared.AddAlias<InventoryModel, IInventoryLogic>(context);
					break;
			}
		}

		/// <summary>
		/// Null for an unknown id.
		/// </summary>
		public static ArtikulsEntries GetArticul(int id)
		{
			ArtikulsEntries entry = null;
			if (InventoryContentMap.Artikuls != null)
			{
				InventoryContentMap.Artikuls.TryGetValue(id, out entry);
			}
			return entry;
		}

		public static bool TryGetWeapon(int id, out ArtikulsEntries weapon)
		{
			weapon = GetArticul(id);
			if (weapon != null && (weapon.type_id == ArtikulTypeId.Weapon || weapon.type_id == ArtikulTypeId.Instrument))
			{
				return true;
			}
			weapon = null;
			return false;
		}

		/// <summary>
		/// Null when the artikul is no weapon.
		/// </summary>
		public static ArtikulsEntries GetWeapon(int id)
		{
			ArtikulsEntries weapon;
			TryGetWeapon(id, out weapon);
			return weapon;
		}

		/// <summary>
		/// The weapon or instrument; for anything else the player fights with the bare hand.
		/// </summary>
		public static ArtikulsEntries GetWeaponOrInstrument(int id)
		{
			ArtikulsEntries weapon;
			return TryGetWeapon(id, out weapon) ? weapon : InventoryContentMap.CraftSettings.handArtikul;
		}
	}
}
