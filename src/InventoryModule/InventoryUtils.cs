namespace InventoryModule
{
	public static class InventoryUtils
	{
		/// <summary>
		/// Where an artikul's icon is shipped, for icons that no atlas holds.
		/// </summary>
		public static string GetArticulIconPath(int artikulId)
		{
			return "content/artikul_icons/" + artikulId + ".png";
		}
	}
}
