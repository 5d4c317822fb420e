using InventoryModule;
using SolleTo.Content;

namespace MobsModule
{
	/// <summary>
	/// One weapon of a mob kind (mob_weapons): Id is the weapon's artikul; Artikul is null when the
	/// artikuls table lacks it.
	/// </summary>
	public class MobWeaponsEntries : ContentItem
	{
		public int MobId;
		public int Id;

		public ArtikulsEntries Artikul
		{
			get
			{
				ArtikulsEntries artikul;
				InventoryContentMap.Artikuls.TryGetValue(Id, out artikul);
				return artikul;
			}
		}

		public override void Deserialize()
		{
			intKey = TryGetInt("id", 0);
			MobId = TryGetInt("mob_id", 0);
			Id = TryGetInt("artikul_id", 0);
			base.Deserialize();
		}
	}
}
