using SolleTo.Content;

namespace InventoryModule
{
	/// <summary>
	/// One item of a bonus: of a BonusTypeId type (an artikul, money, another bonus ...), the object
	/// it names, how many, and its chance.
	/// </summary>
	public class BonusItemsEntries : ContentItem
	{
		public int id;
		public int bonus_id;
		public string type;
		public int object_id;
		public int count;
		public float prob;
		public int req_active_quest_id;

		public override void Deserialize()
		{
			id = TryGetInt("id", 0);
			intKey = id;
			bonus_id = TryGetInt("bonus_id", 0);
			type = TryGetString("type", string.Empty);
			object_id = TryGetInt("object_id", 0);
			count = TryGetInt("count", 0);
			prob = TryGetFloat("prob", 1f);
			req_active_quest_id = TryGetInt("req_active_quest_id", 0);
			base.Deserialize();
		}
	}
}
