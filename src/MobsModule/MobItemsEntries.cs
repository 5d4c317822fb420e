using SolleTo.Content;

namespace MobsModule
{
	/// <summary>
	/// One item a mob kind wears (mob_items), in the order of its ids.
	/// </summary>
	public class MobItemsEntries : ContentItem
	{
		public int MobId;
		public int ArtikulId;

		public override void Deserialize()
		{
			intKey = TryGetInt("id", 0);
			MobId = TryGetInt("mob_id", 0);
			ArtikulId = TryGetInt("artikul_id", 0);
			base.Deserialize();
		}
	}
}
