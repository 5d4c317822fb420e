namespace InventoryModule
{
	/// <summary>
	/// An amount of one artikul, such as an item lost on death.
	/// </summary>
	public class ArtikulItem
	{
		public int artikulId;
		public int count;
	}
}
