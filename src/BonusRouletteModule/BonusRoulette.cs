using System.Collections.Generic;
using InventoryModule;

namespace BonusRouletteModule
{
	public static class BonusRoulette
	{
		/// <summary>
		/// The artikuls a bonus can give, those of the bonuses it holds included, each with the
		/// chance of the bonus that holds it multiplied in.
		/// </summary>
		public static List<BonusArtikul> ExtractArtikuls(int bonusId)
		{
			var result = new List<BonusArtikul>();
			Extract(bonusId, 1f, result, new HashSet<int>());
			return result;
		}

		private static void Extract(int bonusId, float prob, List<BonusArtikul> result, HashSet<int> visited)
		{
			if (!visited.Add(bonusId))
			{
				return;
			}
			foreach (var item in InventoryContentMap.BonusItems.Values)
			{
				if (item.bonus_id != bonusId)
				{
					continue;
				}
				ArtikulsEntries artikul;
				if (item.type == BonusTypeId.Artikul && InventoryContentMap.Artikuls.TryGetValue(item.object_id, out artikul))
				{
					result.Add(new BonusArtikul { bonusItem = item, entry = artikul, count = item.count, prob = item.prob * prob });
				}
				else if (item.type == BonusTypeId.Bonus)
				{
					Extract(item.object_id, item.prob * prob, result, visited);
				}
			}
		}
	}
}
