using SolleTo.Content;

namespace InventoryModule
{
	/// <summary>
	/// One requirement that unlocks an artikul, as a task widget of ICompleteTaskItemWidget shows it.
	/// </summary>
	public class ArtikulUnlockRequirementsEntries : ContentItem
	{
	}
}
