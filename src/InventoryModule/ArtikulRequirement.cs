using SolleTo.Requirements;

namespace InventoryModule
{
	/// <summary>
	/// A kind of requirement about one artikul: the artikul is its finder's object and names it.
	/// </summary>
	public abstract class ArtikulRequirement : BasicRequirement
	{
		public override int ObjectType => FinderObjectType.ARTIKUL;

		public override string GetItemTitle(int id)
		{
			var entry = InventoryModuleController.GetArticul(id);
			return entry == null ? string.Empty : entry.title;
		}
	}
}
