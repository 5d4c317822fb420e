namespace InventoryModule
{
	public static class InventoryUtils
	{
		/// <summary>
		/// The resource of an artikul's icon, for icons that no atlas holds.
		/// </summary>
		public static string GetArticulIconPath(int artikulId)
		{
			return "content/artikul_icons/" + artikulId;
		}
	}
}
