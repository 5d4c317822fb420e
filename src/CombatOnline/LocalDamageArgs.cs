using System.Collections.Generic;

namespace CombatOnline {
	/// <summary>
	/// The ids of the damage the client predicted for a hit, in the order of its targets.
	/// </summary>
	public class LocalDamageArgs {
		public List<int> targetDamageResultsIds = new List<int>();
	}
}
