namespace InventoryModule
{
	/// <summary>
	/// One inventory slot: the artikul it holds and whether that item is worn out; slotType is the
	/// area of the inventory the slot belongs to.
	/// </summary>
	public class SlotModel
	{
		public char slotType;

		/// <summary>
		/// An equipment slot's id (name and slotEquipment), and whether it shows transparent while empty.
		/// </summary>
		public string name;
		public string slotEquipment;
		public bool transparentIfEmpty;

		public int ArtikulId { get; set; }

		public bool IsEmpty
		{
			get { return ArtikulId == 0; }
		}

		public bool IsBroken { get; set; }

		/// <summary>
		/// Puts the item's artikul in the slot; null empties it.
		/// </summary>
		public void Insert(ArtikulItem item)
		{
			ArtikulId = item != null ? item.artikulId : 0;
		}

		/// <summary>
		/// Null while the slot holds no known artikul.
		/// </summary>
		public ArtikulsEntries Entry
		{
			get { return InventoryModuleController.GetArticul(ArtikulId); }
		}
	}
}
