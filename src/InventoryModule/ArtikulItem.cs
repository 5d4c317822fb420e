namespace InventoryModule
{
	/// <summary>
	/// An amount of one artikul, such as an item lost on death.
	/// </summary>
	public class ArtikulItem
	{
		public int artikulId;
		public int count;

		/// <summary>
		/// The wear and broken state a caller passes are not kept.
		/// </summary>
		public ArtikulItem(int artikulId, int count, int wear, bool broken)
		{
			this.artikulId = artikulId;
			this.count = count;
		}

		public ArtikulItem()
		{
		}

		/// <summary>
		/// Shown for information only (a killer's items), not to be used.
		/// </summary>
		public bool IsInfo { get; set; }
	}
}
